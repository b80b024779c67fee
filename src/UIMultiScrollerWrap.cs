/*
 * Exposes the UIMultiScroller component to Lua through the ToLua runtime. Register binds Lua names
 * to the static callbacks below between BeginClass and EndClass. Lua then invokes a callback with
 * the object as argument 1 and any further values after it. Each callback reads its arguments off
 * the Lua stack, forwards them to the matching UIMultiScroller member, pushes any result and
 * returns how many values it pushed. Exceptions are turned into Lua errors inside each callback.
 * The onItemValueChange event works through an EventObject passed from its getter to its setter,
 * and VoidDelegate builds delegates of the event's type from Lua functions.
 */
using System;
using UnityEngine;
using LuaInterface;

public class UIMultiScrollerWrap
{
	private static LuaCSFunction cachedInit;
	private static LuaCSFunction cachedFresh;
	private static LuaCSFunction cachedOnValueChange;
	private static LuaCSFunction cachedAddItem;
	private static LuaCSFunction cachedDelItem;
	private static LuaCSFunction cachedGetPosition;
	private static LuaCSFunction cachedOpEquality;
	private static LuaCSFunction cachedOpToString;
	private static LuaCSFunction cachedGetMovement;
	private static LuaCSFunction cachedSetMovement;
	private static LuaCSFunction cachedGetMaxPerLine;
	private static LuaCSFunction cachedSetMaxPerLine;
	private static LuaCSFunction cachedGetCellPadiding;
	private static LuaCSFunction cachedSetCellPadiding;
	private static LuaCSFunction cachedGetCellWidth;
	private static LuaCSFunction cachedSetCellWidth;
	private static LuaCSFunction cachedGetCellHeight;
	private static LuaCSFunction cachedSetCellHeight;
	private static LuaCSFunction cachedGetOffsetX;
	private static LuaCSFunction cachedSetOffsetX;
	private static LuaCSFunction cachedGetOffsetY;
	private static LuaCSFunction cachedSetOffsetY;
	private static LuaCSFunction cachedGetViewCount;
	private static LuaCSFunction cachedSetViewCount;
	private static LuaCSFunction cachedGetItemPrefab;
	private static LuaCSFunction cachedSetItemPrefab;
	private static LuaCSFunction cachedGetContent;
	private static LuaCSFunction cachedSetContent;
	private static LuaCSFunction cachedGetDataCount;
	private static LuaCSFunction cachedSetDataCount;
	private static LuaCSFunction cachedGetOnItemValueChange;
	private static LuaCSFunction cachedSetOnItemValueChange;
	private static LuaCSFunction cachedVoidDelegate;

	public UIMultiScrollerWrap()
	{
	}

	/// <summary>
	/// Every RegFunction and RegVar call between BeginClass and EndClass is attached to the
	/// UIMultiScroller class table, so any new binding must be placed before EndClass;
	/// MonoBehaviour is recorded as the base type.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(UIMultiScroller), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("Init", new LuaCSFunction(UIMultiScrollerWrap.Init));
		L.RegFunction("Fresh", new LuaCSFunction(UIMultiScrollerWrap.Fresh));
		L.RegFunction("OnValueChange", new LuaCSFunction(UIMultiScrollerWrap.OnValueChange));
		L.RegFunction("AddItem", new LuaCSFunction(UIMultiScrollerWrap.AddItem));
		L.RegFunction("DelItem", new LuaCSFunction(UIMultiScrollerWrap.DelItem));
		L.RegFunction("GetPosition", new LuaCSFunction(UIMultiScrollerWrap.GetPosition));
		// __eq is the Lua metamethod for ==, so comparing two wrapped objects in Lua goes through
		// op_Equality.
		L.RegFunction("__eq", new LuaCSFunction(UIMultiScrollerWrap.op_Equality));
		// __tostring uses ToLua's shared helper rather than a callback of this class.
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// RegVar pairs a getter and a setter under one Lua field name: reading the field calls the
		// first, assigning to it calls the second.
		L.RegVar("_movement", new LuaCSFunction(UIMultiScrollerWrap.get__movement), new LuaCSFunction(UIMultiScrollerWrap.set__movement));
		L.RegVar("maxPerLine", new LuaCSFunction(UIMultiScrollerWrap.get_maxPerLine), new LuaCSFunction(UIMultiScrollerWrap.set_maxPerLine));
		L.RegVar("cellPadiding", new LuaCSFunction(UIMultiScrollerWrap.get_cellPadiding), new LuaCSFunction(UIMultiScrollerWrap.set_cellPadiding));
		L.RegVar("cellWidth", new LuaCSFunction(UIMultiScrollerWrap.get_cellWidth), new LuaCSFunction(UIMultiScrollerWrap.set_cellWidth));
		L.RegVar("cellHeight", new LuaCSFunction(UIMultiScrollerWrap.get_cellHeight), new LuaCSFunction(UIMultiScrollerWrap.set_cellHeight));
		L.RegVar("offsetX", new LuaCSFunction(UIMultiScrollerWrap.get_offsetX), new LuaCSFunction(UIMultiScrollerWrap.set_offsetX));
		L.RegVar("offsetY", new LuaCSFunction(UIMultiScrollerWrap.get_offsetY), new LuaCSFunction(UIMultiScrollerWrap.set_offsetY));
		L.RegVar("viewCount", new LuaCSFunction(UIMultiScrollerWrap.get_viewCount), new LuaCSFunction(UIMultiScrollerWrap.set_viewCount));
		L.RegVar("itemPrefab", new LuaCSFunction(UIMultiScrollerWrap.get_itemPrefab), new LuaCSFunction(UIMultiScrollerWrap.set_itemPrefab));
		L.RegVar("_content", new LuaCSFunction(UIMultiScrollerWrap.get__content), new LuaCSFunction(UIMultiScrollerWrap.set__content));
		L.RegVar("DataCount", new LuaCSFunction(UIMultiScrollerWrap.get_DataCount), new LuaCSFunction(UIMultiScrollerWrap.set_DataCount));
		// This getter and setter only work as a pair; see get_onItemValueChange and
		// set_onItemValueChange.
		L.RegVar("onItemValueChange", new LuaCSFunction(UIMultiScrollerWrap.get_onItemValueChange), new LuaCSFunction(UIMultiScrollerWrap.set_onItemValueChange));
		// Registered as a function rather than a field, so Lua can call VoidDelegate(fn) or
		// VoidDelegate(fn, self) to build a delegate.
		L.RegFunction("VoidDelegate", new LuaCSFunction(UIMultiScrollerWrap.UIMultiScroller_VoidDelegate));
		L.EndClass();
	}

	/// <summary>
	/// MonoPInvokeCallback marks the static method as callable from native Lua code, which
	/// ahead-of-time compiled platforms such as IL2CPP require.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Init(IntPtr L)
	{
		int result;
		try
		{
			// Exactly two values are expected, the scroller as self (a colon call from Lua) and
			// the count; any other number of arguments raises an error.
			ToLua.CheckArgsCount(L, 2);
			UIMultiScroller uIMultiScroller = (UIMultiScroller)ToLua.CheckObject(L, 1, typeof(UIMultiScroller));
			// The cast truncates the Lua number toward zero, so 4.9 arrives as 4 and -1.5 as -1.
			int dataCount = (int)LuaDLL.luaL_checknumber(L, 2);
			uIMultiScroller.Init(dataCount);
			// Zero tells Lua that the call returns no values.
			result = 0;
		}
		catch (Exception e)
		{
			// The exception is converted here so it does not unwind through native Lua frames; the
			// helper's return value is handed straight back.
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Fresh(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UIMultiScroller uIMultiScroller = (UIMultiScroller)ToLua.CheckObject(L, 1, typeof(UIMultiScroller));
			// Same checks and truncation as Init; only the forwarded method differs.
			int dataCount = (int)LuaDLL.luaL_checknumber(L, 2);
			uIMultiScroller.Fresh(dataCount);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnValueChange(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UIMultiScroller uIMultiScroller = (UIMultiScroller)ToLua.CheckObject(L, 1, typeof(UIMultiScroller));
			// Vector2 is a value type, so the scroller receives its own copy of the converted
			// vector.
			Vector2 vec = ToLua.ToVector2(L, 2);
			uIMultiScroller.OnValueChange(vec);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AddItem(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UIMultiScroller uIMultiScroller = (UIMultiScroller)ToLua.CheckObject(L, 1, typeof(UIMultiScroller));
			// The index is truncated like the counts; whether it is zero- or one-based is decided
			// by UIMultiScroller, not here.
			int index = (int)LuaDLL.luaL_checknumber(L, 2);
			uIMultiScroller.AddItem(index);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int DelItem(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UIMultiScroller uIMultiScroller = (UIMultiScroller)ToLua.CheckObject(L, 1, typeof(UIMultiScroller));
			// Mirrors AddItem: self and index are checked, then forwarded to DelItem.
			int index = (int)LuaDLL.luaL_checknumber(L, 2);
			uIMultiScroller.DelItem(index);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetPosition(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UIMultiScroller uIMultiScroller = (UIMultiScroller)ToLua.CheckObject(L, 1, typeof(UIMultiScroller));
			int index = (int)LuaDLL.luaL_checknumber(L, 2);
			Vector3 position = uIMultiScroller.GetPosition(index);
			// The Vector3 is pushed onto the Lua stack, and returning 1 tells Lua one value came
			// back.
			ToLua.Push(L, position);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// ToObject does no type check, so the cast throws InvalidCastException for anything
			// that is not a UnityEngine.Object; the catch turns that into a Lua error.
			UnityEngine.Object x = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object y = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// Unity's overloaded == applies here, so a destroyed object compares equal to null.
			bool b = x == y;
			LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get__movement(IntPtr L)
	{
		// Getters and setters share one pattern: self is read without a type check, and obj is
		// declared outside the try so the catch can tell a nil self from other failures.
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIMultiScroller uIMultiScroller = (UIMultiScroller)obj;
			UIMultiScroller.Arrangement _movement = uIMultiScroller._movement;
			// The cast to Enum selects ToLua's Push overload for enum values.
			ToLua.Push(L, (Enum)_movement);
			result = 1;
		}
		catch (Exception e)
		{
			// Example: if Lua indexes a nil value, obj stays null, the field read throws
			// NullReferenceException, and Lua sees "attempt to index _movement on a nil value";
			// any other exception keeps its own message.
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index _movement on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_maxPerLine(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIMultiScroller uIMultiScroller = (UIMultiScroller)obj;
			int maxPerLine = uIMultiScroller.maxPerLine;
			// int fields are pushed as Lua integers; the int getters below follow the same shape.
			LuaDLL.lua_pushinteger(L, maxPerLine);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index maxPerLine on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_cellPadiding(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIMultiScroller uIMultiScroller = (UIMultiScroller)obj;
			int cellPadiding = uIMultiScroller.cellPadiding;
			LuaDLL.lua_pushinteger(L, cellPadiding);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index cellPadiding on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_cellWidth(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIMultiScroller uIMultiScroller = (UIMultiScroller)obj;
			int cellWidth = uIMultiScroller.cellWidth;
			LuaDLL.lua_pushinteger(L, cellWidth);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index cellWidth on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_cellHeight(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIMultiScroller uIMultiScroller = (UIMultiScroller)obj;
			int cellHeight = uIMultiScroller.cellHeight;
			LuaDLL.lua_pushinteger(L, cellHeight);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index cellHeight on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_offsetX(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIMultiScroller uIMultiScroller = (UIMultiScroller)obj;
			int offsetX = uIMultiScroller.offsetX;
			LuaDLL.lua_pushinteger(L, offsetX);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index offsetX on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_offsetY(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIMultiScroller uIMultiScroller = (UIMultiScroller)obj;
			int offsetY = uIMultiScroller.offsetY;
			LuaDLL.lua_pushinteger(L, offsetY);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index offsetY on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_viewCount(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIMultiScroller uIMultiScroller = (UIMultiScroller)obj;
			int viewCount = uIMultiScroller.viewCount;
			LuaDLL.lua_pushinteger(L, viewCount);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index viewCount on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_itemPrefab(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIMultiScroller uIMultiScroller = (UIMultiScroller)obj;
			GameObject itemPrefab = uIMultiScroller.itemPrefab;
			// GameObject is a reference type, so Lua receives the same prefab instance the
			// scroller holds, not a copy.
			ToLua.Push(L, itemPrefab);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index itemPrefab on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get__content(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIMultiScroller uIMultiScroller = (UIMultiScroller)obj;
			RectTransform _content = uIMultiScroller._content;
			ToLua.Push(L, _content);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index _content on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_DataCount(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIMultiScroller uIMultiScroller = (UIMultiScroller)obj;
			// Lua can also change this count through set_DataCount, which assigns it directly
			// rather than calling Init or Fresh.
			int dataCount = uIMultiScroller.DataCount;
			LuaDLL.lua_pushinteger(L, dataCount);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index DataCount on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_onItemValueChange(IntPtr L)
	{
		// Ignores the instance and returns a new EventObject that names the event. The setter
		// below expects an EventObject that carries an op and a func, which is what Lua's += or -=
		// on this value supplies.
		ToLua.Push(L, new EventObject("UIMultiScroller.onItemValueChange"));
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set__movement(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIMultiScroller uIMultiScroller = (UIMultiScroller)obj;
			// CheckObject raises a Lua error unless argument 2 is an Arrangement, and the cast
			// unboxes it.
			UIMultiScroller.Arrangement _movement = (UIMultiScroller.Arrangement)ToLua.CheckObject(L, 2, typeof(UIMultiScroller.Arrangement));
			uIMultiScroller._movement = _movement;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index _movement on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_maxPerLine(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIMultiScroller uIMultiScroller = (UIMultiScroller)obj;
			// The wrapper does no range check, so values such as 0 or -3 are stored as given.
			int maxPerLine = (int)LuaDLL.luaL_checknumber(L, 2);
			uIMultiScroller.maxPerLine = maxPerLine;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index maxPerLine on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_cellPadiding(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIMultiScroller uIMultiScroller = (UIMultiScroller)obj;
			int cellPadiding = (int)LuaDLL.luaL_checknumber(L, 2);
			uIMultiScroller.cellPadiding = cellPadiding;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index cellPadiding on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_cellWidth(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIMultiScroller uIMultiScroller = (UIMultiScroller)obj;
			int cellWidth = (int)LuaDLL.luaL_checknumber(L, 2);
			uIMultiScroller.cellWidth = cellWidth;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index cellWidth on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_cellHeight(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIMultiScroller uIMultiScroller = (UIMultiScroller)obj;
			int cellHeight = (int)LuaDLL.luaL_checknumber(L, 2);
			uIMultiScroller.cellHeight = cellHeight;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index cellHeight on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_offsetX(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIMultiScroller uIMultiScroller = (UIMultiScroller)obj;
			int offsetX = (int)LuaDLL.luaL_checknumber(L, 2);
			uIMultiScroller.offsetX = offsetX;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index offsetX on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_offsetY(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIMultiScroller uIMultiScroller = (UIMultiScroller)obj;
			int offsetY = (int)LuaDLL.luaL_checknumber(L, 2);
			uIMultiScroller.offsetY = offsetY;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index offsetY on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_viewCount(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIMultiScroller uIMultiScroller = (UIMultiScroller)obj;
			int viewCount = (int)LuaDLL.luaL_checknumber(L, 2);
			uIMultiScroller.viewCount = viewCount;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index viewCount on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_itemPrefab(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIMultiScroller uIMultiScroller = (UIMultiScroller)obj;
			// CheckUnityObject rejects argument 2 unless it is a GameObject, so a wrong type fails
			// before the field changes.
			GameObject itemPrefab = (GameObject)ToLua.CheckUnityObject(L, 2, typeof(GameObject));
			uIMultiScroller.itemPrefab = itemPrefab;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index itemPrefab on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set__content(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIMultiScroller uIMultiScroller = (UIMultiScroller)obj;
			// A non-RectTransform argument 2 raises an error and leaves _content unchanged.
			RectTransform _content = (RectTransform)ToLua.CheckUnityObject(L, 2, typeof(RectTransform));
			uIMultiScroller._content = _content;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index _content on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_DataCount(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIMultiScroller uIMultiScroller = (UIMultiScroller)obj;
			// Assigns the count directly; no Init or Fresh call is made here.
			int dataCount = (int)LuaDLL.luaL_checknumber(L, 2);
			uIMultiScroller.DataCount = dataCount;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index DataCount on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_onItemValueChange(IntPtr L)
	{
		int result;
		try
		{
			// Unlike the plain setters, self is type-checked here, and the catch gives no
			// nil-specific message.
			UIMultiScroller uIMultiScroller = (UIMultiScroller)ToLua.CheckObject(L, 1, typeof(UIMultiScroller));
			EventObject eventObject = null;
			// Only userdata is accepted. A plain Lua function assigned directly is rejected below,
			// because the event can only be added to or removed from.
			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				// Userdata that is not an EventObject fails this cast and reaches Lua as an error
				// through the catch.
				eventObject = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				// luaL_throw raises the error with this text, and its return value is passed back
				// as the result.
				result = LuaDLL.luaL_throw(L, "The event 'UIMultiScroller.onItemValueChange' can only appear on the left hand side of += or -= when used outside of the type 'UIMultiScroller'");
				return result;
			}
			// An op that is neither Add nor Sub leaves the event untouched and still returns 0.
			if (eventObject.op == EventOp.Add)
			{
				// Wraps the Lua function in a new VoidDelegate and appends it. Adding the same
				// function twice subscribes it twice, and the delegate keeps the function alive,
				// so it is not disposed here.
				UIMultiScroller.VoidDelegate d = (UIMultiScroller.VoidDelegate)DelegateFactory.CreateDelegate(typeof(UIMultiScroller.VoidDelegate), eventObject.func);
				uIMultiScroller.onItemValueChange += d;
			}
			else if (eventObject.op == EventOp.Sub)
			{
				// The current multicast handler is read back by name through LuaMisc, because C#
				// does not let code outside the declaring class read an event's value.
				UIMultiScroller.VoidDelegate d = (UIMultiScroller.VoidDelegate)LuaMisc.GetEventHandler(uIMultiScroller, typeof(UIMultiScroller), "onItemValueChange");
				// A null handler means nothing is subscribed; the empty array makes the loop run
				// zero times.
				Delegate[] invocationList = d == null ? new System.Delegate[0] : d.GetInvocationList();
				// The LuaState that owns L is needed to schedule disposal of the removed function.
				LuaState lua = LuaState.Get(L);
				for (int i = 0; i < invocationList.Length; i++)
				{
					d = (UIMultiScroller.VoidDelegate)invocationList[i];
					// Only handlers whose target is a LuaDelegate wrapping the same Lua function
					// as the -= operand match; delegates with other targets are skipped.
					LuaDelegate luaDelegate = d.Target as LuaDelegate;
					if (luaDelegate != null && luaDelegate.func == eventObject.func)
					{
						// GetInvocationList returns a fresh array, so removing from the event does
						// not disturb this loop.
						uIMultiScroller.onItemValueChange -= d;
						// The matched function is released later through DelayDispose rather than
						// at once.
						lua.DelayDispose(luaDelegate.func);
						// Stopping at the first match means one -= removes one subscription.
						// Example: adding f twice and then subtracting f once leaves f subscribed
						// once.
						break;
					}
				}
				// The function reference carried by the -= operand is released whether or not a
				// match was found.
				eventObject.func.Dispose();
			}
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Backs VoidDelegate in Lua. It turns a Lua function into a C# delegate of the event's type,
	/// which can be stored or added to the event.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int UIMultiScroller_VoidDelegate(IntPtr L)
	{
		int result;
		try
		{
			// lua_gettop gives the argument count: 1 means a bare function, 2 or more means
			// argument 2 is a self table.
			int count = LuaDLL.lua_gettop(L);
			// CheckLuaFunction raises an error unless argument 1 is a function.
			LuaFunction func = ToLua.CheckLuaFunction(L, 1);
			if (count == 1)
			{
				Delegate d = DelegateFactory.CreateDelegate(typeof(UIMultiScroller.VoidDelegate), func);
				ToLua.Push(L, d);
			}
			else
			{
				// Argument 2 must be a table and is passed to CreateDelegate along with the
				// function; arguments after the second are ignored.
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate d = DelegateFactory.CreateDelegate(typeof(UIMultiScroller.VoidDelegate), func, self);
				ToLua.Push(L, d);
			}
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
}
