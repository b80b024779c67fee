/*
 * Exposes the static LocalNotificationWrap methods, plus a constructor, to Lua through ToLua
 * bindings. Register opens a class table for the type, binds each entry point by name, then closes
 * it. Each binding reads its arguments from the Lua stack, calls the matching C# member and
 * returns how many values it pushed. Any exception is passed to toluaL_exception so Lua sees it as
 * an error.
 */
using System;
using LuaInterface;

public class LocalNotificationWrapWrap
{
	public LocalNotificationWrapWrap()
	{
	}

    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(LocalNotificationWrap), typeof(object), null);
        L.RegFunction("Initialization", Initialization);
        L.RegFunction("ScheduleNotification", ScheduleNotification);
        L.RegFunction("CancelNotification", CancelNotification);
        // Lua scripts create instances with New, which maps to the constructor binding below.
        L.RegFunction("New", _CreateLocalNotificationWrap);
        L.RegFunction("__tostring", ToLua.op_ToString);
        L.EndClass();
    }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateLocalNotificationWrap(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Only a call with no arguments constructs an object; New(1) has a stack count of 1
			// and raises the error below.
			if (count == 0)
			{
				LocalNotificationWrap obj = new LocalNotificationWrap();
				ToLua.PushObject(L, obj);
				// One value, the new object, was pushed, so Lua receives one result.
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: LocalNotificationWrap.New");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Initialization(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			string message = ToLua.CheckString(L, 1);
			LocalNotificationWrap.Initialization(message);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ScheduleNotification(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// The overload is picked by the fourth argument: a DateTime object selects the
			// absolute-time call, while a number falls through to the minutes-based call below.
			if (count == 5 && TypeChecker.CheckTypes(L, 1, typeof(int), typeof(string), typeof(string), typeof(DateTime), typeof(LocalNotificationWrap.RepeatType)))
			{
				// lua_tonumber yields a double and the cast truncates, so an id of 3.7 becomes 3.
				int _notification_id = (int)LuaDLL.lua_tonumber(L, 1);
				string _title = ToLua.ToString(L, 2);
				string _text = ToLua.ToString(L, 3);
				DateTime _show_time = (DateTime)ToLua.ToObject(L, 4);
				LocalNotificationWrap.RepeatType _repeat_type = (LocalNotificationWrap.RepeatType)ToLua.ToObject(L, 5);
				LocalNotificationWrap.ScheduleNotification(_notification_id, _title, _text, _show_time, _repeat_type);
				return 0;
			}
			else if (count == 5 && TypeChecker.CheckTypes(L, 1, typeof(int), typeof(string), typeof(string), typeof(int), typeof(LocalNotificationWrap.RepeatType)))
			{
				int _notification_id = (int)LuaDLL.lua_tonumber(L, 1);
				string _title = ToLua.ToString(L, 2);
				string _text = ToLua.ToString(L, 3);
				int _time_mins = (int)LuaDLL.lua_tonumber(L, 4);
				LocalNotificationWrap.RepeatType _repeat_type = (LocalNotificationWrap.RepeatType)ToLua.ToObject(L, 5);
				LocalNotificationWrap.ScheduleNotification(_notification_id, _title, _text, _time_mins, _repeat_type);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: LocalNotificationWrap.ScheduleNotification");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CancelNotification(IntPtr L)
	{
		try
		{
			// Exactly one argument is required, and luaL_checknumber raises a Lua error if it is
			// not a number.
			ToLua.CheckArgsCount(L, 1);
			int _notification_id = (int)LuaDLL.luaL_checknumber(L, 1);
			LocalNotificationWrap.CancelNotification(_notification_id);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
