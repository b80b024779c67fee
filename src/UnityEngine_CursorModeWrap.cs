/*
 * Exposes the UnityEngine.CursorMode enum to Lua. Register builds an enum table with two read-only
 * fields, Auto and ForceSoftware, each backed by a getter that pushes the boxed value, plus
 * IntToEnum, which turns a Lua number back into a CursorMode.
 */
using System;
using LuaInterface;

public class UnityEngine_CursorModeWrap
{
	public UnityEngine_CursorModeWrap ()
	{
	}


	public static void Register (LuaState L)
	{
		L.BeginEnum (typeof(UnityEngine.CursorMode));
		// A null setter leaves the field read-only from Lua.
		L.RegVar ("Auto", (LuaCSFunction)get_Auto, null);
		L.RegVar ("ForceSoftware", (LuaCSFunction)get_ForceSoftware, null);
		L.RegFunction ("IntToEnum", (LuaCSFunction)IntToEnum);
		L.EndEnum ();
	}

	[MonoPInvokeCallbackAttribute (typeof(LuaCSFunction))]
	static int get_Auto (System.IntPtr L)
	{
		ToLua.Push (L, (Enum)UnityEngine.CursorMode.Auto);
		return 1;
	}

	[MonoPInvokeCallbackAttribute (typeof(LuaCSFunction))]
	static int get_ForceSoftware (System.IntPtr L)
	{
		ToLua.Push (L, (Enum)UnityEngine.CursorMode.ForceSoftware);
		return 1;
	}

	[MonoPInvokeCallbackAttribute (typeof(LuaCSFunction))]
	static int IntToEnum (System.IntPtr L)
	{
		// The int cast truncates any fraction, so 1.7 is read as 1.
		int arg0 = (int)LuaDLL.lua_tonumber (L, 1);
		UnityEngine.CursorMode o = (UnityEngine.CursorMode)arg0;
		ToLua.Push (L, (Enum)o);
		return 1;
	}
}
