/// <summary>
/// Exposes the generic tween class uTools.uTween&lt;UnityEngine.Color&gt; to Lua through ToLua.
/// Register builds the Lua class table, naming uTweener as its base type, and binds four methods,
/// equality and tostring metamethods, and the from, to and value properties, each to a static
/// callback. Every callback takes the tween from Lua stack slot 1, does one call or field access,
/// and returns how many values it pushed back. Any exception is turned into a Lua error by
/// toluaL_exception. Register must run on the LuaState before any Lua script uses this class.
/// </summary>
public class uTools_uTween_UnityEngine_ColorWrap
{
	public uTools_uTween_UnityEngine_ColorWrap()
	{
	}
	public static void Register(LuaInterface.LuaState L)
	{
		// Every RegFunction and RegVar call up to EndClass attaches to the class opened here, so
		// those calls must stay between BeginClass and EndClass.
		L.BeginClass(typeof(uTools.uTween<UnityEngine.Color>), typeof(uTools.uTweener), "uTween_UnityEngine_Color");
		L.RegFunction("SetStartToCurrentValue", new LuaInterface.LuaCSFunction(uTools_uTween_UnityEngine_ColorWrap.SetStartToCurrentValue));
		L.RegFunction("SetEndToCurrentValue", new LuaInterface.LuaCSFunction(uTools_uTween_UnityEngine_ColorWrap.SetEndToCurrentValue));
		L.RegFunction("SetCurrentValueToStart", new LuaInterface.LuaCSFunction(uTools_uTween_UnityEngine_ColorWrap.SetCurrentValueToStart));
		L.RegFunction("SetCurrentValueToEnd", new LuaInterface.LuaCSFunction(uTools_uTween_UnityEngine_ColorWrap.SetCurrentValueToEnd));
		// Lua's == on two tweens reaches op_Equality, which compares them as UnityEngine.Object
		// references.
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(uTools_uTween_UnityEngine_ColorWrap.op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		// RegVar pairs a getter with a setter: reading tween.from in Lua calls get_from, and
		// assigning tween.from = c calls set_from.
		L.RegVar("from", new LuaInterface.LuaCSFunction(uTools_uTween_UnityEngine_ColorWrap.get_from), new LuaInterface.LuaCSFunction(uTools_uTween_UnityEngine_ColorWrap.set_from));
		L.RegVar("to", new LuaInterface.LuaCSFunction(uTools_uTween_UnityEngine_ColorWrap.get_to), new LuaInterface.LuaCSFunction(uTools_uTween_UnityEngine_ColorWrap.set_to));
		L.RegVar("value", new LuaInterface.LuaCSFunction(uTools_uTween_UnityEngine_ColorWrap.get_value), new LuaInterface.LuaCSFunction(uTools_uTween_UnityEngine_ColorWrap.set_value));
		L.EndClass();
	}
	/// <summary>
	/// The attribute marks the method as a callback from native Lua code, which AOT platforms need
	/// in order to call a static managed method through a delegate.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetStartToCurrentValue(System.IntPtr L)
	{
		int result;
		try
		{
			// Exactly one argument is required, the tween itself, as passed by
			// tween:SetStartToCurrentValue(); CheckObject then raises a Lua error if slot 1 is not
			// a uTween<Color>.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			uTools.uTween<UnityEngine.Color> uTween_UnityEngine_Color = (uTools.uTween<UnityEngine.Color>)LuaInterface.ToLua.CheckObject(L, 1, typeof(uTools.uTween<UnityEngine.Color>));
			uTween_UnityEngine_Color.SetStartToCurrentValue();
			// Zero tells Lua that no return values were pushed.
			result = 0;
		}
		catch (System.Exception exception)
		{
			// The exception is turned into a Lua error, and whatever toluaL_exception returns is
			// passed back to Lua.
			result = LuaInterface.LuaDLL.toluaL_exception(L, exception, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetEndToCurrentValue(System.IntPtr L)
	{
		int result;
		try
		{
			// The argument and type checks match SetStartToCurrentValue; only the tween method
			// called differs.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			uTools.uTween<UnityEngine.Color> uTween_UnityEngine_Color = (uTools.uTween<UnityEngine.Color>)LuaInterface.ToLua.CheckObject(L, 1, typeof(uTools.uTween<UnityEngine.Color>));
			uTween_UnityEngine_Color.SetEndToCurrentValue();
			result = 0;
		}
		catch (System.Exception exception)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, exception, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetCurrentValueToStart(System.IntPtr L)
	{
		int result;
		try
		{
			// The same single-argument check applies before copying the start value into the
			// current value.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			uTools.uTween<UnityEngine.Color> uTween_UnityEngine_Color = (uTools.uTween<UnityEngine.Color>)LuaInterface.ToLua.CheckObject(L, 1, typeof(uTools.uTween<UnityEngine.Color>));
			uTween_UnityEngine_Color.SetCurrentValueToStart();
			result = 0;
		}
		catch (System.Exception exception)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, exception, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetCurrentValueToEnd(System.IntPtr L)
	{
		int result;
		try
		{
			// The same single-argument check applies before copying the end value into the current
			// value.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			uTools.uTween<UnityEngine.Color> uTween_UnityEngine_Color = (uTools.uTween<UnityEngine.Color>)LuaInterface.ToLua.CheckObject(L, 1, typeof(uTools.uTween<UnityEngine.Color>));
			uTween_UnityEngine_Color.SetCurrentValueToEnd();
			result = 0;
		}
		catch (System.Exception exception)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, exception, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int op_Equality(System.IntPtr L)
	{
		int result;
		try
		{
			// Both operands must be present, because Lua passes the two sides of == as slots 1 and
			// 2.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// If a slot holds something other than a UnityEngine.Object, the cast throws, and the
			// catch block reports it as a Lua error.
			UnityEngine.Object obj = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object obj2 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// This uses UnityEngine.Object's overloaded ==, so a destroyed object compares equal
			// to nil.
			bool flag = obj == obj2;
			LuaInterface.LuaDLL.lua_pushboolean(L, flag);
			// One value, the boolean, was pushed.
			result = 1;
		}
		catch (System.Exception exception)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, exception, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_from(System.IntPtr L)
	{
		// obj is declared outside the try block so the catch can tell a nil receiver apart from
		// other failures. For a nil receiver the cast of null succeeds, reading .from throws, and
		// the message becomes "attempt to index from on a nil value".
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			uTools.uTween<UnityEngine.Color> uTween_UnityEngine_Color = (uTools.uTween<UnityEngine.Color>)obj;
			UnityEngine.Color color = uTween_UnityEngine_Color.from;
			// The Color is pushed as the single value returned to Lua.
			LuaInterface.ToLua.Push(L, color);
			result = 1;
		}
		catch (System.Exception exception)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, exception, (obj == null) ? "attempt to index from on a nil value" : exception.Message);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_to(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			// The receiver handling matches get_from, reading the to field instead.
			obj = LuaInterface.ToLua.ToObject(L, 1);
			uTools.uTween<UnityEngine.Color> uTween_UnityEngine_Color = (uTools.uTween<UnityEngine.Color>)obj;
			UnityEngine.Color color = uTween_UnityEngine_Color.to;
			LuaInterface.ToLua.Push(L, color);
			result = 1;
		}
		catch (System.Exception exception)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, exception, (obj == null) ? "attempt to index to on a nil value" : exception.Message);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_value(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			// The receiver handling matches get_from, reading the current value field instead.
			obj = LuaInterface.ToLua.ToObject(L, 1);
			uTools.uTween<UnityEngine.Color> uTween_UnityEngine_Color = (uTools.uTween<UnityEngine.Color>)obj;
			UnityEngine.Color color = uTween_UnityEngine_Color.value;
			LuaInterface.ToLua.Push(L, color);
			result = 1;
		}
		catch (System.Exception exception)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, exception, (obj == null) ? "attempt to index value on a nil value" : exception.Message);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_from(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			// For an assignment such as tween.from = c, Lua passes the tween in slot 1 and the new
			// value in slot 2.
			obj = LuaInterface.ToLua.ToObject(L, 1);
			uTools.uTween<UnityEngine.Color> uTween_UnityEngine_Color = (uTools.uTween<UnityEngine.Color>)obj;
			// ToColor converts the Lua value in slot 2 into a UnityEngine.Color.
			UnityEngine.Color from = LuaInterface.ToLua.ToColor(L, 2);
			uTween_UnityEngine_Color.from = from;
			// A setter pushes nothing, so it returns zero.
			result = 0;
		}
		catch (System.Exception exception)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, exception, (obj == null) ? "attempt to index from on a nil value" : exception.Message);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_to(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			uTools.uTween<UnityEngine.Color> uTween_UnityEngine_Color = (uTools.uTween<UnityEngine.Color>)obj;
			// The new end color is read from slot 2, the same way set_from reads its value.
			UnityEngine.Color to = LuaInterface.ToLua.ToColor(L, 2);
			uTween_UnityEngine_Color.to = to;
			result = 0;
		}
		catch (System.Exception exception)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, exception, (obj == null) ? "attempt to index to on a nil value" : exception.Message);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_value(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			uTools.uTween<UnityEngine.Color> uTween_UnityEngine_Color = (uTools.uTween<UnityEngine.Color>)obj;
			// Assigning value sets the tween's current color directly, using the same slot layout
			// as set_from.
			UnityEngine.Color value = LuaInterface.ToLua.ToColor(L, 2);
			uTween_UnityEngine_Color.value = value;
			result = 0;
		}
		catch (System.Exception exception)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, exception, (obj == null) ? "attempt to index value on a nil value" : exception.Message);
		}
		return result;
	}
}
