/*
 * Publishes the RepeatType enum to Lua as an enum table. Each named member is a getter that pushes
 * the boxed enum value, and IntToEnum turns a Lua number into the enum.
 */
using System;
using LuaInterface;

public class LocalNotificationWrap_RepeatTypeWrap
{
	public LocalNotificationWrap_RepeatTypeWrap ()
	{
	}


	public static void Register (LuaState L)
	{
		// BeginEnum and EndEnum bracket every registration. Each member gets a null setter, so Lua
		// can read the members but cannot assign them.
		L.BeginEnum (typeof(LocalNotificationWrap.RepeatType));
		L.RegVar ("None", (LuaCSFunction)get_None, null);
		L.RegVar ("Day", (LuaCSFunction)get_Day, null);
		L.RegVar ("Hour", (LuaCSFunction)get_Hour, null);
		L.RegVar ("Minute", (LuaCSFunction)get_Minute, null);
		L.RegVar ("Second", (LuaCSFunction)get_Second, null);
		L.RegFunction ("IntToEnum", (LuaCSFunction)IntToEnum);
		L.EndEnum ();
	}

	/// <summary>
	/// Marks the method as a native callback, needed when the runtime compiles ahead of time. Each
	/// getter returns 1, the number of values pushed.
	/// </summary>
	[MonoPInvokeCallbackAttribute (typeof(LuaCSFunction))]
	static int get_None (System.IntPtr L)
	{
		ToLua.Push (L, (Enum)LocalNotificationWrap.RepeatType.None);
		return 1;
	}

	[MonoPInvokeCallbackAttribute (typeof(LuaCSFunction))]
	static int get_Day (System.IntPtr L)
	{
		ToLua.Push (L, (Enum)LocalNotificationWrap.RepeatType.Day);
		return 1;
	}

	[MonoPInvokeCallbackAttribute (typeof(LuaCSFunction))]
	static int get_Hour (System.IntPtr L)
	{
		ToLua.Push (L, (Enum)LocalNotificationWrap.RepeatType.Hour);
		return 1;
	}

	[MonoPInvokeCallbackAttribute (typeof(LuaCSFunction))]
	static int get_Minute (System.IntPtr L)
	{
		ToLua.Push (L, (Enum)LocalNotificationWrap.RepeatType.Minute);
		return 1;
	}

	[MonoPInvokeCallbackAttribute (typeof(LuaCSFunction))]
	static int get_Second (System.IntPtr L)
	{
		ToLua.Push (L, (Enum)LocalNotificationWrap.RepeatType.Second);
		return 1;
	}

	[MonoPInvokeCallbackAttribute (typeof(LuaCSFunction))]
	static int IntToEnum (System.IntPtr L)
	{
		// The int cast truncates, so 2.9 becomes 2. A number with no named member is still
		// accepted and pushed as that enum value.
		int arg0 = (int)LuaDLL.lua_tonumber (L, 1);
		LocalNotificationWrap.RepeatType o = (LocalNotificationWrap.RepeatType)arg0;
		ToLua.Push (L, (Enum)o);
		return 1;
	}
}
