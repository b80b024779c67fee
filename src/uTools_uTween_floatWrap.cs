/*
 * Exposes the tween type closed over float to Lua through ToLua. Register builds the Lua class
 * uTween_float with uTweener as its base, then adds four no-argument methods, __eq, __tostring and
 * the from, to and value fields. Floats cross the boundary as Lua numbers: getters widen them to
 * double when pushing, and setters narrow the checked number back to float. Failures in any
 * callback are reported to Lua as errors through toluaL_exception.
 */
using System;
using LuaInterface;

public class uTools_uTween_floatWrap
{
	public uTools_uTween_floatWrap()
	{
	}

	/// <summary>
	/// All registrations sit between BeginClass and EndClass so they attach to this class's table.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		// uTween_float is the name Lua code uses, and uTweener is recorded as its base class.
		L.BeginClass(typeof(uTools.uTween<float>), typeof(uTools.uTweener), "uTween_float");
		L.RegFunction("SetStartToCurrentValue", new LuaCSFunction(uTools_uTween_floatWrap.SetStartToCurrentValue));
		L.RegFunction("SetEndToCurrentValue", new LuaCSFunction(uTools_uTween_floatWrap.SetEndToCurrentValue));
		L.RegFunction("SetCurrentValueToStart", new LuaCSFunction(uTools_uTween_floatWrap.SetCurrentValueToStart));
		L.RegFunction("SetCurrentValueToEnd", new LuaCSFunction(uTools_uTween_floatWrap.SetCurrentValueToEnd));
		L.RegFunction("__eq", new LuaCSFunction(uTools_uTween_floatWrap.op_Equality));
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("from", new LuaCSFunction(uTools_uTween_floatWrap.get_from), new LuaCSFunction(uTools_uTween_floatWrap.set_from));
		L.RegVar("to", new LuaCSFunction(uTools_uTween_floatWrap.get_to), new LuaCSFunction(uTools_uTween_floatWrap.set_to));
		L.RegVar("value", new LuaCSFunction(uTools_uTween_floatWrap.get_value), new LuaCSFunction(uTools_uTween_floatWrap.set_value));
		L.EndClass();
	}

	/// <summary>
	/// Marked as a native callback for ahead-of-time platforms. It requires exactly one argument,
	/// the tween, and returns 0 because it pushes nothing. The next three methods have the same
	/// shape, each calling a different tween method.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int SetStartToCurrentValue(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			uTools.uTween<float> uTween = (uTools.uTween<float>)ToLua.CheckObject(L, 1, typeof(uTools.uTween<float>));
			uTween.SetStartToCurrentValue();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int SetEndToCurrentValue(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			uTools.uTween<float> uTween = (uTools.uTween<float>)ToLua.CheckObject(L, 1, typeof(uTools.uTween<float>));
			uTween.SetEndToCurrentValue();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int SetCurrentValueToStart(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			uTools.uTween<float> uTween = (uTools.uTween<float>)ToLua.CheckObject(L, 1, typeof(uTools.uTween<float>));
			uTween.SetCurrentValueToStart();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int SetCurrentValueToEnd(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			uTools.uTween<float> uTween = (uTools.uTween<float>)ToLua.CheckObject(L, 1, typeof(uTools.uTween<float>));
			uTween.SetCurrentValueToEnd();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		int result;
		try
		{
			// __eq always supplies two operands.
			ToLua.CheckArgsCount(L, 2);
			// Casting both sides to UnityEngine.Object makes the == below resolve to Unity's
			// operator overload instead of reference equality.
			UnityEngine.Object x = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object y = (UnityEngine.Object)ToLua.ToObject(L, 2);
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

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_from(IntPtr L)
	{
		// Declared outside the try so the catch can see whether slot 1 was nil. A nil instance
		// casts to null, and the field read then throws.
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			uTools.uTween<float> uTween = (uTools.uTween<float>)obj;
			float d = uTween.from;
			// The float is widened to double for Lua. Widening is exact, so 0.1f is pushed as
			// 0.100000001490116.
			LuaDLL.lua_pushnumber(L, (double)d);
			result = 1;
		}
		catch (Exception e)
		{
			// The fixed indexing message is used only when slot 1 was nil; otherwise the
			// exception's own message is passed on.
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index from on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_to(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			// get_to and get_value repeat get_from, changing only the field read and the nil
			// message.
			obj = ToLua.ToObject(L, 1);
			uTools.uTween<float> uTween = (uTools.uTween<float>)obj;
			float d = uTween.to;
			LuaDLL.lua_pushnumber(L, (double)d);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index to on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_value(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			uTools.uTween<float> uTween = (uTools.uTween<float>)obj;
			float d = uTween.value;
			LuaDLL.lua_pushnumber(L, (double)d);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index value on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_from(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			uTools.uTween<float> uTween = (uTools.uTween<float>)obj;
			// luaL_checknumber raises a Lua error if slot 2 is not a number. The double is then
			// narrowed to float, so 0.1 is stored as 0.100000001490116, and values beyond float
			// range become infinity.
			float from = (float)LuaDLL.luaL_checknumber(L, 2);
			uTween.from = from;
			// No values are pushed for an assignment.
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index from on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_to(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			// set_to and set_value repeat set_from, differing only in the field written and the
			// nil message.
			obj = ToLua.ToObject(L, 1);
			uTools.uTween<float> uTween = (uTools.uTween<float>)obj;
			float to = (float)LuaDLL.luaL_checknumber(L, 2);
			uTween.to = to;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index to on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_value(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			uTools.uTween<float> uTween = (uTools.uTween<float>)obj;
			float value = (float)LuaDLL.luaL_checknumber(L, 2);
			uTween.value = value;
			// Zero results, as Lua assignments expect none.
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index value on a nil value" : e.Message);
		}
		return result;
	}
}
