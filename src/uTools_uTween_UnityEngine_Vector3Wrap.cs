/*
 * Exposes the tween type closed over UnityEngine.Vector3 to Lua through the ToLua binding layer.
 * Register declares a Lua class that inherits from the uTweener binding and attaches four
 * no-argument methods, an equality metamethod, a string conversion and three read-write fields.
 * Each callback receives the raw Lua state. It reads the tween from stack slot 1 and, for setters,
 * the new value from slot 2, then calls into the tween and returns how many results it pushed. Any
 * exception is turned into a Lua error by toluaL_exception instead of escaping into native code.
 */
using System;
using LuaInterface;

public class uTools_uTween_UnityEngine_Vector3Wrap
{
	public uTools_uTween_UnityEngine_Vector3Wrap()
	{
	}

	/// <summary>
	/// BeginClass opens the class table that every following RegFunction and RegVar fills, so those
	/// calls must stay between it and EndClass.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		// Passing uTweener as the base type links this class to that class's binding, and the name
		// string is the key Lua code uses to reach it.
		L.BeginClass(typeof(uTools.uTween<UnityEngine.Vector3>), typeof(uTools.uTweener), "uTween_UnityEngine_Vector3");
		L.RegFunction("SetStartToCurrentValue", new LuaCSFunction(uTools_uTween_UnityEngine_Vector3Wrap.SetStartToCurrentValue));
		L.RegFunction("SetEndToCurrentValue", new LuaCSFunction(uTools_uTween_UnityEngine_Vector3Wrap.SetEndToCurrentValue));
		L.RegFunction("SetCurrentValueToStart", new LuaCSFunction(uTools_uTween_UnityEngine_Vector3Wrap.SetCurrentValueToStart));
		L.RegFunction("SetCurrentValueToEnd", new LuaCSFunction(uTools_uTween_UnityEngine_Vector3Wrap.SetCurrentValueToEnd));
		L.RegFunction("__eq", new LuaCSFunction(uTools_uTween_UnityEngine_Vector3Wrap.op_Equality));
		// __tostring reuses the shared ToLua converter rather than a wrapper of its own.
		L.RegFunction("__tostring", ToLua.op_ToString);
		// Each RegVar pairs a getter and a setter callback, so a Lua read of the field goes to the
		// get_ method and an assignment goes to the set_ method below.
		L.RegVar("from", new LuaCSFunction(uTools_uTween_UnityEngine_Vector3Wrap.get_from), new LuaCSFunction(uTools_uTween_UnityEngine_Vector3Wrap.set_from));
		L.RegVar("to", new LuaCSFunction(uTools_uTween_UnityEngine_Vector3Wrap.get_to), new LuaCSFunction(uTools_uTween_UnityEngine_Vector3Wrap.set_to));
		L.RegVar("value", new LuaCSFunction(uTools_uTween_UnityEngine_Vector3Wrap.get_value), new LuaCSFunction(uTools_uTween_UnityEngine_Vector3Wrap.set_value));
		L.EndClass();
	}

	/// <summary>
	/// The attribute lets the native Lua runtime call this static method through a LuaCSFunction
	/// delegate on ahead-of-time compiled platforms. Like the three methods after it, it takes
	/// exactly one argument, the tween itself as a colon call from Lua passes it, and pushes
	/// nothing back.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int SetStartToCurrentValue(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			// CheckObject verifies that slot 1 holds this tween type, so a wrong argument fails
			// here rather than at the method call.
			uTools.uTween<UnityEngine.Vector3> uTween = (uTools.uTween<UnityEngine.Vector3>)ToLua.CheckObject(L, 1, typeof(uTools.uTween<UnityEngine.Vector3>));
			uTween.SetStartToCurrentValue();
			// Zero tells Lua the call returned no values.
			result = 0;
		}
		catch (Exception e)
		{
			// Converts the exception into a Lua error; unlike the field accessors below, no custom
			// message is supplied here.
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
			uTools.uTween<UnityEngine.Vector3> uTween = (uTools.uTween<UnityEngine.Vector3>)ToLua.CheckObject(L, 1, typeof(uTools.uTween<UnityEngine.Vector3>));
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
			uTools.uTween<UnityEngine.Vector3> uTween = (uTools.uTween<UnityEngine.Vector3>)ToLua.CheckObject(L, 1, typeof(uTools.uTween<UnityEngine.Vector3>));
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
			uTools.uTween<UnityEngine.Vector3> uTween = (uTools.uTween<UnityEngine.Vector3>)ToLua.CheckObject(L, 1, typeof(uTools.uTween<UnityEngine.Vector3>));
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
			// Lua's __eq hands over both operands, so exactly two are required.
			ToLua.CheckArgsCount(L, 2);
			// Both sides are typed as UnityEngine.Object so that the comparison below uses Unity's
			// overloaded == operator rather than plain reference equality.
			UnityEngine.Object x = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object y = (UnityEngine.Object)ToLua.ToObject(L, 2);
			bool b = x == y;
			// One boolean is pushed, hence a return count of one.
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
		// obj is declared outside the try so the catch can tell whether slot 1 held nil. With nil,
		// the cast yields null and reading the field throws, and the catch then reports an
		// indexing-on-nil message instead of the raw exception text.
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			uTools.uTween<UnityEngine.Vector3> uTween = (uTools.uTween<UnityEngine.Vector3>)obj;
			UnityEngine.Vector3 o = uTween.from;
			// ToLua.Push writes the struct onto the stack as one Lua value, so the return count is
			// 1.
			ToLua.Push(L, o);
			result = 1;
		}
		catch (Exception e)
		{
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
			// Same pattern as get_from; only the field read and the nil message differ, and the
			// same holds for get_value.
			obj = ToLua.ToObject(L, 1);
			uTools.uTween<UnityEngine.Vector3> uTween = (uTools.uTween<UnityEngine.Vector3>)obj;
			UnityEngine.Vector3 o = uTween.to;
			ToLua.Push(L, o);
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
			uTools.uTween<UnityEngine.Vector3> uTween = (uTools.uTween<UnityEngine.Vector3>)obj;
			UnityEngine.Vector3 o = uTween.value;
			ToLua.Push(L, o);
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
			uTools.uTween<UnityEngine.Vector3> uTween = (uTools.uTween<UnityEngine.Vector3>)obj;
			// Setters take the assigned value from slot 2. ToVector3 converts it into a struct,
			// which is copied into the tween field.
			UnityEngine.Vector3 from = ToLua.ToVector3(L, 2);
			uTween.from = from;
			// An assignment expects no return value, so zero results are reported.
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
			obj = ToLua.ToObject(L, 1);
			uTools.uTween<UnityEngine.Vector3> uTween = (uTools.uTween<UnityEngine.Vector3>)obj;
			UnityEngine.Vector3 to = ToLua.ToVector3(L, 2);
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
			// Follows set_from, differing only in the field written and the nil message.
			obj = ToLua.ToObject(L, 1);
			uTools.uTween<UnityEngine.Vector3> uTween = (uTools.uTween<UnityEngine.Vector3>)obj;
			UnityEngine.Vector3 value = ToLua.ToVector3(L, 2);
			uTween.value = value;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index value on a nil value" : e.Message);
		}
		return result;
	}
}
