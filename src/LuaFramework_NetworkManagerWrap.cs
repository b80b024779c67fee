/*
 * Exposes the NetworkManager class to Lua through the ToLua binding layer. Register maps each of
 * the manager's bound methods, constants, properties and events to a Lua name. Each private static
 * function is a Lua C function: it reads its arguments from the Lua stack, calls into the manager,
 * and pushes any result back. Methods and properties find the manager at stack index 1, as a colon
 * call puts it there. Event properties work in pairs: the getter hands out an EventObject
 * placeholder and the setter reads one back to add or remove a Lua-backed handler, while the
 * delegate constructors at the end let Lua build callbacks that request and sendRequest accept.
 */
using LuaFramework;
/// <summary>
/// Holds only static functions and no fields, so nothing carries over between calls; each function
/// works solely from the Lua stack pointer it is handed and returns how many values it left on that
/// stack for Lua.
/// </summary>
public class LuaFramework_NetworkManagerWrap
{
	/// <summary>
	/// Every registration lands in the class table opened by BeginClass, so EndClass must come
	/// after all of them. Naming Manager as the base type lets Lua lookups that miss here continue
	/// into the base class binding.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(LuaFramework.NetworkManager), typeof(Manager));
		L.RegFunction("connect", new LuaInterface.LuaCSFunction(LuaFramework_NetworkManagerWrap.connect));
		L.RegFunction("close", new LuaInterface.LuaCSFunction(LuaFramework_NetworkManagerWrap.close));
		L.RegFunction("isConnected", new LuaInterface.LuaCSFunction(LuaFramework_NetworkManagerWrap.isConnected));
		L.RegFunction("request", new LuaInterface.LuaCSFunction(LuaFramework_NetworkManagerWrap.request));
		L.RegFunction("sendRequest", new LuaInterface.LuaCSFunction(LuaFramework_NetworkManagerWrap.sendRequest));
		L.RegFunction("getNoFinishedRequestCount", new LuaInterface.LuaCSFunction(LuaFramework_NetworkManagerWrap.getNoFinishedRequestCount));
		L.RegFunction("getRequestAvgRTT", new LuaInterface.LuaCSFunction(LuaFramework_NetworkManagerWrap.getRequestAvgRTT));
		L.RegFunction("getFinishedRequestTotalCount", new LuaInterface.LuaCSFunction(LuaFramework_NetworkManagerWrap.getFinishedRequestTotalCount));
		L.RegFunction("getReceivedNotificationCount", new LuaInterface.LuaCSFunction(LuaFramework_NetworkManagerWrap.getReceivedNotificationCount));
		// Lua consults __eq when comparing two userdata with ==, so mgr1 == mgr2 in Lua runs
		// op_Equality below instead of comparing raw userdata identity.
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(LuaFramework_NetworkManagerWrap.op_Equality));
		// tostring on a manager goes through the shared ToLua helper rather than through a
		// function defined in this class.
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		// Lua numbers are doubles, so the constants are registered as doubles. kUnknownMessageID
		// and kNoErrorID both hold 0 and therefore compare equal in Lua.
		L.RegConstant("kUnknownMessageID", 0.0);
		L.RegConstant("kNoErrorID", 0.0);
		L.RegConstant("kFatalErrorID", 1000.0);
		L.RegConstant("kConnectionCloseErrorID", 4294967295.0);
		// serverUri, connection, requests and notifications are registered with a null setter, so
		// Lua can read these four but is given no way to assign them.
		L.RegVar("serverUri", new LuaInterface.LuaCSFunction(LuaFramework_NetworkManagerWrap.get_serverUri), null);
		L.RegVar("connection", new LuaInterface.LuaCSFunction(LuaFramework_NetworkManagerWrap.get_connection), null);
		L.RegVar("requests", new LuaInterface.LuaCSFunction(LuaFramework_NetworkManagerWrap.get_requests), null);
		L.RegVar("notifications", new LuaInterface.LuaCSFunction(LuaFramework_NetworkManagerWrap.get_notifications), null);
		// The configuration properties each pair a getter with a setter; the setters convert the
		// Lua value to the property's .NET type, and the retry count is truncated to an int on the
		// way in.
		L.RegVar("connectTimeout", new LuaInterface.LuaCSFunction(LuaFramework_NetworkManagerWrap.get_connectTimeout), new LuaInterface.LuaCSFunction(LuaFramework_NetworkManagerWrap.set_connectTimeout));
		L.RegVar("requestTimeout", new LuaInterface.LuaCSFunction(LuaFramework_NetworkManagerWrap.get_requestTimeout), new LuaInterface.LuaCSFunction(LuaFramework_NetworkManagerWrap.set_requestTimeout));
		L.RegVar("heartBeatFrequency", new LuaInterface.LuaCSFunction(LuaFramework_NetworkManagerWrap.get_heartBeatFrequency), new LuaInterface.LuaCSFunction(LuaFramework_NetworkManagerWrap.set_heartBeatFrequency));
		L.RegVar("heartBeatTimeout", new LuaInterface.LuaCSFunction(LuaFramework_NetworkManagerWrap.get_heartBeatTimeout), new LuaInterface.LuaCSFunction(LuaFramework_NetworkManagerWrap.set_heartBeatTimeout));
		L.RegVar("heartBeatStart", new LuaInterface.LuaCSFunction(LuaFramework_NetworkManagerWrap.get_heartBeatStart), new LuaInterface.LuaCSFunction(LuaFramework_NetworkManagerWrap.set_heartBeatStart));
		L.RegVar("autoReconnect", new LuaInterface.LuaCSFunction(LuaFramework_NetworkManagerWrap.get_autoReconnect), new LuaInterface.LuaCSFunction(LuaFramework_NetworkManagerWrap.set_autoReconnect));
		L.RegVar("autoReconnectFrequency", new LuaInterface.LuaCSFunction(LuaFramework_NetworkManagerWrap.get_autoReconnectFrequency), new LuaInterface.LuaCSFunction(LuaFramework_NetworkManagerWrap.set_autoReconnectFrequency));
		L.RegVar("autoReconnectRetryCount", new LuaInterface.LuaCSFunction(LuaFramework_NetworkManagerWrap.get_autoReconnectRetryCount), new LuaInterface.LuaCSFunction(LuaFramework_NetworkManagerWrap.set_autoReconnectRetryCount));
		// The callbacks are registered as event getter/setter pairs rather than plain values:
		// reading yields a placeholder and writing expects an add or remove request, so Lua cannot
		// replace a whole handler list in one assignment.
		L.RegVar("notificationCallback", new LuaInterface.LuaCSFunction(LuaFramework_NetworkManagerWrap.get_notificationCallback), new LuaInterface.LuaCSFunction(LuaFramework_NetworkManagerWrap.set_notificationCallback));
		L.RegVar("connectionOpenCallback", new LuaInterface.LuaCSFunction(LuaFramework_NetworkManagerWrap.get_connectionOpenCallback), new LuaInterface.LuaCSFunction(LuaFramework_NetworkManagerWrap.set_connectionOpenCallback));
		L.RegVar("connectionCloseCallback", new LuaInterface.LuaCSFunction(LuaFramework_NetworkManagerWrap.get_connectionCloseCallback), new LuaInterface.LuaCSFunction(LuaFramework_NetworkManagerWrap.set_connectionCloseCallback));
		L.RegVar("heartBeatCallback", new LuaInterface.LuaCSFunction(LuaFramework_NetworkManagerWrap.get_heartBeatCallback), new LuaInterface.LuaCSFunction(LuaFramework_NetworkManagerWrap.set_heartBeatCallback));
		L.RegVar("reconnectCallback", new LuaInterface.LuaCSFunction(LuaFramework_NetworkManagerWrap.get_reconnectCallback), new LuaInterface.LuaCSFunction(LuaFramework_NetworkManagerWrap.set_reconnectCallback));
		L.RegVar("connectionErrorCallback", new LuaInterface.LuaCSFunction(LuaFramework_NetworkManagerWrap.get_connectionErrorCallback), new LuaInterface.LuaCSFunction(LuaFramework_NetworkManagerWrap.set_connectionErrorCallback));
		// These entries let Lua call, for example, NetworkManager.RequestCallback(fn) to build a
		// delegate object ahead of time; request and sendRequest accept such an object as their
		// fourth argument in place of a bare function.
		L.RegFunction("RequestCallback", new LuaInterface.LuaCSFunction(LuaFramework_NetworkManagerWrap.LuaFramework_NetworkManager_RequestCallback));
		L.RegFunction("ConnectionErrorCallback", new LuaInterface.LuaCSFunction(LuaFramework_NetworkManagerWrap.LuaFramework_NetworkManager_ConnectionErrorCallback));
		L.RegFunction("ReconnectCallback", new LuaInterface.LuaCSFunction(LuaFramework_NetworkManagerWrap.LuaFramework_NetworkManager_ReconnectCallback));
		L.RegFunction("HeartBeatCallback", new LuaInterface.LuaCSFunction(LuaFramework_NetworkManagerWrap.LuaFramework_NetworkManager_HeartBeatCallback));
		L.RegFunction("ConnectionCloseCallback", new LuaInterface.LuaCSFunction(LuaFramework_NetworkManagerWrap.LuaFramework_NetworkManager_ConnectionCloseCallback));
		L.RegFunction("ConnectionOpenCallback", new LuaInterface.LuaCSFunction(LuaFramework_NetworkManagerWrap.LuaFramework_NetworkManager_ConnectionOpenCallback));
		L.RegFunction("NotificationCallback", new LuaInterface.LuaCSFunction(LuaFramework_NetworkManagerWrap.LuaFramework_NetworkManager_NotificationCallback));
		L.EndClass();
	}

	/// <summary>
	/// Lua form: mgr:connect(uri), where the second value must already be a System.Uri object
	/// rather than a Lua string. The manager's boolean result is pushed as the single return value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int connect(System.IntPtr L)
	{
		int result;
		try
		{
			// The stack must hold exactly the manager and the Uri; a missing argument or an extra
			// trailing one makes CheckArgsCount fail the call.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaFramework.NetworkManager networkManager = (LuaFramework.NetworkManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.NetworkManager));
			System.Uri serverUri = (System.Uri)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Uri));
			bool b = networkManager.connect(serverUri);
			LuaInterface.LuaDLL.lua_pushboolean(L, b);
			// The return value tells Lua how many results were pushed, here the one boolean.
			result = 1;
		}
		catch (System.Exception e)
		{
			// The .NET exception is converted into a Lua error so that it is not thrown back
			// across the native call boundary; the same catch pattern closes most functions below.
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Lua form: mgr:close(). It pushes nothing and returns 0, so a Lua expression such as local r
	/// = mgr:close() leaves r nil.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int close(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaFramework.NetworkManager networkManager = (LuaFramework.NetworkManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.NetworkManager));
			networkManager.close();
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Lua form: mgr:isConnected(), taking only the manager and pushing the manager's boolean
	/// answer as one result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int isConnected(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaFramework.NetworkManager networkManager = (LuaFramework.NetworkManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.NetworkManager));
			bool b = networkManager.isConnected();
			LuaInterface.LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Lua form: mgr:request(endPoint, text, callback), with exactly four stack values counting the
	/// manager. The callback slot takes either a raw Lua function, wrapped here, or a delegate
	/// already built by the RequestCallback constructor. The Request the manager returns is pushed
	/// back so that Lua can keep it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int request(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			LuaFramework.NetworkManager networkManager = (LuaFramework.NetworkManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.NetworkManager));
			string endPoint = LuaInterface.ToLua.CheckString(L, 2);
			string reqStr = LuaInterface.ToLua.CheckString(L, 3);
			LuaFramework.NetworkManager.RequestCallback requestCallback = null;
			// The branch decides how the callback is obtained: a Lua function goes through the
			// delegate factory, while any other value has to already be a RequestCallback
			// delegate, or CheckObject rejects it.
			LuaInterface.LuaTypes luaTypes = LuaInterface.LuaDLL.lua_type(L, 4);
			if (luaTypes != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				requestCallback = (LuaFramework.NetworkManager.RequestCallback)LuaInterface.ToLua.CheckObject(L, 4, typeof(LuaFramework.NetworkManager.RequestCallback));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 4);
				// The factory wraps the LuaFunction in a delegate of the callback type so the
				// manager can invoke it like any .NET callback. The as-cast yields null instead of
				// throwing if the factory returns some other delegate type.
				requestCallback = DelegateFactory.CreateDelegate(typeof(LuaFramework.NetworkManager.RequestCallback), func) as LuaFramework.NetworkManager.RequestCallback;
			}
			LuaFramework.NetworkManager.Request o = networkManager.request(endPoint, reqStr, requestCallback);
			// PushObject hands Lua the Request as an object; a null Request from the manager
			// reaches Lua as nil.
			LuaInterface.ToLua.PushObject(L, o);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Binary counterpart of request: argument 3 is read as a byte buffer instead of a string, and
	/// a numeric fifth argument is forwarded to the manager along with the endpoint and callback.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int sendRequest(System.IntPtr L)
	{
		int result;
		try
		{
			// All five values are required. The queue index cannot be omitted.
			LuaInterface.ToLua.CheckArgsCount(L, 5);
			LuaFramework.NetworkManager networkManager = (LuaFramework.NetworkManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.NetworkManager));
			string endPoint = LuaInterface.ToLua.CheckString(L, 2);
			// CheckByteBuffer reads the third stack value as bytes, so payloads that are not valid
			// text can be passed from Lua, for example a string holding serialized binary data.
			byte[] reqBuffer = LuaInterface.ToLua.CheckByteBuffer(L, 3);
			LuaFramework.NetworkManager.RequestCallback requestCallback = null;
			// Callback handling matches request: a Lua function is wrapped by the delegate
			// factory, and any other value must already be a RequestCallback delegate.
			LuaInterface.LuaTypes luaTypes = LuaInterface.LuaDLL.lua_type(L, 4);
			if (luaTypes != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				requestCallback = (LuaFramework.NetworkManager.RequestCallback)LuaInterface.ToLua.CheckObject(L, 4, typeof(LuaFramework.NetworkManager.RequestCallback));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 4);
				requestCallback = DelegateFactory.CreateDelegate(typeof(LuaFramework.NetworkManager.RequestCallback), func) as LuaFramework.NetworkManager.RequestCallback;
			}
			// The Lua number is truncated toward zero, so 2.9 becomes 2. Unlike request, this call
			// takes the place in the queue from the caller (-1 appends).
			int requestIndex = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 5);
			// The index is passed to the manager unvalidated; whether a negative or out-of-range
			// value is accepted is decided entirely by the manager.
			LuaFramework.NetworkManager.Request o = networkManager.sendRequest(endPoint, reqBuffer, requestCallback, requestIndex);
			LuaInterface.ToLua.PushObject(L, o);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Lua form: mgr:getNoFinishedRequestCount(). The int from the manager is pushed with
	/// lua_pushinteger, so Lua receives a whole number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int getNoFinishedRequestCount(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaFramework.NetworkManager networkManager = (LuaFramework.NetworkManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.NetworkManager));
			int i = networkManager.getNoFinishedRequestCount();
			LuaInterface.LuaDLL.lua_pushinteger(L, i);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int getRequestAvgRTT(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaFramework.NetworkManager networkManager = (LuaFramework.NetworkManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.NetworkManager));
			// The manager returns a float, which is widened to a Lua double on push. For example
			// 0.1f arrives in Lua as about 0.100000001490116, not as exactly 0.1.
			float rtt = networkManager.getRequestAvgRTT();
			LuaInterface.LuaDLL.lua_pushnumber(L, rtt);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Same single-argument shape as getNoFinishedRequestCount, but it pushes the manager's total
	/// of finished requests instead of its count of unfinished ones.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int getFinishedRequestTotalCount(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaFramework.NetworkManager networkManager = (LuaFramework.NetworkManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.NetworkManager));
			int i = networkManager.getFinishedRequestTotalCount();
			LuaInterface.LuaDLL.lua_pushinteger(L, i);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Reports the manager's received-notification count as a Lua integer; as with the other
	/// counters, passing anything besides the manager makes CheckArgsCount fail the call.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int getReceivedNotificationCount(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaFramework.NetworkManager networkManager = (LuaFramework.NetworkManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.NetworkManager));
			int i = networkManager.getReceivedNotificationCount();
			LuaInterface.LuaDLL.lua_pushinteger(L, i);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Backs the __eq metamethod. Both operands are fetched without a type check and cast to
	/// UnityEngine.Object, so the comparison uses Unity's overloaded == rather than plain reference
	/// equality. A value that is not a UnityEngine.Object makes the cast throw, and the catch turns
	/// that into a Lua error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int op_Equality(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object object1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object object2 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			bool b = object1 == object2;
			LuaInterface.LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Property getters use ToObject instead of CheckObject, so a nil receiver becomes null instead
	/// of raising an argument error. Reading the member then throws, and because obj is still null
	/// the catch reports "attempt to index serverUri on a nil value", the wording Lua uses for
	/// indexing nil.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_serverUri(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			// A non-null value of another type fails this cast; obj is then non-null, so the catch
			// passes on the cast exception's own message instead of the nil message.
			LuaFramework.NetworkManager networkManager = (LuaFramework.NetworkManager)obj;
			System.Uri serverUri = networkManager.serverUri;
			LuaInterface.ToLua.PushObject(L, serverUri);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index serverUri on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Pushes the manager's connection object. No argument count is checked, so any stack values
	/// after the receiver are ignored.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_connection(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LuaFramework.NetworkManager networkManager = (LuaFramework.NetworkManager)obj;
			JZWebSocket connection = networkManager.connection;
			// A null connection, for instance before any connect call, reaches Lua as nil rather
			// than as an error.
			LuaInterface.ToLua.PushObject(L, connection);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index connection on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// The request list is pushed with PushObject, as other reference types are, so Lua reaches its
	/// elements through the list's own binding rather than through a Lua table.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_requests(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LuaFramework.NetworkManager networkManager = (LuaFramework.NetworkManager)obj;
			System.Collections.Generic.List<LuaFramework.NetworkManager.Request> requests = networkManager.requests;
			LuaInterface.ToLua.PushObject(L, requests);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index requests on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Mirrors get_requests for the notification list; if the receiver is nil, the message names
	/// notifications.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_notifications(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LuaFramework.NetworkManager networkManager = (LuaFramework.NetworkManager)obj;
			System.Collections.Generic.List<LuaFramework.NetworkManager.Notification> notifications = networkManager.notifications;
			LuaInterface.ToLua.PushObject(L, notifications);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index notifications on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// TimeSpan is a value type, so it goes through PushValue instead of PushObject. Changing the
	/// timeout takes a whole new TimeSpan assigned through set_connectTimeout.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_connectTimeout(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LuaFramework.NetworkManager networkManager = (LuaFramework.NetworkManager)obj;
			System.TimeSpan connectTimeout = networkManager.connectTimeout;
			LuaInterface.ToLua.PushValue(L, connectTimeout);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index connectTimeout on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Same shape as get_connectTimeout, but it reads requestTimeout; the nil-receiver message in
	/// the catch names requestTimeout accordingly.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_requestTimeout(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LuaFramework.NetworkManager networkManager = (LuaFramework.NetworkManager)obj;
			System.TimeSpan requestTimeout = networkManager.requestTimeout;
			LuaInterface.ToLua.PushValue(L, requestTimeout);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index requestTimeout on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// The float is widened to a double on push; values such as 0.5 that are exact in binary arrive
	/// unchanged, while 0.1 arrives as about 0.100000001490116.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_heartBeatFrequency(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LuaFramework.NetworkManager networkManager = (LuaFramework.NetworkManager)obj;
			float heartBeatFrequency = networkManager.heartBeatFrequency;
			LuaInterface.LuaDLL.lua_pushnumber(L, heartBeatFrequency);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index heartBeatFrequency on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Pushes heartBeatTimeout the same way as heartBeatFrequency, as a float widened to a Lua
	/// number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_heartBeatTimeout(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LuaFramework.NetworkManager networkManager = (LuaFramework.NetworkManager)obj;
			float heartBeatTimeout = networkManager.heartBeatTimeout;
			LuaInterface.LuaDLL.lua_pushnumber(L, heartBeatTimeout);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index heartBeatTimeout on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Pushed as a real Lua boolean, so Lua code can test it directly in an if without comparing to
	/// a number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_heartBeatStart(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LuaFramework.NetworkManager networkManager = (LuaFramework.NetworkManager)obj;
			bool heartBeatStart = networkManager.heartBeatStart;
			LuaInterface.LuaDLL.lua_pushboolean(L, heartBeatStart);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index heartBeatStart on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Reads autoReconnect and pushes it as a Lua boolean; the nil-receiver case reports the
	/// property by name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_autoReconnect(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LuaFramework.NetworkManager networkManager = (LuaFramework.NetworkManager)obj;
			bool autoReconnect = networkManager.autoReconnect;
			LuaInterface.LuaDLL.lua_pushboolean(L, autoReconnect);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index autoReconnect on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Pushes autoReconnectFrequency as a Lua number, widened from the manager's float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_autoReconnectFrequency(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LuaFramework.NetworkManager networkManager = (LuaFramework.NetworkManager)obj;
			float autoReconnectFrequency = networkManager.autoReconnectFrequency;
			LuaInterface.LuaDLL.lua_pushnumber(L, autoReconnectFrequency);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index autoReconnectFrequency on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// The int is pushed with lua_pushinteger, so a retry count of 5 reads back as 5 in Lua with no
	/// fractional part.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_autoReconnectRetryCount(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LuaFramework.NetworkManager networkManager = (LuaFramework.NetworkManager)obj;
			int autoReconnectRetryCount = networkManager.autoReconnectRetryCount;
			LuaInterface.LuaDLL.lua_pushinteger(L, autoReconnectRetryCount);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index autoReconnectRetryCount on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Has no try block and no receiver check, since the manager at index 1 is never read. It
	/// pushes a new EventObject carrying only the event's full name, never the delegate itself, so
	/// Lua cannot read or invoke the current handlers through this property.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_notificationCallback(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, new LuaInterface.EventObject("LuaFramework.NetworkManager.notificationCallback"));
		return 1;
	}

	/// <summary>
	/// Same placeholder approach; the name string carried by the EventObject is the
	/// connectionOpenCallback event's full name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_connectionOpenCallback(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, new LuaInterface.EventObject("LuaFramework.NetworkManager.connectionOpenCallback"));
		return 1;
	}

	/// <summary>
	/// Returns the placeholder for connectionCloseCallback; reading the property has no effect on
	/// the manager.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_connectionCloseCallback(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, new LuaInterface.EventObject("LuaFramework.NetworkManager.connectionCloseCallback"));
		return 1;
	}

	/// <summary>
	/// Placeholder getter for heartBeatCallback, pushing exactly one value just like the other
	/// event getters.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_heartBeatCallback(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, new LuaInterface.EventObject("LuaFramework.NetworkManager.heartBeatCallback"));
		return 1;
	}

	/// <summary>
	/// Placeholder getter for reconnectCallback; the actual subscription work happens only in
	/// set_reconnectCallback.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_reconnectCallback(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, new LuaInterface.EventObject("LuaFramework.NetworkManager.reconnectCallback"));
		return 1;
	}

	/// <summary>
	/// Placeholder getter for connectionErrorCallback, paired with set_connectionErrorCallback
	/// below.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_connectionErrorCallback(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, new LuaInterface.EventObject("LuaFramework.NetworkManager.connectionErrorCallback"));
		return 1;
	}

	/// <summary>
	/// Setters take the manager at index 1 and the new value at index 2, and return 0 because
	/// assignment yields nothing to Lua. CheckObject demands a TimeSpan object, so a plain Lua
	/// number is not accepted here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_connectTimeout(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LuaFramework.NetworkManager networkManager = (LuaFramework.NetworkManager)obj;
			System.TimeSpan connectTimeout = (System.TimeSpan)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.TimeSpan));
			networkManager.connectTimeout = connectTimeout;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index connectTimeout on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Same contract as set_connectTimeout: the second value must be a TimeSpan object, and a nil
	/// receiver is reported as an attempt to index requestTimeout.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_requestTimeout(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LuaFramework.NetworkManager networkManager = (LuaFramework.NetworkManager)obj;
			System.TimeSpan requestTimeout = (System.TimeSpan)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.TimeSpan));
			networkManager.requestTimeout = requestTimeout;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index requestTimeout on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_heartBeatFrequency(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LuaFramework.NetworkManager networkManager = (LuaFramework.NetworkManager)obj;
			// luaL_checknumber raises a Lua error for a non-number. The double is then narrowed to
			// float, so 0.1 is stored as about 0.100000001490116.
			float heartBeatFrequency = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			networkManager.heartBeatFrequency = heartBeatFrequency;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index heartBeatFrequency on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_heartBeatTimeout(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LuaFramework.NetworkManager networkManager = (LuaFramework.NetworkManager)obj;
			// Narrowed to float as in set_heartBeatFrequency; a very large double such as 1e300 is
			// out of float range and becomes infinity in the cast.
			float heartBeatTimeout = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			networkManager.heartBeatTimeout = heartBeatTimeout;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index heartBeatTimeout on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_heartBeatStart(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LuaFramework.NetworkManager networkManager = (LuaFramework.NetworkManager)obj;
			// luaL_checkboolean requires a real boolean, so nil or 1 is rejected rather than read
			// as false or true by Lua truthiness.
			bool heartBeatStart = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			networkManager.heartBeatStart = heartBeatStart;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index heartBeatStart on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_autoReconnect(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LuaFramework.NetworkManager networkManager = (LuaFramework.NetworkManager)obj;
			// A true boolean is required here as well; passing a string such as "true" fails the
			// check.
			bool autoReconnect = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			networkManager.autoReconnect = autoReconnect;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index autoReconnect on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_autoReconnectFrequency(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LuaFramework.NetworkManager networkManager = (LuaFramework.NetworkManager)obj;
			// Narrowed from the Lua double to the float property, with the same rounding as the
			// other float setters.
			float autoReconnectFrequency = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			networkManager.autoReconnectFrequency = autoReconnectFrequency;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index autoReconnectFrequency on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_autoReconnectRetryCount(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LuaFramework.NetworkManager networkManager = (LuaFramework.NetworkManager)obj;
			// The cast truncates toward zero after luaL_checknumber, so 3.7 stores 3 and -2.5
			// stores -2.
			int autoReconnectRetryCount = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			networkManager.autoReconnectRetryCount = autoReconnectRetryCount;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index autoReconnectRetryCount on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Applies a Lua += or -= on notificationCallback. Add wraps the EventObject's function in a
	/// new delegate and subscribes it. Sub walks the current handlers and removes the first one
	/// whose Lua function matches. Any other use of the setter is refused.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_notificationCallback(System.IntPtr L)
	{
		int result;
		try
		{
			// Unlike the property setters, a wrong or nil receiver here fails inside CheckObject,
			// and the catch passes null instead of a custom nil message.
			LuaFramework.NetworkManager networkManager = (LuaFramework.NetworkManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.NetworkManager));
			LuaInterface.EventObject eventObject = null;
			// A value that is not userdata means Lua assigned something directly rather than the
			// result of += or -=, which is refused with luaL_throw. The early return keeps the
			// null eventObject from being used.
			if (LuaInterface.LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				// Any userdata passes the test above, so a userdata of some other type fails this
				// cast and ends up in the catch.
				eventObject = (LuaInterface.EventObject)LuaInterface.ToLua.ToObject(L, 2);
			}
			else
			{
				result = LuaInterface.LuaDLL.luaL_throw(L, "The event 'LuaFramework.NetworkManager.notificationCallback' can only appear on the left hand side of += or -= when used outside of the type 'LuaFramework.NetworkManager'");
				return result;
			}
			if (eventObject.op == LuaInterface.EventOp.Add)
			{
				// Adding the same Lua function twice subscribes two handlers, since a multicast
				// delegate keeps one entry per +=.
				LuaFramework.NetworkManager.NotificationCallback handler = (LuaFramework.NetworkManager.NotificationCallback)DelegateFactory.CreateDelegate(typeof(LuaFramework.NetworkManager.NotificationCallback), eventObject.func);
				networkManager.notificationCallback += handler;
			}
			else if (eventObject.op == LuaInterface.EventOp.Sub)
			{
				// Outside its declaring type a C# event cannot be read directly, so the current
				// multicast delegate is fetched by name through GetEventHandler.
				LuaFramework.NetworkManager.NotificationCallback notificationCallback = (LuaFramework.NetworkManager.NotificationCallback)LuaInterface.LuaMisc.GetEventHandler(networkManager, typeof(LuaFramework.NetworkManager), "notificationCallback");
				// A null handler means nothing is subscribed; the empty array makes the loop a
				// no-op, though the function is still disposed afterwards.
				System.Delegate[] invocationList = notificationCallback == null ? new System.Delegate[0] : notificationCallback.GetInvocationList();
				LuaInterface.LuaState luaState = LuaInterface.LuaState.Get(L);
				for (int i = 0; i < invocationList.Length; i++)
				{
					notificationCallback = (LuaFramework.NetworkManager.NotificationCallback)invocationList[i];
					// Handlers subscribed from C# have no LuaDelegate target and are skipped, so a
					// -= from Lua removes only handlers that wrap a Lua function.
					LuaInterface.LuaDelegate luaDelegate = notificationCallback.Target as LuaInterface.LuaDelegate;
					// Only the first match is removed. If the same function was added twice, one
					// -= leaves one copy subscribed.
					if (luaDelegate != null && luaDelegate.func == eventObject.func)
					{
						networkManager.notificationCallback -= notificationCallback;
						// The matched handler's function is not released at once but handed to the
						// Lua state's DelayDispose.
						luaState.DelayDispose(luaDelegate.func);
						break;
					}
				}
				// The EventObject's own function reference is disposed on every Sub path, whether
				// or not a matching handler was found.
				eventObject.func.Dispose();
			}
			// An op that is neither Add nor Sub falls through both branches, and the call still
			// returns 0 without changing anything.
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Same add/remove protocol as set_notificationCallback, applied to connectionOpenCallback with
	/// its own delegate type.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_connectionOpenCallback(System.IntPtr L)
	{
		int result;
		try
		{
			LuaFramework.NetworkManager networkManager = (LuaFramework.NetworkManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.NetworkManager));
			LuaInterface.EventObject eventObject = null;
			if (LuaInterface.LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				eventObject = (LuaInterface.EventObject)LuaInterface.ToLua.ToObject(L, 2);
			}
			else
			{
				result = LuaInterface.LuaDLL.luaL_throw(L, "The event 'LuaFramework.NetworkManager.connectionOpenCallback' can only appear on the left hand side of += or -= when used outside of the type 'LuaFramework.NetworkManager'");
				return result;
			}
			if (eventObject.op == LuaInterface.EventOp.Add)
			{
				LuaFramework.NetworkManager.ConnectionOpenCallback handler = (LuaFramework.NetworkManager.ConnectionOpenCallback)DelegateFactory.CreateDelegate(typeof(LuaFramework.NetworkManager.ConnectionOpenCallback), eventObject.func);
				networkManager.connectionOpenCallback += handler;
			}
			else if (eventObject.op == LuaInterface.EventOp.Sub)
			{
				LuaFramework.NetworkManager.ConnectionOpenCallback connectionOpenCallback = (LuaFramework.NetworkManager.ConnectionOpenCallback)LuaInterface.LuaMisc.GetEventHandler(networkManager, typeof(LuaFramework.NetworkManager), "connectionOpenCallback");
				// With no subscribers the handler is null and the empty array skips the search, so
				// a -= on an empty event only disposes the passed function.
				System.Delegate[] invocationList = connectionOpenCallback == null ? new System.Delegate[0] : connectionOpenCallback.GetInvocationList();
				LuaInterface.LuaState luaState = LuaInterface.LuaState.Get(L);
				for (int i = 0; i < invocationList.Length; i++)
				{
					connectionOpenCallback = (LuaFramework.NetworkManager.ConnectionOpenCallback)invocationList[i];
					LuaInterface.LuaDelegate luaDelegate = connectionOpenCallback.Target as LuaInterface.LuaDelegate;
					// Matching compares the wrapped Lua function with the one carried by the
					// EventObject, so removal works only with the same function value that was
					// added.
					if (luaDelegate != null && luaDelegate.func == eventObject.func)
					{
						networkManager.connectionOpenCallback -= connectionOpenCallback;
						luaState.DelayDispose(luaDelegate.func);
						break;
					}
				}
				eventObject.func.Dispose();
			}
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Add/remove handling for connectionCloseCallback, following the same steps as the other event
	/// setters.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_connectionCloseCallback(System.IntPtr L)
	{
		int result;
		try
		{
			LuaFramework.NetworkManager networkManager = (LuaFramework.NetworkManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.NetworkManager));
			LuaInterface.EventObject eventObject = null;
			if (LuaInterface.LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				eventObject = (LuaInterface.EventObject)LuaInterface.ToLua.ToObject(L, 2);
			}
			else
			{
				result = LuaInterface.LuaDLL.luaL_throw(L, "The event 'LuaFramework.NetworkManager.connectionCloseCallback' can only appear on the left hand side of += or -= when used outside of the type 'LuaFramework.NetworkManager'");
				return result;
			}
			if (eventObject.op == LuaInterface.EventOp.Add)
			{
				// The new handler is appended to the event's invocation list; handlers already
				// subscribed, from Lua or C#, stay in place.
				LuaFramework.NetworkManager.ConnectionCloseCallback handler = (LuaFramework.NetworkManager.ConnectionCloseCallback)DelegateFactory.CreateDelegate(typeof(LuaFramework.NetworkManager.ConnectionCloseCallback), eventObject.func);
				networkManager.connectionCloseCallback += handler;
			}
			else if (eventObject.op == LuaInterface.EventOp.Sub)
			{
				LuaFramework.NetworkManager.ConnectionCloseCallback connectionCloseCallback = (LuaFramework.NetworkManager.ConnectionCloseCallback)LuaInterface.LuaMisc.GetEventHandler(networkManager, typeof(LuaFramework.NetworkManager), "connectionCloseCallback");
				System.Delegate[] invocationList = connectionCloseCallback == null ? new System.Delegate[0] : connectionCloseCallback.GetInvocationList();
				LuaInterface.LuaState luaState = LuaInterface.LuaState.Get(L);
				for (int i = 0; i < invocationList.Length; i++)
				{
					connectionCloseCallback = (LuaFramework.NetworkManager.ConnectionCloseCallback)invocationList[i];
					LuaInterface.LuaDelegate luaDelegate = connectionCloseCallback.Target as LuaInterface.LuaDelegate;
					if (luaDelegate != null && luaDelegate.func == eventObject.func)
					{
						networkManager.connectionCloseCallback -= connectionCloseCallback;
						luaState.DelayDispose(luaDelegate.func);
						// The loop stops at the first match, so each -= removes at most one
						// handler.
						break;
					}
				}
				eventObject.func.Dispose();
			}
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Add/remove handling for heartBeatCallback; a direct assignment such as mgr.heartBeatCallback
	/// = fn is rejected by the userdata check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_heartBeatCallback(System.IntPtr L)
	{
		int result;
		try
		{
			LuaFramework.NetworkManager networkManager = (LuaFramework.NetworkManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.NetworkManager));
			LuaInterface.EventObject eventObject = null;
			if (LuaInterface.LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				eventObject = (LuaInterface.EventObject)LuaInterface.ToLua.ToObject(L, 2);
			}
			else
			{
				result = LuaInterface.LuaDLL.luaL_throw(L, "The event 'LuaFramework.NetworkManager.heartBeatCallback' can only appear on the left hand side of += or -= when used outside of the type 'LuaFramework.NetworkManager'");
				return result;
			}
			if (eventObject.op == LuaInterface.EventOp.Add)
			{
				LuaFramework.NetworkManager.HeartBeatCallback handler = (LuaFramework.NetworkManager.HeartBeatCallback)DelegateFactory.CreateDelegate(typeof(LuaFramework.NetworkManager.HeartBeatCallback), eventObject.func);
				networkManager.heartBeatCallback += handler;
			}
			else if (eventObject.op == LuaInterface.EventOp.Sub)
			{
				// The handler list is read fresh on each -= rather than cached, so it reflects
				// subscriptions made from C# as well as from Lua.
				LuaFramework.NetworkManager.HeartBeatCallback heartBeatCallback = (LuaFramework.NetworkManager.HeartBeatCallback)LuaInterface.LuaMisc.GetEventHandler(networkManager, typeof(LuaFramework.NetworkManager), "heartBeatCallback");
				System.Delegate[] invocationList = heartBeatCallback == null ? new System.Delegate[0] : heartBeatCallback.GetInvocationList();
				LuaInterface.LuaState luaState = LuaInterface.LuaState.Get(L);
				for (int i = 0; i < invocationList.Length; i++)
				{
					heartBeatCallback = (LuaFramework.NetworkManager.HeartBeatCallback)invocationList[i];
					LuaInterface.LuaDelegate luaDelegate = heartBeatCallback.Target as LuaInterface.LuaDelegate;
					if (luaDelegate != null && luaDelegate.func == eventObject.func)
					{
						networkManager.heartBeatCallback -= heartBeatCallback;
						luaState.DelayDispose(luaDelegate.func);
						break;
					}
				}
				eventObject.func.Dispose();
			}
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Add/remove handling for reconnectCallback, with the same rules on direct assignment,
	/// duplicates and first-match removal.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_reconnectCallback(System.IntPtr L)
	{
		int result;
		try
		{
			LuaFramework.NetworkManager networkManager = (LuaFramework.NetworkManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.NetworkManager));
			LuaInterface.EventObject eventObject = null;
			if (LuaInterface.LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				eventObject = (LuaInterface.EventObject)LuaInterface.ToLua.ToObject(L, 2);
			}
			else
			{
				result = LuaInterface.LuaDLL.luaL_throw(L, "The event 'LuaFramework.NetworkManager.reconnectCallback' can only appear on the left hand side of += or -= when used outside of the type 'LuaFramework.NetworkManager'");
				return result;
			}
			if (eventObject.op == LuaInterface.EventOp.Add)
			{
				LuaFramework.NetworkManager.ReconnectCallback handler = (LuaFramework.NetworkManager.ReconnectCallback)DelegateFactory.CreateDelegate(typeof(LuaFramework.NetworkManager.ReconnectCallback), eventObject.func);
				networkManager.reconnectCallback += handler;
			}
			else if (eventObject.op == LuaInterface.EventOp.Sub)
			{
				LuaFramework.NetworkManager.ReconnectCallback reconnectCallback = (LuaFramework.NetworkManager.ReconnectCallback)LuaInterface.LuaMisc.GetEventHandler(networkManager, typeof(LuaFramework.NetworkManager), "reconnectCallback");
				System.Delegate[] invocationList = reconnectCallback == null ? new System.Delegate[0] : reconnectCallback.GetInvocationList();
				LuaInterface.LuaState luaState = LuaInterface.LuaState.Get(L);
				for (int i = 0; i < invocationList.Length; i++)
				{
					reconnectCallback = (LuaFramework.NetworkManager.ReconnectCallback)invocationList[i];
					LuaInterface.LuaDelegate luaDelegate = reconnectCallback.Target as LuaInterface.LuaDelegate;
					// A handler built from a bound function and self table still carries a
					// LuaDelegate target, so it is compared by its function like any other Lua
					// handler.
					if (luaDelegate != null && luaDelegate.func == eventObject.func)
					{
						networkManager.reconnectCallback -= reconnectCallback;
						luaState.DelayDispose(luaDelegate.func);
						break;
					}
				}
				eventObject.func.Dispose();
			}
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Add/remove handling for connectionErrorCallback, the last of the event setters registered in
	/// Register.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_connectionErrorCallback(System.IntPtr L)
	{
		int result;
		try
		{
			LuaFramework.NetworkManager networkManager = (LuaFramework.NetworkManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.NetworkManager));
			LuaInterface.EventObject eventObject = null;
			if (LuaInterface.LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				eventObject = (LuaInterface.EventObject)LuaInterface.ToLua.ToObject(L, 2);
			}
			else
			{
				result = LuaInterface.LuaDLL.luaL_throw(L, "The event 'LuaFramework.NetworkManager.connectionErrorCallback' can only appear on the left hand side of += or -= when used outside of the type 'LuaFramework.NetworkManager'");
				return result;
			}
			if (eventObject.op == LuaInterface.EventOp.Add)
			{
				LuaFramework.NetworkManager.ConnectionErrorCallback handler = (LuaFramework.NetworkManager.ConnectionErrorCallback)DelegateFactory.CreateDelegate(typeof(LuaFramework.NetworkManager.ConnectionErrorCallback), eventObject.func);
				networkManager.connectionErrorCallback += handler;
			}
			else if (eventObject.op == LuaInterface.EventOp.Sub)
			{
				LuaFramework.NetworkManager.ConnectionErrorCallback connectionErrorCallback = (LuaFramework.NetworkManager.ConnectionErrorCallback)LuaInterface.LuaMisc.GetEventHandler(networkManager, typeof(LuaFramework.NetworkManager), "connectionErrorCallback");
				System.Delegate[] invocationList = connectionErrorCallback == null ? new System.Delegate[0] : connectionErrorCallback.GetInvocationList();
				LuaInterface.LuaState luaState = LuaInterface.LuaState.Get(L);
				for (int i = 0; i < invocationList.Length; i++)
				{
					connectionErrorCallback = (LuaFramework.NetworkManager.ConnectionErrorCallback)invocationList[i];
					LuaInterface.LuaDelegate luaDelegate = connectionErrorCallback.Target as LuaInterface.LuaDelegate;
					if (luaDelegate != null && luaDelegate.func == eventObject.func)
					{
						networkManager.connectionErrorCallback -= connectionErrorCallback;
						luaState.DelayDispose(luaDelegate.func);
						break;
					}
				}
				// Disposed here even when the loop found nothing to remove, matching the other
				// event setters.
				eventObject.func.Dispose();
			}
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Lua form: NetworkManager.RequestCallback(fn) or NetworkManager.RequestCallback(fn, self).
	/// One argument builds a plain delegate around fn. Two or more require a table at index 2,
	/// which is passed along with fn to the factory; any further values are ignored. The delegate
	/// is pushed as the single result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int LuaFramework_NetworkManager_RequestCallback(System.IntPtr L)
	{
		int result;
		try
		{
			// The argument count, taken before anything is read, decides whether index 2 is
			// examined at all.
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			// With no arguments, or with a non-function first argument, CheckLuaFunction fails and
			// the catch turns it into a Lua error.
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);
			if (count == 1)
			{
				System.Delegate obj = DelegateFactory.CreateDelegate(typeof(LuaFramework.NetworkManager.RequestCallback), func);
				LuaInterface.ToLua.Push(L, obj);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate obj = DelegateFactory.CreateDelegate(typeof(LuaFramework.NetworkManager.RequestCallback), func, self);
				LuaInterface.ToLua.Push(L, obj);
			}
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Builds a ConnectionErrorCallback delegate. NetworkManager.ConnectionErrorCallback(onErr, ui)
	/// with ui a table gives count 2 and takes the else branch; passing a string as the second
	/// value makes CheckLuaTable fail.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int LuaFramework_NetworkManager_ConnectionErrorCallback(System.IntPtr L)
	{
		int result;
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);
			if (count == 1)
			{
				System.Delegate obj = DelegateFactory.CreateDelegate(typeof(LuaFramework.NetworkManager.ConnectionErrorCallback), func);
				LuaInterface.ToLua.Push(L, obj);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate obj = DelegateFactory.CreateDelegate(typeof(LuaFramework.NetworkManager.ConnectionErrorCallback), func, self);
				LuaInterface.ToLua.Push(L, obj);
			}
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Builds a ReconnectCallback delegate from a Lua function and an optional self table,
	/// following the same count test as the RequestCallback constructor.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int LuaFramework_NetworkManager_ReconnectCallback(System.IntPtr L)
	{
		int result;
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);
			if (count == 1)
			{
				System.Delegate obj = DelegateFactory.CreateDelegate(typeof(LuaFramework.NetworkManager.ReconnectCallback), func);
				LuaInterface.ToLua.Push(L, obj);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate obj = DelegateFactory.CreateDelegate(typeof(LuaFramework.NetworkManager.ReconnectCallback), func, self);
				LuaInterface.ToLua.Push(L, obj);
			}
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Builds a HeartBeatCallback delegate. A call with three arguments still takes the else
	/// branch, and its third value is never read.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int LuaFramework_NetworkManager_HeartBeatCallback(System.IntPtr L)
	{
		int result;
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);
			if (count == 1)
			{
				System.Delegate obj = DelegateFactory.CreateDelegate(typeof(LuaFramework.NetworkManager.HeartBeatCallback), func);
				LuaInterface.ToLua.Push(L, obj);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate obj = DelegateFactory.CreateDelegate(typeof(LuaFramework.NetworkManager.HeartBeatCallback), func, self);
				LuaInterface.ToLua.Push(L, obj);
			}
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Builds a ConnectionCloseCallback delegate; the pushed object can be kept in Lua and reused
	/// wherever this delegate type is accepted.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int LuaFramework_NetworkManager_ConnectionCloseCallback(System.IntPtr L)
	{
		int result;
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);
			if (count == 1)
			{
				System.Delegate obj = DelegateFactory.CreateDelegate(typeof(LuaFramework.NetworkManager.ConnectionCloseCallback), func);
				LuaInterface.ToLua.Push(L, obj);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate obj = DelegateFactory.CreateDelegate(typeof(LuaFramework.NetworkManager.ConnectionCloseCallback), func, self);
				LuaInterface.ToLua.Push(L, obj);
			}
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Builds a ConnectionOpenCallback delegate. A nil second argument still gives count 2, so
	/// CheckLuaTable rejects it rather than falling back to the plain form.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int LuaFramework_NetworkManager_ConnectionOpenCallback(System.IntPtr L)
	{
		int result;
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);
			if (count == 1)
			{
				System.Delegate obj = DelegateFactory.CreateDelegate(typeof(LuaFramework.NetworkManager.ConnectionOpenCallback), func);
				LuaInterface.ToLua.Push(L, obj);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate obj = DelegateFactory.CreateDelegate(typeof(LuaFramework.NetworkManager.ConnectionOpenCallback), func, self);
				LuaInterface.ToLua.Push(L, obj);
			}
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Builds a NotificationCallback delegate, the last of the constructors registered at the end
	/// of Register, with the same one-or-two-argument rules as the others.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int LuaFramework_NetworkManager_NotificationCallback(System.IntPtr L)
	{
		int result;
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);
			if (count == 1)
			{
				System.Delegate obj = DelegateFactory.CreateDelegate(typeof(LuaFramework.NetworkManager.NotificationCallback), func);
				LuaInterface.ToLua.Push(L, obj);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate obj = DelegateFactory.CreateDelegate(typeof(LuaFramework.NetworkManager.NotificationCallback), func, self);
				LuaInterface.ToLua.Push(L, obj);
			}
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
}
