/*
 * Binds UnityEngine.Cursor for Lua scripts. Register declares the class table and maps SetCursor,
 * a New constructor, tostring and the visible and lockState properties onto static callbacks. Each
 * callback reads its arguments from the Lua stack, calls the Unity API, pushes any result and
 * returns how many values it pushed. Exceptions are caught and turned into Lua errors by
 * toluaL_exception.
 */
using System;
using LuaInterface;

public class UnityEngine_CursorWrap
{
	public UnityEngine_CursorWrap ()
	{
	}


	public static void Register (LuaState L)
	{
		L.BeginClass (typeof(UnityEngine.Cursor), typeof(System.Object), null);
		L.RegFunction ("SetCursor", (LuaCSFunction)SetCursor);
		L.RegFunction ("New", (LuaCSFunction)_CreateUnityEngine_Cursor);
		L.RegFunction ("__tostring", (LuaCSFunction)ToLua.op_ToString);
		L.RegVar ("visible", (LuaCSFunction)get_visible, (LuaCSFunction)set_visible);
		L.RegVar ("lockState", (LuaCSFunction)get_lockState, (LuaCSFunction)set_lockState);
		L.EndClass ();
	}

	[MonoPInvokeCallbackAttribute (typeof(LuaCSFunction))]
	static int _CreateUnityEngine_Cursor (System.IntPtr L)
	{
		try {
			int count = LuaDLL.lua_gettop (L);

			// Only a call with no arguments builds an instance; any argument makes New raise a Lua
			// error instead.
			if (count == 0) {
				UnityEngine.Cursor obj = new UnityEngine.Cursor ();
				ToLua.PushObject (L, obj);
				return 1;
			}

			return LuaDLL.luaL_throw (L, "invalid arguments to ctor method: UnityEngine.Cursor.New");
		} catch (Exception e) {
			return LuaDLL.toluaL_exception (L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute (typeof(LuaCSFunction))]
	static int SetCursor (System.IntPtr L)
	{
		try {
			// Exactly three arguments are required, in stack slots 1 to 3: a Texture2D, a Vector2
			// hotspot and a CursorMode.
			ToLua.CheckArgsCount (L, 3);
			UnityEngine.Texture2D arg0 = (UnityEngine.Texture2D)ToLua.CheckUnityObject (L, 1, typeof(UnityEngine.Texture2D));
			UnityEngine.Vector2 arg1 = ToLua.ToVector2 (L, 2);
			UnityEngine.CursorMode arg2 = (UnityEngine.CursorMode)ToLua.CheckObject (L, 3, typeof(UnityEngine.CursorMode));
			UnityEngine.Cursor.SetCursor (arg0, arg1, arg2);
			// Returning zero means nothing is handed back to Lua.
			return 0;
		} catch (Exception e) {
			return LuaDLL.toluaL_exception (L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute (typeof(LuaCSFunction))]
	static int get_visible (System.IntPtr L)
	{
		try {
			LuaDLL.lua_pushboolean (L, UnityEngine.Cursor.visible);
			return 1;
		} catch (Exception e) {
			return LuaDLL.toluaL_exception (L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute (typeof(LuaCSFunction))]
	static int get_lockState (System.IntPtr L)
	{
		try {
			// Boxing the value as Enum selects the enum overload of Push.
			ToLua.Push (L, (Enum)UnityEngine.Cursor.lockState);
			return 1;
		} catch (Exception e) {
			return LuaDLL.toluaL_exception (L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute (typeof(LuaCSFunction))]
	static int set_visible (System.IntPtr L)
	{
		try {
			// Slot 2 holds the assigned value, while slot 1 holds the target being indexed.
			bool arg0 = LuaDLL.luaL_checkboolean (L, 2);
			UnityEngine.Cursor.visible = arg0;
			return 0;
		} catch (Exception e) {
			return LuaDLL.toluaL_exception (L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute (typeof(LuaCSFunction))]
	static int set_lockState (System.IntPtr L)
	{
		try {
			UnityEngine.CursorLockMode arg0 = (UnityEngine.CursorLockMode)ToLua.CheckObject (L, 2, typeof(UnityEngine.CursorLockMode));
			UnityEngine.Cursor.lockState = arg0;
			return 0;
		} catch (Exception e) {
			return LuaDLL.toluaL_exception (L, e, null);
		}
	}
}
