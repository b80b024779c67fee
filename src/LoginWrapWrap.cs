/*
 * Exposes the static LoginWrap class to Lua. Register adds each entry point as a LuaCSFunction
 * that reads arguments from the Lua stack, calls LoginWrap, pushes any result and returns how many
 * values it pushed. Exceptions become Lua errors through toluaL_exception instead of escaping the
 * callback. Event fields are read as EventObject tokens; assigning a token back adds or removes a
 * delegate built by DelegateFactory, and the delegate's LuaDelegate target is how a removal finds
 * the handler Lua added.
 */
using System;
using LuaInterface;

/// <summary>
/// Binds the static LoginWrap API into the Lua state: the sign-in calls, the session getters and
/// setters, the init flag and the six result events. The [NoToLua] triggers stay out of it.
/// </summary>
public class LoginWrapWrap
{
	/// <summary>
	/// Every registration below sits between BeginClass and EndClass, so it lands on the LoginWrap
	/// table, which has object as its base.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(LoginWrap), typeof(object), null);
		L.RegFunction("RemoveTriggerEvent", new LuaCSFunction(LoginWrapWrap.RemoveTriggerEvent));
		L.RegFunction("Init", new LuaCSFunction(LoginWrapWrap.Init));
		L.RegFunction("LogIn", new LuaCSFunction(LoginWrapWrap.LogIn));
		L.RegFunction("LogOut", new LuaCSFunction(LoginWrapWrap.LogOut));
		L.RegFunction("BindAccount", new LuaCSFunction(LoginWrapWrap.BindAccount));
		L.RegFunction("SecLogin", new LuaCSFunction(LoginWrapWrap.SecLogin));
		L.RegFunction("ExtendToken", new LuaCSFunction(LoginWrapWrap.ExtendToken));
		L.RegFunction("GetDeviceID", new LuaCSFunction(LoginWrapWrap.GetDeviceID));
		L.RegFunction("GetToken", new LuaCSFunction(LoginWrapWrap.GetToken));
		L.RegFunction("GetUid", new LuaCSFunction(LoginWrapWrap.GetUid));
		L.RegFunction("GetUserName", new LuaCSFunction(LoginWrapWrap.GetUserName));
		L.RegFunction("GetNickName", new LuaCSFunction(LoginWrapWrap.GetNickName));
		L.RegFunction("GetLoid", new LuaCSFunction(LoginWrapWrap.GetLoid));
		L.RegFunction("GetClientVersion", new LuaCSFunction(LoginWrapWrap.GetClientVersion));
		L.RegFunction("SetDeviceID", new LuaCSFunction(LoginWrapWrap.SetDeviceID));
		L.RegFunction("SetToken", new LuaCSFunction(LoginWrapWrap.SetToken));
		L.RegFunction("SetUid", new LuaCSFunction(LoginWrapWrap.SetUid));
		L.RegFunction("SetUserName", new LuaCSFunction(LoginWrapWrap.SetUserName));
		L.RegFunction("SetNickName", new LuaCSFunction(LoginWrapWrap.SetNickName));
		L.RegFunction("SetLoid", new LuaCSFunction(LoginWrapWrap.SetLoid));
		L.RegFunction("GetBindLogout", new LuaCSFunction(LoginWrapWrap.GetBindLogout));
		// Lua's tostring on this class goes through ToLua.op_ToString.
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// The init flag has both a getter and a setter, so Lua can read and assign it like a plain
		// field.
		L.RegVar("_loginInit", new LuaCSFunction(LoginWrapWrap.get__loginInit), new LuaCSFunction(LoginWrapWrap.set__loginInit));
		// The events hand Lua a token object; the setter does the += / -= work.
		L.RegVar("loginSuccess_callback", new LuaCSFunction(LoginWrapWrap.get_loginSuccess_callback), new LuaCSFunction(LoginWrapWrap.set_loginSuccess_callback));
		L.RegVar("loginFail_callback", new LuaCSFunction(LoginWrapWrap.get_loginFail_callback), new LuaCSFunction(LoginWrapWrap.set_loginFail_callback));
		L.RegVar("logoutSuccess_callback", new LuaCSFunction(LoginWrapWrap.get_logoutSuccess_callback), new LuaCSFunction(LoginWrapWrap.set_logoutSuccess_callback));
		L.RegVar("logoutFail_callback", new LuaCSFunction(LoginWrapWrap.get_logoutFail_callback), new LuaCSFunction(LoginWrapWrap.set_logoutFail_callback));
		L.RegVar("bindSuccess_callback", new LuaCSFunction(LoginWrapWrap.get_bindSuccess_callback), new LuaCSFunction(LoginWrapWrap.set_bindSuccess_callback));
		L.RegVar("bindFail_callback", new LuaCSFunction(LoginWrapWrap.get_bindFail_callback), new LuaCSFunction(LoginWrapWrap.set_bindFail_callback));
		// Typed delegates from a function, with an optional self table.
		L.RegFunction("LoginResultSuccess", new LuaCSFunction(LoginWrapWrap.LoginWrap_LoginResultSuccess));
		L.RegFunction("LoginResultFail", new LuaCSFunction(LoginWrapWrap.LoginWrap_LoginResultFail));
		L.RegFunction("LogOutResultSuccess", new LuaCSFunction(LoginWrapWrap.LoginWrap_LogOutResultSuccess));
		L.RegFunction("LogOutResultFail", new LuaCSFunction(LoginWrapWrap.LoginWrap_LogOutResultFail));
		L.RegFunction("BindResultSuccess", new LuaCSFunction(LoginWrapWrap.LoginWrap_BindResultSuccess));
		L.RegFunction("BindResultFail", new LuaCSFunction(LoginWrapWrap.LoginWrap_BindResultFail));
		L.EndClass();
	}

	/// <summary>
	/// Each wrapper is called from native code through a function pointer, and this attribute marks
	/// it as such a callback.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RemoveTriggerEvent(IntPtr L)
	{
		int result;
		try
		{
			// Any argument passed from Lua fails this check and becomes a Lua error. Every
			// no-argument wrapper checks its count this way.
			ToLua.CheckArgsCount(L, 0);
			LoginWrap.RemoveTriggerEvent();
			// Zero tells Lua that no values were pushed back.
			result = 0;
		}
		catch (Exception e)
		{
			// The exception never leaves the callback. toluaL_exception reports it to Lua, and its
			// return value becomes the callback's result.
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Init(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 0);
			// This wrapper only forwards the call; it does not read or write _loginInit itself.
			LoginWrap.Init();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LogIn(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 0);
			// Nothing is pushed, so a Lua call to LogIn returns no values.
			LoginWrap.LogIn();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LogOut(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 0);
			LoginWrap.LogOut();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int BindAccount(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 0);
			// Takes no arguments and pushes nothing, like LogIn and LogOut.
			LoginWrap.BindAccount();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SecLogin(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 0);
			LoginWrap.SecLogin();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ExtendToken(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 0);
			LoginWrap.ExtendToken();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetDeviceID(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 0);
			string s = LoginWrap.GetDeviceID();
			// The returned string goes to Lua with lua_pushstring, and the wrapper reports that
			// one value.
			LuaDLL.lua_pushstring(L, s);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetToken(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 0);
			string s = LoginWrap.GetToken();
			LuaDLL.lua_pushstring(L, s);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetUid(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 0);
			string s = LoginWrap.GetUid();
			LuaDLL.lua_pushstring(L, s);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetUserName(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 0);
			string s = LoginWrap.GetUserName();
			LuaDLL.lua_pushstring(L, s);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetNickName(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 0);
			string s = LoginWrap.GetNickName();
			LuaDLL.lua_pushstring(L, s);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetLoid(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 0);
			string s = LoginWrap.GetLoid();
			LuaDLL.lua_pushstring(L, s);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClientVersion(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 0);
			// Same shape as the other string getters: no arguments, one string result.
			string s = LoginWrap.GetClientVersion();
			LuaDLL.lua_pushstring(L, s);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetDeviceID(IntPtr L)
	{
		int result;
		try
		{
			// SetDeviceID is the only setter that returns a value to Lua. It pushes the string
			// LoginWrap.SetDeviceID returns and reports 1, while the other setters report 0.
			ToLua.CheckArgsCount(L, 1);
			// Argument 1 must be a string; CheckString rejects other types, and the catch below
			// turns that into a Lua error.
			string deviceid = ToLua.CheckString(L, 1);
			string s = LoginWrap.SetDeviceID(deviceid);
			LuaDLL.lua_pushstring(L, s);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetToken(IntPtr L)
	{
		int result;
		try
		{
			// Exactly one string argument. SetUid, SetUserName, SetNickName and SetLoid use the
			// same check-then-forward steps.
			ToLua.CheckArgsCount(L, 1);
			string token = ToLua.CheckString(L, 1);
			LoginWrap.SetToken(token);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetUid(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			string uid = ToLua.CheckString(L, 1);
			LoginWrap.SetUid(uid);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetUserName(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			string username = ToLua.CheckString(L, 1);
			LoginWrap.SetUserName(username);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetNickName(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			string nickname = ToLua.CheckString(L, 1);
			LoginWrap.SetNickName(nickname);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetLoid(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			string loid = ToLua.CheckString(L, 1);
			LoginWrap.SetLoid(loid);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetBindLogout(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 0);
			// The result reaches Lua as a boolean, so Lua sees true or false, never nil.
			bool b = LoginWrap.GetBindLogout();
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
	private static int get__loginInit(IntPtr L)
	{
		int result;
		try
		{
			// No argument count is checked; the getter only pushes the static field's current
			// value.
			LuaDLL.lua_pushboolean(L, LoginWrap._loginInit);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set__loginInit(IntPtr L)
	{
		int result;
		try
		{
			// The assigned value is read from index 2, the slot after the indexed table. A
			// non-boolean is rejected rather than coerced to true or false.
			bool b = LuaDLL.luaL_checkboolean(L, 2);
			LoginWrap._loginInit = b;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_loginSuccess_callback(IntPtr L)
	{
		// A new token is made on every read and carries only the event's name, so reading the
		// field gives Lua no access to the current handlers.
		ToLua.Push(L, new EventObject("LoginWrap.loginSuccess_callback"));
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_loginFail_callback(IntPtr L)
	{
		ToLua.Push(L, new EventObject("LoginWrap.loginFail_callback"));
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_logoutSuccess_callback(IntPtr L)
	{
		ToLua.Push(L, new EventObject("LoginWrap.logoutSuccess_callback"));
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_logoutFail_callback(IntPtr L)
	{
		ToLua.Push(L, new EventObject("LoginWrap.logoutFail_callback"));
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_bindSuccess_callback(IntPtr L)
	{
		ToLua.Push(L, new EventObject("LoginWrap.bindSuccess_callback"));
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_bindFail_callback(IntPtr L)
	{
		ToLua.Push(L, new EventObject("LoginWrap.bindFail_callback"));
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_loginSuccess_callback(IntPtr L)
	{
		int result;
		try
		{
			EventObject eventObject = null;
			// Any value that is not userdata, such as a plain function or nil, is refused with the
			// message below and leaves the event unchanged.
			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				// Userdata of another type fails this cast; the InvalidCastException is caught and
				// becomes a Lua error.
				eventObject = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "The event 'LoginWrap.loginSuccess_callback' can only appear on the left hand side of += or -= when used outside of the type 'LoginWrap'");
				return result;
			}
			// The token's op records which operator built it. Add wraps the token's func in a new
			// delegate with no self table and appends it to the event.
			if (eventObject.op == EventOp.Add)
			{
				LoginWrap.LoginResultSuccess ev = (LoginWrap.LoginResultSuccess)DelegateFactory.CreateDelegate(typeof(LoginWrap.LoginResultSuccess), eventObject.func);
				LoginWrap.loginSuccess_callback += ev;
			}
			else if (eventObject.op == EventOp.Sub)
			{
				// The current static event value is read by reflection so its invocation list can
				// be scanned for the handler Lua added.
				LoginWrap.LoginResultSuccess ev = (LoginWrap.LoginResultSuccess)LuaMisc.GetEventHandler(null, typeof(LoginWrap), "loginSuccess_callback");
				// With no handlers the list is empty, the loop is skipped, and only the token's
				// func is released.
				Delegate[] invocationList = ev == null ? new System.Delegate[0] : ev.GetInvocationList();
				LuaState luaState = LuaState.Get(L);
				for (int i = 0; i < invocationList.Length; i++)
				{
					ev = (LoginWrap.LoginResultSuccess)invocationList[i];
					LuaDelegate luaDelegate = ev.Target as LuaDelegate;
					// Only delegates built from Lua have a LuaDelegate target, so handlers added
					// from C# never match here.
					if (luaDelegate != null && luaDelegate.func == eventObject.func)
					{
						// Only the first match in invocation order is removed before the break.
						// With f added, then g, then f again, one -= f removes the first f and
						// leaves g and the second f.
						LoginWrap.loginSuccess_callback -= ev;
						// The LuaFunction held by the removed delegate is released through
						// DelayDispose rather than at once.
						luaState.DelayDispose(luaDelegate.func);
						break;
					}
				}
				// The func carried by the -= token is released whether or not a match was found.
				eventObject.func.Dispose();
			}
			// An op that is neither Add nor Sub changes nothing and still returns 0.
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_loginFail_callback(IntPtr L)
	{
		int result;
		try
		{
			EventObject eventObject = null;
			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				eventObject = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "The event 'LoginWrap.loginFail_callback' can only appear on the left hand side of += or -= when used outside of the type 'LoginWrap'");
				return result;
			}
			if (eventObject.op == EventOp.Add)
			{
				// The delegate type here is LoginResultFail, so the emitted method takes that
				// signature's parameters.
				LoginWrap.LoginResultFail ev = (LoginWrap.LoginResultFail)DelegateFactory.CreateDelegate(typeof(LoginWrap.LoginResultFail), eventObject.func);
				LoginWrap.loginFail_callback += ev;
			}
			else if (eventObject.op == EventOp.Sub)
			{
				LoginWrap.LoginResultFail ev = (LoginWrap.LoginResultFail)LuaMisc.GetEventHandler(null, typeof(LoginWrap), "loginFail_callback");
				Delegate[] invocationList = ev == null ? new System.Delegate[0] : ev.GetInvocationList();
				LuaState luaState = LuaState.Get(L);
				for (int i = 0; i < invocationList.Length; i++)
				{
					ev = (LoginWrap.LoginResultFail)invocationList[i];
					LuaDelegate luaDelegate = ev.Target as LuaDelegate;
					// Matching compares LuaFunction values, so -= needs the same function that was
					// given to +=. A newly written anonymous function is a different value and
					// matches nothing.
					if (luaDelegate != null && luaDelegate.func == eventObject.func)
					{
						LoginWrap.loginFail_callback -= ev;
						luaState.DelayDispose(luaDelegate.func);
						break;
					}
				}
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

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_logoutSuccess_callback(IntPtr L)
	{
		int result;
		try
		{
			EventObject eventObject = null;
			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				eventObject = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				// A plain assignment from Lua, such as setting the field to a function, ends up in
				// this branch and is refused.
				result = LuaDLL.luaL_throw(L, "The event 'LoginWrap.logoutSuccess_callback' can only appear on the left hand side of += or -= when used outside of the type 'LoginWrap'");
				return result;
			}
			if (eventObject.op == EventOp.Add)
			{
				LoginWrap.LogOutResultSuccess ev = (LoginWrap.LogOutResultSuccess)DelegateFactory.CreateDelegate(typeof(LoginWrap.LogOutResultSuccess), eventObject.func);
				LoginWrap.logoutSuccess_callback += ev;
			}
			else if (eventObject.op == EventOp.Sub)
			{
				LoginWrap.LogOutResultSuccess ev = (LoginWrap.LogOutResultSuccess)LuaMisc.GetEventHandler(null, typeof(LoginWrap), "logoutSuccess_callback");
				Delegate[] invocationList = ev == null ? new System.Delegate[0] : ev.GetInvocationList();
				LuaState luaState = LuaState.Get(L);
				for (int i = 0; i < invocationList.Length; i++)
				{
					ev = (LoginWrap.LogOutResultSuccess)invocationList[i];
					LuaDelegate luaDelegate = ev.Target as LuaDelegate;
					if (luaDelegate != null && luaDelegate.func == eventObject.func)
					{
						LoginWrap.logoutSuccess_callback -= ev;
						luaState.DelayDispose(luaDelegate.func);
						break;
					}
				}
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

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_logoutFail_callback(IntPtr L)
	{
		int result;
		try
		{
			EventObject eventObject = null;
			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				eventObject = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "The event 'LoginWrap.logoutFail_callback' can only appear on the left hand side of += or -= when used outside of the type 'LoginWrap'");
				return result;
			}
			if (eventObject.op == EventOp.Add)
			{
				LoginWrap.LogOutResultFail ev = (LoginWrap.LogOutResultFail)DelegateFactory.CreateDelegate(typeof(LoginWrap.LogOutResultFail), eventObject.func);
				LoginWrap.logoutFail_callback += ev;
			}
			else if (eventObject.op == EventOp.Sub)
			{
				LoginWrap.LogOutResultFail ev = (LoginWrap.LogOutResultFail)LuaMisc.GetEventHandler(null, typeof(LoginWrap), "logoutFail_callback");
				// The event value is fetched again on every -=, so handlers added from C# since
				// the last call are included in the scan.
				Delegate[] invocationList = ev == null ? new System.Delegate[0] : ev.GetInvocationList();
				LuaState luaState = LuaState.Get(L);
				for (int i = 0; i < invocationList.Length; i++)
				{
					ev = (LoginWrap.LogOutResultFail)invocationList[i];
					LuaDelegate luaDelegate = ev.Target as LuaDelegate;
					if (luaDelegate != null && luaDelegate.func == eventObject.func)
					{
						LoginWrap.logoutFail_callback -= ev;
						luaState.DelayDispose(luaDelegate.func);
						break;
					}
				}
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

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_bindSuccess_callback(IntPtr L)
	{
		int result;
		try
		{
			EventObject eventObject = null;
			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				eventObject = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "The event 'LoginWrap.bindSuccess_callback' can only appear on the left hand side of += or -= when used outside of the type 'LoginWrap'");
				return result;
			}
			if (eventObject.op == EventOp.Add)
			{
				LoginWrap.BindResultSuccess ev = (LoginWrap.BindResultSuccess)DelegateFactory.CreateDelegate(typeof(LoginWrap.BindResultSuccess), eventObject.func);
				LoginWrap.bindSuccess_callback += ev;
			}
			else if (eventObject.op == EventOp.Sub)
			{
				// Same removal steps as the other event setters, scanning the BindResultSuccess
				// handlers.
				LoginWrap.BindResultSuccess ev = (LoginWrap.BindResultSuccess)LuaMisc.GetEventHandler(null, typeof(LoginWrap), "bindSuccess_callback");
				Delegate[] invocationList = ev == null ? new System.Delegate[0] : ev.GetInvocationList();
				LuaState luaState = LuaState.Get(L);
				for (int i = 0; i < invocationList.Length; i++)
				{
					ev = (LoginWrap.BindResultSuccess)invocationList[i];
					LuaDelegate luaDelegate = ev.Target as LuaDelegate;
					if (luaDelegate != null && luaDelegate.func == eventObject.func)
					{
						LoginWrap.bindSuccess_callback -= ev;
						luaState.DelayDispose(luaDelegate.func);
						break;
					}
				}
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

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_bindFail_callback(IntPtr L)
	{
		int result;
		try
		{
			EventObject eventObject = null;
			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				eventObject = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "The event 'LoginWrap.bindFail_callback' can only appear on the left hand side of += or -= when used outside of the type 'LoginWrap'");
				return result;
			}
			if (eventObject.op == EventOp.Add)
			{
				LoginWrap.BindResultFail ev = (LoginWrap.BindResultFail)DelegateFactory.CreateDelegate(typeof(LoginWrap.BindResultFail), eventObject.func);
				LoginWrap.bindFail_callback += ev;
			}
			else if (eventObject.op == EventOp.Sub)
			{
				// This is the last of the six event setters and follows the same steps, applied to
				// bindFail_callback.
				LoginWrap.BindResultFail ev = (LoginWrap.BindResultFail)LuaMisc.GetEventHandler(null, typeof(LoginWrap), "bindFail_callback");
				Delegate[] invocationList = ev == null ? new System.Delegate[0] : ev.GetInvocationList();
				LuaState luaState = LuaState.Get(L);
				for (int i = 0; i < invocationList.Length; i++)
				{
					ev = (LoginWrap.BindResultFail)invocationList[i];
					LuaDelegate luaDelegate = ev.Target as LuaDelegate;
					if (luaDelegate != null && luaDelegate.func == eventObject.func)
					{
						LoginWrap.bindFail_callback -= ev;
						luaState.DelayDispose(luaDelegate.func);
						break;
					}
				}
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

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LoginWrap_LoginResultSuccess(IntPtr L)
	{
		int result;
		try
		{
			// The argument count picks the form. One argument makes a delegate that calls func
			// with the event's arguments only; two or more make one that passes argument 2 as self
			// first.
			int count = LuaDLL.lua_gettop(L);
			// Argument 1 must be a Lua function; anything else raises a Lua error through the
			// catch.
			LuaFunction func = ToLua.CheckLuaFunction(L, 1);
			if (count == 1)
			{
				Delegate arg = DelegateFactory.CreateDelegate(typeof(LoginWrap.LoginResultSuccess), func);
				// The delegate is pushed back as a single value.
				ToLua.Push(L, arg);
			}
			else
			{
				// With a self table, a call with argument (a) reaches Lua as func(self, a).
				// Arguments after the second are ignored.
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate arg2 = DelegateFactory.CreateDelegate(typeof(LoginWrap.LoginResultSuccess), func, self);
				ToLua.Push(L, arg2);
			}
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LoginWrap_LoginResultFail(IntPtr L)
	{
		int result;
		try
		{
			int count = LuaDLL.lua_gettop(L);
			LuaFunction func = ToLua.CheckLuaFunction(L, 1);
			if (count == 1)
			{
				Delegate arg = DelegateFactory.CreateDelegate(typeof(LoginWrap.LoginResultFail), func);
				ToLua.Push(L, arg);
			}
			else
			{
				// Same two-form choice as LoginResultSuccess, building a LoginResultFail delegate.
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate arg2 = DelegateFactory.CreateDelegate(typeof(LoginWrap.LoginResultFail), func, self);
				ToLua.Push(L, arg2);
			}
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LoginWrap_LogOutResultSuccess(IntPtr L)
	{
		int result;
		try
		{
			int count = LuaDLL.lua_gettop(L);
			LuaFunction func = ToLua.CheckLuaFunction(L, 1);
			if (count == 1)
			{
				Delegate arg = DelegateFactory.CreateDelegate(typeof(LoginWrap.LogOutResultSuccess), func);
				ToLua.Push(L, arg);
			}
			else
			{
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate arg2 = DelegateFactory.CreateDelegate(typeof(LoginWrap.LogOutResultSuccess), func, self);
				ToLua.Push(L, arg2);
			}
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LoginWrap_LogOutResultFail(IntPtr L)
	{
		int result;
		try
		{
			int count = LuaDLL.lua_gettop(L);
			LuaFunction func = ToLua.CheckLuaFunction(L, 1);
			if (count == 1)
			{
				Delegate arg = DelegateFactory.CreateDelegate(typeof(LoginWrap.LogOutResultFail), func);
				ToLua.Push(L, arg);
			}
			else
			{
				// A second argument that is not a table raises a Lua error instead of being
				// ignored.
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate arg2 = DelegateFactory.CreateDelegate(typeof(LoginWrap.LogOutResultFail), func, self);
				ToLua.Push(L, arg2);
			}
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LoginWrap_BindResultSuccess(IntPtr L)
	{
		int result;
		try
		{
			int count = LuaDLL.lua_gettop(L);
			LuaFunction func = ToLua.CheckLuaFunction(L, 1);
			if (count == 1)
			{
				Delegate arg = DelegateFactory.CreateDelegate(typeof(LoginWrap.BindResultSuccess), func);
				ToLua.Push(L, arg);
			}
			else
			{
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate arg2 = DelegateFactory.CreateDelegate(typeof(LoginWrap.BindResultSuccess), func, self);
				ToLua.Push(L, arg2);
			}
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LoginWrap_BindResultFail(IntPtr L)
	{
		int result;
		try
		{
			int count = LuaDLL.lua_gettop(L);
			LuaFunction func = ToLua.CheckLuaFunction(L, 1);
			if (count == 1)
			{
				Delegate arg = DelegateFactory.CreateDelegate(typeof(LoginWrap.BindResultFail), func);
				ToLua.Push(L, arg);
			}
			else
			{
				// As in the other typed constructors, argument 2 must be a table once more than
				// one argument is given.
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate arg2 = DelegateFactory.CreateDelegate(typeof(LoginWrap.BindResultFail), func, self);
				ToLua.Push(L, arg2);
			}
			// Either form pushes exactly one delegate, so the result count is 1.
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
}
