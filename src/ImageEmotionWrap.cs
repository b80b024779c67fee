/*
 * Exposes the ImageEmotion component to Lua through ToLua: Register declares a Lua class for it
 * with MonoBehaviour passed as the base type, then binds four instance methods, the __eq and
 * __tostring metamethods, and a getter and setter pair for each field. Every callback follows the
 * same protocol. It reads arguments from fixed Lua stack slots, with slot 1 holding the instance.
 * It then calls into the component, pushes any result and returns how many values it pushed.
 * Managed exceptions are caught in each callback and handed to toluaL_exception, so they come back
 * to the Lua caller as errors.
 */
using System;
using LuaInterface;
using UnityEngine;

public class ImageEmotionWrap
{
	/// <summary>
	/// Every RegFunction and RegVar call must sit between BeginClass and EndClass to attach to the
	/// ImageEmotion class table. A binding added after EndClass would not be part of this class.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(ImageEmotion), typeof(MonoBehaviour), null);
		L.RegFunction("calcNextBlink", new LuaCSFunction(calcNextBlink));
		L.RegFunction("setInterval", new LuaCSFunction(setInterval));
		L.RegFunction("setBlink", new LuaCSFunction(setBlink));
		L.RegFunction("setEyeMotion", new LuaCSFunction(setEyeMotion));
		// Lua's == on two wrapped values routes to op_Equality, so comparison uses
		// UnityEngine.Object's overloaded equality rather than plain reference identity.
		L.RegFunction("__eq", new LuaCSFunction(op_Equality));
		// ToLua's shared op_ToString is reused here, so tostring() on an instance needs no wrapper
		// of its own.
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// Each RegVar pairs a getter and a setter, so a Lua read of obj.openedImage calls
		// get_openedImage, and an assignment calls set_openedImage with the new value in slot 2.
		L.RegVar("openedImage", new LuaCSFunction(get_openedImage), new LuaCSFunction(set_openedImage));
		L.RegVar("closingImage", new LuaCSFunction(get_closingImage), new LuaCSFunction(set_closingImage));
		L.RegVar("closedImage", new LuaCSFunction(get_closedImage), new LuaCSFunction(set_closedImage));
		L.RegVar("cryImage", new LuaCSFunction(get_cryImage), new LuaCSFunction(set_cryImage));
		L.RegVar("angryImage", new LuaCSFunction(get_angryImage), new LuaCSFunction(set_angryImage));
		L.RegVar("happyImage", new LuaCSFunction(get_happyImage), new LuaCSFunction(set_happyImage));
		L.RegVar("unused1Image", new LuaCSFunction(get_unused1Image), new LuaCSFunction(set_unused1Image));
		L.RegVar("unused2Image", new LuaCSFunction(get_unused2Image), new LuaCSFunction(set_unused2Image));
		L.RegVar("unused3Image", new LuaCSFunction(get_unused3Image), new LuaCSFunction(set_unused3Image));
		// The numeric fields are exchanged as Lua numbers and narrowed to float on the way in.
		L.RegVar("blinkIntervalMsec", new LuaCSFunction(get_blinkIntervalMsec), new LuaCSFunction(set_blinkIntervalMsec));
		L.RegVar("closingMotionMsec", new LuaCSFunction(get_closingMotionMsec), new LuaCSFunction(set_closingMotionMsec));
		L.RegVar("closedMotionMsec", new LuaCSFunction(get_closedMotionMsec), new LuaCSFunction(set_closedMotionMsec));
		L.RegVar("openingMotionMsec", new LuaCSFunction(get_openingMotionMsec), new LuaCSFunction(set_openingMotionMsec));
		L.RegVar("ignoreTimeScale", new LuaCSFunction(get_ignoreTimeScale), new LuaCSFunction(set_ignoreTimeScale));
		L.EndClass();
	}

	/// <summary>
	/// The attribute lets ahead-of-time compiled builds call this static method from native Lua
	/// code. Without it, the callback can fail to marshal on such platforms.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int calcNextBlink(IntPtr L)
	{
		try
		{
			// Exactly one argument is accepted, the instance itself, as supplied by a colon call
			// like obj:calcNextBlink(). Any other count raises an error before the component is
			// touched.
			ToLua.CheckArgsCount(L, 1);
			ImageEmotion obj = (ImageEmotion)ToLua.CheckObject(L, 1, typeof(ImageEmotion));
			float o = obj.calcNextBlink();
			// The float result is widened to a Lua number, and returning 1 tells Lua that one
			// value was pushed.
			LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (Exception e)
		{
			// The exception is turned into a Lua error, so the Lua caller sees a failure instead
			// of a managed exception escaping into native code.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int setInterval(IntPtr L)
	{
		try
		{
			// The expected count is two: the instance plus one number.
			ToLua.CheckArgsCount(L, 2);
			ImageEmotion obj = (ImageEmotion)ToLua.CheckObject(L, 1, typeof(ImageEmotion));
			// luaL_checknumber yields a double that is narrowed to float. Large or finely
			// fractional values can lose precision; for example, 1500.25 survives exactly, but
			// 16777217 becomes 16777216.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.setInterval(arg0);
			// Returning 0 means the Lua call yields no values.
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int setBlink(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ImageEmotion obj = (ImageEmotion)ToLua.CheckObject(L, 1, typeof(ImageEmotion));
			// Slot 2 is read with luaL_checkboolean, so the Lua call must pass a boolean argument
			// after the instance.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.setBlink(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int setEyeMotion(IntPtr L)
	{
		try
		{
			// Four stack slots are required: the instance plus three numbers.
			ToLua.CheckArgsCount(L, 4);
			ImageEmotion obj = (ImageEmotion)ToLua.CheckObject(L, 1, typeof(ImageEmotion));
			// Arguments map by position: slot 2 goes to arg0, slot 3 to arg1 and slot 4 to arg2.
			// So obj:setEyeMotion(100, 50, 120) passes 100, 50 and 120 in that order.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			float arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
			float arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
			obj.setEyeMotion(arg0, arg1, arg2);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int op_Equality(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// ToObject is used instead of a type-checked fetch, so either side may be nil or any
			// object. A non-Unity object makes the cast throw, and that failure is reported
			// through the catch below.
			UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// Unity's == treats a destroyed object as equal to null, so a destroyed component
			// compares equal to a nil operand here.
			bool o = arg0 == arg1;
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_openedImage(IntPtr L)
	{
		// obj is declared outside the try so the catch can tell a nil receiver apart from other
		// failures.
		object obj = null;

		try
		{
			// ToObject does not check the type. A wrong-typed value fails at the cast and reports
			// that exception's message, while a nil receiver fails at the member access.
			obj = ToLua.ToObject(L, 1);
			ImageEmotion arg0 = (ImageEmotion)obj;
			UnityEngine.Sprite o = arg0.openedImage;
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			// When slot 1 was nil, the null reference error is replaced with a Lua-style message
			// naming the field. Any other failure keeps its own message.
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index openedImage on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_closingImage(IntPtr L)
	{
		object obj = null;

		try
		{
			// Same protocol as get_openedImage: fetch slot 1 unchecked, cast it, read the field
			// and push one value.
			obj = ToLua.ToObject(L, 1);
			ImageEmotion arg0 = (ImageEmotion)obj;
			UnityEngine.Sprite o = arg0.closingImage;
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index closingImage on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_closedImage(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			ImageEmotion arg0 = (ImageEmotion)obj;
			UnityEngine.Sprite o = arg0.closedImage;
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index closedImage on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_cryImage(IntPtr L)
	{
		object obj = null;

		try
		{
			// The cry sprite is read the same way; only the field name in the error text differs.
			obj = ToLua.ToObject(L, 1);
			ImageEmotion arg0 = (ImageEmotion)obj;
			UnityEngine.Sprite o = arg0.cryImage;
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index cryImage on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_angryImage(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			ImageEmotion arg0 = (ImageEmotion)obj;
			UnityEngine.Sprite o = arg0.angryImage;
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index angryImage on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_happyImage(IntPtr L)
	{
		object obj = null;

		try
		{
			// Pushing through ToLua.Push lets Lua receive the Sprite as a wrapped Unity object.
			obj = ToLua.ToObject(L, 1);
			ImageEmotion arg0 = (ImageEmotion)obj;
			UnityEngine.Sprite o = arg0.happyImage;
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index happyImage on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_unused1Image(IntPtr L)
	{
		object obj = null;

		try
		{
			// unused1Image is bound exactly like the other sprite fields, so Lua can read and
			// write it the same way.
			obj = ToLua.ToObject(L, 1);
			ImageEmotion arg0 = (ImageEmotion)obj;
			UnityEngine.Sprite o = arg0.unused1Image;
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index unused1Image on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_unused2Image(IntPtr L)
	{
		object obj = null;

		try
		{
			// Same sprite getter pattern, for unused2Image.
			obj = ToLua.ToObject(L, 1);
			ImageEmotion arg0 = (ImageEmotion)obj;
			UnityEngine.Sprite o = arg0.unused2Image;
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index unused2Image on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_unused3Image(IntPtr L)
	{
		object obj = null;

		try
		{
			// Same sprite getter pattern, for unused3Image.
			obj = ToLua.ToObject(L, 1);
			ImageEmotion arg0 = (ImageEmotion)obj;
			UnityEngine.Sprite o = arg0.unused3Image;
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index unused3Image on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_blinkIntervalMsec(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			ImageEmotion arg0 = (ImageEmotion)obj;
			// Numeric fields are pushed with lua_pushnumber rather than ToLua.Push, so Lua
			// receives a plain number instead of a wrapped object.
			float o = arg0.blinkIntervalMsec;
			LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index blinkIntervalMsec on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_closingMotionMsec(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			ImageEmotion arg0 = (ImageEmotion)obj;
			// The closing motion duration is read straight from the field and returned as a
			// number.
			float o = arg0.closingMotionMsec;
			LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index closingMotionMsec on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_closedMotionMsec(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			ImageEmotion arg0 = (ImageEmotion)obj;
			// The closed motion duration follows the same numeric getter path.
			float o = arg0.closedMotionMsec;
			LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index closedMotionMsec on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_openingMotionMsec(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			ImageEmotion arg0 = (ImageEmotion)obj;
			// The opening motion duration follows the same numeric getter path.
			float o = arg0.openingMotionMsec;
			LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index openingMotionMsec on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ignoreTimeScale(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			ImageEmotion arg0 = (ImageEmotion)obj;
			bool o = arg0.ignoreTimeScale;
			// The boolean field reaches Lua as a native boolean through lua_pushboolean.
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index ignoreTimeScale on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_openedImage(IntPtr L)
	{
		object obj = null;

		try
		{
			// In setters, slot 1 is the instance being assigned to and slot 2 is the new value, as
			// Lua supplies them for obj.field = value.
			obj = ToLua.ToObject(L, 1);
			ImageEmotion arg0 = (ImageEmotion)obj;
			// CheckUnityObject validates slot 2 against Sprite before the cast. A value of the
			// wrong type raises an error without changing the field.
			UnityEngine.Sprite arg1 = (UnityEngine.Sprite)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Sprite));
			arg0.openedImage = arg1;
			// Setters push nothing, so they return 0.
			return 0;
		}
		catch (Exception e)
		{
			// A nil receiver reaches here through the null reference at the assignment, and it
			// reports the field name as an index-on-nil error.
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index openedImage on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_closingImage(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			ImageEmotion arg0 = (ImageEmotion)obj;
			// Same sprite setter pattern: the value is checked before it is assigned.
			UnityEngine.Sprite arg1 = (UnityEngine.Sprite)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Sprite));
			arg0.closingImage = arg1;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index closingImage on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_closedImage(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			ImageEmotion arg0 = (ImageEmotion)obj;
			UnityEngine.Sprite arg1 = (UnityEngine.Sprite)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Sprite));
			arg0.closedImage = arg1;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index closedImage on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_cryImage(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			ImageEmotion arg0 = (ImageEmotion)obj;
			// The new sprite is type-checked as a Sprite before it replaces cryImage.
			UnityEngine.Sprite arg1 = (UnityEngine.Sprite)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Sprite));
			arg0.cryImage = arg1;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index cryImage on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_angryImage(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			ImageEmotion arg0 = (ImageEmotion)obj;
			// The new sprite is type-checked as a Sprite before it replaces angryImage.
			UnityEngine.Sprite arg1 = (UnityEngine.Sprite)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Sprite));
			arg0.angryImage = arg1;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index angryImage on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_happyImage(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			ImageEmotion arg0 = (ImageEmotion)obj;
			// The new sprite is type-checked as a Sprite before it replaces happyImage.
			UnityEngine.Sprite arg1 = (UnityEngine.Sprite)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Sprite));
			arg0.happyImage = arg1;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index happyImage on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_unused1Image(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			ImageEmotion arg0 = (ImageEmotion)obj;
			// Same sprite setter pattern, for unused1Image.
			UnityEngine.Sprite arg1 = (UnityEngine.Sprite)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Sprite));
			arg0.unused1Image = arg1;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index unused1Image on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_unused2Image(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			ImageEmotion arg0 = (ImageEmotion)obj;
			// Same sprite setter pattern, for unused2Image.
			UnityEngine.Sprite arg1 = (UnityEngine.Sprite)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Sprite));
			arg0.unused2Image = arg1;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index unused2Image on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_unused3Image(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			ImageEmotion arg0 = (ImageEmotion)obj;
			// Same sprite setter pattern, for unused3Image.
			UnityEngine.Sprite arg1 = (UnityEngine.Sprite)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Sprite));
			arg0.unused3Image = arg1;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index unused3Image on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_blinkIntervalMsec(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			ImageEmotion arg0 = (ImageEmotion)obj;
			// luaL_checknumber also accepts strings that convert to numbers, so assigning "250"
			// stores 250. A non-numeric value raises an error instead.
			float arg1 = (float)LuaDLL.luaL_checknumber(L, 2);
			arg0.blinkIntervalMsec = arg1;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index blinkIntervalMsec on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_closingMotionMsec(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			ImageEmotion arg0 = (ImageEmotion)obj;
			// As with blinkIntervalMsec, the value is narrowed from double to float before it is
			// stored.
			float arg1 = (float)LuaDLL.luaL_checknumber(L, 2);
			arg0.closingMotionMsec = arg1;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index closingMotionMsec on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_closedMotionMsec(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			ImageEmotion arg0 = (ImageEmotion)obj;
			// The closed motion duration is stored after the same numeric check and float
			// narrowing.
			float arg1 = (float)LuaDLL.luaL_checknumber(L, 2);
			arg0.closedMotionMsec = arg1;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index closedMotionMsec on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_openingMotionMsec(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			ImageEmotion arg0 = (ImageEmotion)obj;
			// The opening motion duration is stored after the same numeric check and float
			// narrowing.
			float arg1 = (float)LuaDLL.luaL_checknumber(L, 2);
			arg0.openingMotionMsec = arg1;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index openingMotionMsec on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ignoreTimeScale(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			ImageEmotion arg0 = (ImageEmotion)obj;
			// The boolean setter reads slot 2 through luaL_checkboolean, like setBlink, before it
			// stores the flag.
			bool arg1 = LuaDLL.luaL_checkboolean(L, 2);
			arg0.ignoreTimeScale = arg1;
			return 0;
		}
		catch (Exception e)
		{
			// Errors map the same way as the other setters: a nil receiver gets the index-on-nil
			// message, and anything else keeps the exception text.
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index ignoreTimeScale on a nil value" : e.Message);
		}
	}
}
