/// <summary>
/// Exposes UIEnhancedMultiScrollIndex to Lua through ToLua, with MonoBehaviour as its Lua base
/// class, Lua equality and tostring, and read-write Index and IsActive properties. Register binds
/// each Lua name to a static callback. Each callback reads its target object from Lua stack slot 1
/// and, for setters, the new value from slot 2, then returns how many results it pushed. Exceptions
/// become Lua errors instead of leaving the callback.
/// </summary>
public class UIEnhancedMultiScrollIndexWrap 
{
	public static void Register(LuaInterface.LuaState L)
	{
		// BeginClass has to come before the registrations and EndClass after them, because the
		// names are attached to the class opened here.
		L.BeginClass(typeof(UIEnhancedMultiScrollIndex), typeof(UnityEngine.MonoBehaviour));
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		L.RegVar("Index", get_Index, set_Index);
		L.RegVar("IsActive", get_IsActive, set_IsActive);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int op_Equality(System.IntPtr L)
	{
		try
		{
			// Anything other than exactly two arguments raises an error that the catch turns into
			// a Lua error.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// This uses UnityEngine.Object's overloaded ==, so a destroyed object compares equal
			// to nil.
			bool o = arg0 == arg1;
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Index(System.IntPtr L)
	{
		object o = null;

		try
		{
 			o = LuaInterface.ToLua.ToObject(L, 1);
			UIEnhancedMultiScrollIndex obj = (UIEnhancedMultiScrollIndex)o;
			int ret = obj.Index;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
 			return 1;
		}
		catch(System.Exception e)
		{
			// If slot 1 held nil, o stays null and the cast succeeds, but the property read
			// throws; the message then reports the nil receiver instead of the raw exception text.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Index on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_IsActive(System.IntPtr L)
	{
		object o = null;

		try
		{
 			o = LuaInterface.ToLua.ToObject(L, 1);
			UIEnhancedMultiScrollIndex obj = (UIEnhancedMultiScrollIndex)o;
			bool ret = obj.IsActive;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
 			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index IsActive on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_Index(System.IntPtr L)
	{
		object o = null;

		try
		{
 			o = LuaInterface.ToLua.ToObject(L, 1);
			UIEnhancedMultiScrollIndex obj = (UIEnhancedMultiScrollIndex)o;
			// The Lua number arrives as a double and the cast truncates toward zero, so 2.7
			// becomes 2.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.Index = arg0;
			// A setter pushes nothing, so it reports zero results.
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Index on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_IsActive(System.IntPtr L)
	{
		object o = null;

		try
		{
 			o = LuaInterface.ToLua.ToObject(L, 1);
			UIEnhancedMultiScrollIndex obj = (UIEnhancedMultiScrollIndex)o;
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.IsActive = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index IsActive on a nil value" : e.Message);
		}
	}

}
