/*
 * Exposes LuaFramework.NetworkPushManager to Lua scripts through tolua. Register binds Lua-visible
 * names to the static functions below. Each function reads its arguments from the Lua stack, calls
 * the matching manager member, pushes any result back and returns how many values it pushed.
 * Method wrappers take the manager as argument 1, so Lua calls them with colon syntax; property
 * wrappers come as getter/setter pairs, three of them read-only. The five events go through
 * EventObject values that the setters unpack into add or remove operations, six constructor
 * functions turn Lua functions into the manager's callback delegate types, and exceptions come
 * back to Lua as errors.
 */
using System;
using LuaInterface;
using UnityEngine;
using LuaFramework;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Holds no state of its own: every member is static and works only on the Lua stack it is given,
/// so all state between calls lives in the manager instance.
/// </summary>
public class LuaFramework_NetworkPushManagerWrap
{
	/// <summary>
	/// Declares the class with Manager as its base, so members not found here are looked up through
	/// Manager's registration. Every RegFunction, RegVar and RegConstant call between BeginClass
	/// and EndClass lands in this class's table, so new entries must stay inside that bracket.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(LuaFramework.NetworkPushManager), typeof(Manager), null);
		L.RegFunction("connect", new LuaCSFunction(connect));
		L.RegFunction("close", new LuaCSFunction(close));
		L.RegFunction("request", new LuaCSFunction(request));
		L.RegFunction("sendRequest", new LuaCSFunction(sendRequest));
		L.RegFunction("getNoFinishedRequestCount", new LuaCSFunction(getNoFinishedRequestCount));
		L.RegFunction("getRequestAvgRTT", new LuaCSFunction(getRequestAvgRTT));
		L.RegFunction("getFinishedRequestTotalCount", new LuaCSFunction(getFinishedRequestTotalCount));
		// Lua's == on two manager userdata goes to op_Equality below, which uses
		// UnityEngine.Object equality rather than Lua userdata identity.
		L.RegFunction("__eq", new LuaCSFunction(op_Equality));
		// __tostring uses the shared tolua formatter instead of a function of this class.
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		// Lua reads these literal values as plain numbers at registration, not through a live
		// lookup of the C# members, so kUnknownMessageID, kInvalidMessageID and kNoErrorID all
		// read as 0 in Lua.
		L.RegConstant("kUnknownMessageID", 0);
		L.RegConstant("kInvalidMessageID", 0);
		L.RegConstant("kNoErrorID", 0);
		L.RegConstant("kConnectionCloseErrorID", 4294967295);
		// serverUri, connection and requests get no setter, so Lua can read them but cannot assign
		// them through this binding.
		L.RegVar("serverUri", new LuaCSFunction(get_serverUri), null);
		L.RegVar("connection", new LuaCSFunction(get_connection), null);
		L.RegVar("requests", new LuaCSFunction(get_requests), null);
		// These eight properties have both accessors; the two TimeSpan ones take a TimeSpan
		// object, the others plain Lua numbers or booleans.
		L.RegVar("connectTimeout", new LuaCSFunction(get_connectTimeout), new LuaCSFunction(set_connectTimeout));
		L.RegVar("requestTimeout", new LuaCSFunction(get_requestTimeout), new LuaCSFunction(set_requestTimeout));
		L.RegVar("heartBeatFrequency", new LuaCSFunction(get_heartBeatFrequency), new LuaCSFunction(set_heartBeatFrequency));
		L.RegVar("heartBeatTimeout", new LuaCSFunction(get_heartBeatTimeout), new LuaCSFunction(set_heartBeatTimeout));
		L.RegVar("heartBeatStart", new LuaCSFunction(get_heartBeatStart), new LuaCSFunction(set_heartBeatStart));
		L.RegVar("autoReconnect", new LuaCSFunction(get_autoReconnect), new LuaCSFunction(set_autoReconnect));
		L.RegVar("autoReconnectFrequency", new LuaCSFunction(get_autoReconnectFrequency), new LuaCSFunction(set_autoReconnectFrequency));
		L.RegVar("autoReconnectRetryCount", new LuaCSFunction(get_autoReconnectRetryCount), new LuaCSFunction(set_autoReconnectRetryCount));
		// For the event entries the getter returns a marker EventObject and the setter performs an
		// add or a remove. Lua therefore subscribes with += / -= style operations instead of
		// assigning a delegate.
		L.RegVar("connectionOpenCallback", new LuaCSFunction(get_connectionOpenCallback), new LuaCSFunction(set_connectionOpenCallback));
		L.RegVar("connectionCloseCallback", new LuaCSFunction(get_connectionCloseCallback), new LuaCSFunction(set_connectionCloseCallback));
		L.RegVar("heartBeatCallback", new LuaCSFunction(get_heartBeatCallback), new LuaCSFunction(set_heartBeatCallback));
		L.RegVar("reconnectCallback", new LuaCSFunction(get_reconnectCallback), new LuaCSFunction(set_reconnectCallback));
		L.RegVar("connectionErrorCallback", new LuaCSFunction(get_connectionErrorCallback), new LuaCSFunction(set_connectionErrorCallback));
		// These names are delegate constructors. Lua calls, for example,
		// NetworkPushManager.RequestCallback(fn) to get a C# delegate it can pass as the callback
		// argument of request or sendRequest.
		L.RegFunction("RequestCallback", new LuaCSFunction(LuaFramework_NetworkPushManager_RequestCallback));
		L.RegFunction("ConnectionErrorCallback", new LuaCSFunction(LuaFramework_NetworkPushManager_ConnectionErrorCallback));
		L.RegFunction("ReconnectCallback", new LuaCSFunction(LuaFramework_NetworkPushManager_ReconnectCallback));
		L.RegFunction("HeartBeatCallback", new LuaCSFunction(LuaFramework_NetworkPushManager_HeartBeatCallback));
		L.RegFunction("ConnectionCloseCallback", new LuaCSFunction(LuaFramework_NetworkPushManager_ConnectionCloseCallback));
		L.RegFunction("ConnectionOpenCallback", new LuaCSFunction(LuaFramework_NetworkPushManager_ConnectionOpenCallback));
		L.EndClass();
	}

	/// <summary>
	/// MonoPInvokeCallback lets the native Lua runtime call this static method under ahead-of-time
	/// compilation; every entry point in the class carries it. Argument 1 is the manager and
	/// argument 2 is checked as a System.Uri userdata, so a plain Lua string is not converted into
	/// a Uri here.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int connect(IntPtr L)
	{
		try
		{
			// Exactly two arguments. A dot-syntax call without self, or a call with extra
			// arguments, fails here before the manager is touched.
			ToLua.CheckArgsCount(L, 2);
			LuaFramework.NetworkPushManager obj = (LuaFramework.NetworkPushManager)ToLua.CheckObject(L, 1, typeof(LuaFramework.NetworkPushManager));
			Uri arg0 = (Uri)ToLua.CheckObject(L, 2, typeof(Uri));
			bool o = obj.connect(arg0);
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			// The exception becomes a Lua error, so the Lua caller sees a failed call and no C#
			// exception reaches native code.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Pushes nothing and returns 0, so mgr:close() yields no values in Lua.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int close(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			LuaFramework.NetworkPushManager obj = (LuaFramework.NetworkPushManager)ToLua.CheckObject(L, 1, typeof(LuaFramework.NetworkPushManager));
			obj.close();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes self, two strings and a callback, and returns the Request object the manager creates,
	/// pushed as userdata so Lua can keep it.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int request(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 4);
			LuaFramework.NetworkPushManager obj = (LuaFramework.NetworkPushManager)ToLua.CheckObject(L, 1, typeof(LuaFramework.NetworkPushManager));
			string arg0 = ToLua.CheckString(L, 2);
			string arg1 = ToLua.CheckString(L, 3);
			LuaFramework.NetworkPushManager.RequestCallback arg2 = null;
			LuaTypes funcType3 = LuaDLL.lua_type(L, 4);

			// Argument 4 may be a raw Lua function, which is wrapped into a new RequestCallback
			// delegate. Anything else must already be a RequestCallback object, such as one made
			// by the RequestCallback constructor registered above.
			if (funcType3 != LuaTypes.LUA_TFUNCTION)
			{
				arg2 = (LuaFramework.NetworkPushManager.RequestCallback)ToLua.CheckObject(L, 4, typeof(LuaFramework.NetworkPushManager.RequestCallback));
			}
			else
			{
				// The wrapping delegate calls back into this Lua function when the manager invokes
				// the callback.
				LuaFunction func = ToLua.ToLuaFunction(L, 4);
				arg2 = DelegateFactory.CreateDelegate(typeof(LuaFramework.NetworkPushManager.RequestCallback), func) as LuaFramework.NetworkPushManager.RequestCallback;
			}

			LuaFramework.NetworkPushManager.Request o = obj.request(arg0, arg1, arg2);
			ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Works like request but with a byte payload and a fifth numeric argument; the order is self,
	/// string, bytes, callback, number.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int sendRequest(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 5);
			LuaFramework.NetworkPushManager obj = (LuaFramework.NetworkPushManager)ToLua.CheckObject(L, 1, typeof(LuaFramework.NetworkPushManager));
			string arg0 = ToLua.CheckString(L, 2);
			// Argument 3 is read as a byte array rather than a string, so the payload is handed
			// over as raw bytes.
			byte[] arg1 = ToLua.CheckByteBuffer(L, 3);
			LuaFramework.NetworkPushManager.RequestCallback arg2 = null;
			LuaTypes funcType3 = LuaDLL.lua_type(L, 4);

			if (funcType3 != LuaTypes.LUA_TFUNCTION)
			{
				arg2 = (LuaFramework.NetworkPushManager.RequestCallback)ToLua.CheckObject(L, 4, typeof(LuaFramework.NetworkPushManager.RequestCallback));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 4);
				arg2 = DelegateFactory.CreateDelegate(typeof(LuaFramework.NetworkPushManager.RequestCallback), func) as LuaFramework.NetworkPushManager.RequestCallback;
			}

			// The cast truncates toward zero, e.g. 2.9 becomes 2 and -1.5 becomes -1.
			int arg3 = (int)LuaDLL.luaL_checknumber(L, 5);
			LuaFramework.NetworkPushManager.Request o = obj.sendRequest(arg0, arg1, arg2, arg3);
			ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Read-only queries like this one take only self and push a single value; the wrapper itself
	/// changes no manager state.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int getNoFinishedRequestCount(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			LuaFramework.NetworkPushManager obj = (LuaFramework.NetworkPushManager)ToLua.CheckObject(L, 1, typeof(LuaFramework.NetworkPushManager));
			int o = obj.getNoFinishedRequestCount();
			LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// The float result is widened to a Lua number (a double), so Lua may show float rounding, e.g.
	/// 0.1f reads back as about 0.100000001.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int getRequestAvgRTT(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			LuaFramework.NetworkPushManager obj = (LuaFramework.NetworkPushManager)ToLua.CheckObject(L, 1, typeof(LuaFramework.NetworkPushManager));
			float o = obj.getRequestAvgRTT();
			LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Pushed as a Lua integer, so Lua receives a whole number without float conversion.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int getFinishedRequestTotalCount(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			LuaFramework.NetworkPushManager obj = (LuaFramework.NetworkPushManager)ToLua.CheckObject(L, 1, typeof(LuaFramework.NetworkPushManager));
			int o = obj.getFinishedRequestTotalCount();
			LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Both operands are cast to UnityEngine.Object and compared with Unity's == overload, which
	/// also treats a destroyed object as equal to null. An operand that is not a UnityEngine.Object
	/// makes the cast throw, and the catch reports that as a Lua error.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			bool o = arg0 == arg1;
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Property getters use ToObject rather than CheckObject, so a nil self yields null instead of
	/// an immediate error. The property access then throws, and the catch replaces the message with
	/// an "attempt to index ... on a nil value" text like Lua's own.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_serverUri(IntPtr L)
	{
		// Declared outside the try so the catch can tell a nil self apart from a failure inside
		// the property itself.
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.NetworkPushManager obj = (LuaFramework.NetworkPushManager)o;
			Uri ret = obj.serverUri;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index serverUri on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_connection(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.NetworkPushManager obj = (LuaFramework.NetworkPushManager)o;
			// The connection is read at call time and handed to Lua as an object.
			JZWebSocket ret = obj.connection;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index connection on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_requests(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.NetworkPushManager obj = (LuaFramework.NetworkPushManager)o;
			// Pushed as a single List object; Lua reaches its elements through that object rather
			// than through a Lua table built here.
			List<LuaFramework.NetworkPushManager.Request> ret = obj.requests;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index requests on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_connectTimeout(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.NetworkPushManager obj = (LuaFramework.NetworkPushManager)o;
			TimeSpan ret = obj.connectTimeout;
			// TimeSpan is a struct, so PushValue hands Lua a boxed copy. Changing that copy in Lua
			// does not change the manager until it is assigned back through set_connectTimeout.
			ToLua.PushValue(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index connectTimeout on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_requestTimeout(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.NetworkPushManager obj = (LuaFramework.NetworkPushManager)o;
			// Same copy behaviour as connectTimeout: Lua holds a snapshot of requestTimeout, not a
			// link to the field.
			TimeSpan ret = obj.requestTimeout;
			ToLua.PushValue(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index requestTimeout on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_heartBeatFrequency(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.NetworkPushManager obj = (LuaFramework.NetworkPushManager)o;
			// Pushed as a plain number with no unit conversion in the wrapper.
			float ret = obj.heartBeatFrequency;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index heartBeatFrequency on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_heartBeatTimeout(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.NetworkPushManager obj = (LuaFramework.NetworkPushManager)o;
			float ret = obj.heartBeatTimeout;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index heartBeatTimeout on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_heartBeatStart(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.NetworkPushManager obj = (LuaFramework.NetworkPushManager)o;
			// A C# bool becomes a Lua boolean, so Lua tests it directly with if.
			bool ret = obj.heartBeatStart;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index heartBeatStart on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_autoReconnect(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.NetworkPushManager obj = (LuaFramework.NetworkPushManager)o;
			bool ret = obj.autoReconnect;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index autoReconnect on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_autoReconnectFrequency(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.NetworkPushManager obj = (LuaFramework.NetworkPushManager)o;
			float ret = obj.autoReconnectFrequency;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index autoReconnectFrequency on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_autoReconnectRetryCount(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.NetworkPushManager obj = (LuaFramework.NetworkPushManager)o;
			// Pushed as a Lua integer, matching the int the setter below accepts after truncation.
			int ret = obj.autoReconnectRetryCount;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index autoReconnectRetryCount on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Does not read the delegate. It returns a new EventObject carrying only the event's full
	/// name, so Lua cannot see or invoke the current handlers through this property. Argument 1 is
	/// never examined, so this cannot fail on a nil self.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_connectionOpenCallback(IntPtr L)
	{
		ToLua.Push(L, new EventObject("LuaFramework.NetworkPushManager.connectionOpenCallback"));
		return 1;
	}

	/// <summary>
	/// Same marker pattern as connectionOpenCallback; the real work happens in
	/// set_connectionCloseCallback.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_connectionCloseCallback(IntPtr L)
	{
		ToLua.Push(L, new EventObject("LuaFramework.NetworkPushManager.connectionCloseCallback"));
		return 1;
	}

	/// <summary>
	/// Marker for heartBeatCallback; a fresh EventObject is made on each read.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_heartBeatCallback(IntPtr L)
	{
		ToLua.Push(L, new EventObject("LuaFramework.NetworkPushManager.heartBeatCallback"));
		return 1;
	}

	/// <summary>
	/// Marker for reconnectCallback; nothing about the manager is read.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_reconnectCallback(IntPtr L)
	{
		ToLua.Push(L, new EventObject("LuaFramework.NetworkPushManager.reconnectCallback"));
		return 1;
	}

	/// <summary>
	/// Marker for connectionErrorCallback; the setter below applies the add or remove.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_connectionErrorCallback(IntPtr L)
	{
		ToLua.Push(L, new EventObject("LuaFramework.NetworkPushManager.connectionErrorCallback"));
		return 1;
	}

	/// <summary>
	/// Argument 2 must be a TimeSpan object; a plain Lua number is not accepted as a duration here.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_connectTimeout(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.NetworkPushManager obj = (LuaFramework.NetworkPushManager)o;
			// Because o is null whenever self is nil, any failure in this block is reported with
			// the nil-index text. This includes a bad argument 2 that is checked before the
			// assignment runs.
			TimeSpan arg0 = (TimeSpan)ToLua.CheckObject(L, 2, typeof(TimeSpan));
			obj.connectTimeout = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index connectTimeout on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_requestTimeout(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.NetworkPushManager obj = (LuaFramework.NetworkPushManager)o;
			TimeSpan arg0 = (TimeSpan)ToLua.CheckObject(L, 2, typeof(TimeSpan));
			obj.requestTimeout = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index requestTimeout on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_heartBeatFrequency(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.NetworkPushManager obj = (LuaFramework.NetworkPushManager)o;
			// Lua's double is narrowed to float, e.g. 0.1 is stored as the nearest float, about
			// 0.100000001.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.heartBeatFrequency = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index heartBeatFrequency on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_heartBeatTimeout(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.NetworkPushManager obj = (LuaFramework.NetworkPushManager)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.heartBeatTimeout = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index heartBeatTimeout on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_heartBeatStart(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.NetworkPushManager obj = (LuaFramework.NetworkPushManager)o;
			// luaL_checkboolean requires a real boolean, so nil or a number is rejected rather
			// than read by Lua truthiness.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.heartBeatStart = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index heartBeatStart on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_autoReconnect(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.NetworkPushManager obj = (LuaFramework.NetworkPushManager)o;
			// Same strict boolean check as heartBeatStart.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.autoReconnect = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index autoReconnect on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_autoReconnectFrequency(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.NetworkPushManager obj = (LuaFramework.NetworkPushManager)o;
			// Narrowed from double to float like heartBeatFrequency.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.autoReconnectFrequency = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index autoReconnectFrequency on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_autoReconnectRetryCount(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.NetworkPushManager obj = (LuaFramework.NetworkPushManager)o;
			// The fractional part is dropped by the cast, e.g. 3.7 becomes 3.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.autoReconnectRetryCount = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index autoReconnectRetryCount on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Unlike the property setters, self is read with CheckObject, so a nil or wrong-typed self
	/// fails with the library's argument error instead of the nil-index text.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_connectionOpenCallback(IntPtr L)
	{
		try
		{
			LuaFramework.NetworkPushManager obj = (LuaFramework.NetworkPushManager)ToLua.CheckObject(L, 1, typeof(LuaFramework.NetworkPushManager));
			EventObject arg0 = null;

			// Only userdata is accepted as argument 2. A function or nil assigned directly is
			// refused with the += / -= message, so Lua has no path that replaces the whole handler
			// list.
			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				// Userdata of another type makes this cast throw, and the catch reports it as a
				// Lua error.
				arg0 = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				return LuaDLL.luaL_throw(L, "The event 'LuaFramework.NetworkPushManager.connectionOpenCallback' can only appear on the left hand side of += or -= when used outside of the type 'LuaFramework.NetworkPushManager'");
			}

			// Each add wraps arg0.func in a fresh delegate, so adding the same Lua function twice
			// subscribes it twice and it runs twice per event. arg0.func is not disposed on this
			// path because the new delegate uses it.
			if (arg0.op == EventOp.Add)
			{
				LuaFramework.NetworkPushManager.ConnectionOpenCallback ev = (LuaFramework.NetworkPushManager.ConnectionOpenCallback)DelegateFactory.CreateDelegate(typeof(LuaFramework.NetworkPushManager.ConnectionOpenCallback), arg0.func);
				obj.connectionOpenCallback += ev;
			}
			else if (arg0.op == EventOp.Sub)
			{
				// Removal reads the live multicast handler. If no handler is attached, it is null
				// and there is nothing to remove.
				LuaFramework.NetworkPushManager.ConnectionOpenCallback ev = (LuaFramework.NetworkPushManager.ConnectionOpenCallback)LuaMisc.GetEventHandler(obj, typeof(LuaFramework.NetworkPushManager), "connectionOpenCallback");
				Delegate[] ds = ev == null ? new System.Delegate[0] : ev.GetInvocationList();
				LuaState state = LuaState.Get(L);
			
				// Walks the handlers in invocation order and removes only the first one whose
				// LuaDelegate wraps the same Lua function. Handlers attached from C# have no
				// LuaDelegate target and are skipped. With f added twice, one removal leaves one
				// copy attached.
				for (int i = 0; i < ds.Length; i++)
				{
					ev = (LuaFramework.NetworkPushManager.ConnectionOpenCallback)ds[i];
					LuaDelegate ld = ev.Target as LuaDelegate;
				
					if (ld != null && ld.func == arg0.func)
					{
						obj.connectionOpenCallback -= ev;
						// The removed delegate's function reference is queued for release on the
						// Lua state instead of being disposed here.
						state.DelayDispose(ld.func);
						break;
					}
				}

				// The EventObject's own function reference is released whether or not a match was
				// found, so removing a function that was never added changes nothing but still
				// frees that reference.
				arg0.func.Dispose();
			}

			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_connectionCloseCallback(IntPtr L)
	{
		try
		{
			// Same add/remove protocol as set_connectionOpenCallback, applied to
			// connectionCloseCallback.
			LuaFramework.NetworkPushManager obj = (LuaFramework.NetworkPushManager)ToLua.CheckObject(L, 1, typeof(LuaFramework.NetworkPushManager));
			EventObject arg0 = null;

			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				arg0 = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				return LuaDLL.luaL_throw(L, "The event 'LuaFramework.NetworkPushManager.connectionCloseCallback' can only appear on the left hand side of += or -= when used outside of the type 'LuaFramework.NetworkPushManager'");
			}

			if (arg0.op == EventOp.Add)
			{
				LuaFramework.NetworkPushManager.ConnectionCloseCallback ev = (LuaFramework.NetworkPushManager.ConnectionCloseCallback)DelegateFactory.CreateDelegate(typeof(LuaFramework.NetworkPushManager.ConnectionCloseCallback), arg0.func);
				obj.connectionCloseCallback += ev;
			}
			else if (arg0.op == EventOp.Sub)
			{
				LuaFramework.NetworkPushManager.ConnectionCloseCallback ev = (LuaFramework.NetworkPushManager.ConnectionCloseCallback)LuaMisc.GetEventHandler(obj, typeof(LuaFramework.NetworkPushManager), "connectionCloseCallback");
				Delegate[] ds = ev == null ? new System.Delegate[0] : ev.GetInvocationList();
				LuaState state = LuaState.Get(L);
			
				for (int i = 0; i < ds.Length; i++)
				{
					ev = (LuaFramework.NetworkPushManager.ConnectionCloseCallback)ds[i];
					LuaDelegate ld = ev.Target as LuaDelegate;
				
					if (ld != null && ld.func == arg0.func)
					{
						// Removing the exact delegate instance taken from the invocation list
						// detaches that single entry and leaves other handlers in place.
						obj.connectionCloseCallback -= ev;
						state.DelayDispose(ld.func);
						break;
					}
				}

				arg0.func.Dispose();
			}

			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_heartBeatCallback(IntPtr L)
	{
		try
		{
			// Same protocol for heartBeatCallback; a non-EventObject userdata fails at the cast
			// below.
			LuaFramework.NetworkPushManager obj = (LuaFramework.NetworkPushManager)ToLua.CheckObject(L, 1, typeof(LuaFramework.NetworkPushManager));
			EventObject arg0 = null;

			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				arg0 = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				return LuaDLL.luaL_throw(L, "The event 'LuaFramework.NetworkPushManager.heartBeatCallback' can only appear on the left hand side of += or -= when used outside of the type 'LuaFramework.NetworkPushManager'");
			}

			if (arg0.op == EventOp.Add)
			{
				LuaFramework.NetworkPushManager.HeartBeatCallback ev = (LuaFramework.NetworkPushManager.HeartBeatCallback)DelegateFactory.CreateDelegate(typeof(LuaFramework.NetworkPushManager.HeartBeatCallback), arg0.func);
				obj.heartBeatCallback += ev;
			}
			else if (arg0.op == EventOp.Sub)
			{
				LuaFramework.NetworkPushManager.HeartBeatCallback ev = (LuaFramework.NetworkPushManager.HeartBeatCallback)LuaMisc.GetEventHandler(obj, typeof(LuaFramework.NetworkPushManager), "heartBeatCallback");
				Delegate[] ds = ev == null ? new System.Delegate[0] : ev.GetInvocationList();
				LuaState state = LuaState.Get(L);
			
				for (int i = 0; i < ds.Length; i++)
				{
					ev = (LuaFramework.NetworkPushManager.HeartBeatCallback)ds[i];
					LuaDelegate ld = ev.Target as LuaDelegate;
				
					if (ld != null && ld.func == arg0.func)
					{
						// break stops after the first match, so one removal detaches at most one
						// heartbeat handler.
						obj.heartBeatCallback -= ev;
						state.DelayDispose(ld.func);
						break;
					}
				}

				arg0.func.Dispose();
			}

			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_reconnectCallback(IntPtr L)
	{
		try
		{
			// Same protocol for reconnectCallback.
			LuaFramework.NetworkPushManager obj = (LuaFramework.NetworkPushManager)ToLua.CheckObject(L, 1, typeof(LuaFramework.NetworkPushManager));
			EventObject arg0 = null;

			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				arg0 = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				return LuaDLL.luaL_throw(L, "The event 'LuaFramework.NetworkPushManager.reconnectCallback' can only appear on the left hand side of += or -= when used outside of the type 'LuaFramework.NetworkPushManager'");
			}

			if (arg0.op == EventOp.Add)
			{
				LuaFramework.NetworkPushManager.ReconnectCallback ev = (LuaFramework.NetworkPushManager.ReconnectCallback)DelegateFactory.CreateDelegate(typeof(LuaFramework.NetworkPushManager.ReconnectCallback), arg0.func);
				obj.reconnectCallback += ev;
			}
			else if (arg0.op == EventOp.Sub)
			{
				LuaFramework.NetworkPushManager.ReconnectCallback ev = (LuaFramework.NetworkPushManager.ReconnectCallback)LuaMisc.GetEventHandler(obj, typeof(LuaFramework.NetworkPushManager), "reconnectCallback");
				// When no handler is attached, the empty array keeps the loop from running, and
				// only arg0.func is released.
				Delegate[] ds = ev == null ? new System.Delegate[0] : ev.GetInvocationList();
				LuaState state = LuaState.Get(L);
			
				for (int i = 0; i < ds.Length; i++)
				{
					ev = (LuaFramework.NetworkPushManager.ReconnectCallback)ds[i];
					LuaDelegate ld = ev.Target as LuaDelegate;
				
					if (ld != null && ld.func == arg0.func)
					{
						obj.reconnectCallback -= ev;
						state.DelayDispose(ld.func);
						break;
					}
				}

				arg0.func.Dispose();
			}

			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_connectionErrorCallback(IntPtr L)
	{
		try
		{
			// Same protocol for connectionErrorCallback.
			LuaFramework.NetworkPushManager obj = (LuaFramework.NetworkPushManager)ToLua.CheckObject(L, 1, typeof(LuaFramework.NetworkPushManager));
			EventObject arg0 = null;

			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				arg0 = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				return LuaDLL.luaL_throw(L, "The event 'LuaFramework.NetworkPushManager.connectionErrorCallback' can only appear on the left hand side of += or -= when used outside of the type 'LuaFramework.NetworkPushManager'");
			}

			if (arg0.op == EventOp.Add)
			{
				LuaFramework.NetworkPushManager.ConnectionErrorCallback ev = (LuaFramework.NetworkPushManager.ConnectionErrorCallback)DelegateFactory.CreateDelegate(typeof(LuaFramework.NetworkPushManager.ConnectionErrorCallback), arg0.func);
				// Handlers accumulate; nothing here clears earlier subscriptions.
				obj.connectionErrorCallback += ev;
			}
			else if (arg0.op == EventOp.Sub)
			{
				LuaFramework.NetworkPushManager.ConnectionErrorCallback ev = (LuaFramework.NetworkPushManager.ConnectionErrorCallback)LuaMisc.GetEventHandler(obj, typeof(LuaFramework.NetworkPushManager), "connectionErrorCallback");
				Delegate[] ds = ev == null ? new System.Delegate[0] : ev.GetInvocationList();
				LuaState state = LuaState.Get(L);
			
				for (int i = 0; i < ds.Length; i++)
				{
					ev = (LuaFramework.NetworkPushManager.ConnectionErrorCallback)ds[i];
					LuaDelegate ld = ev.Target as LuaDelegate;
				
					if (ld != null && ld.func == arg0.func)
					{
						obj.connectionErrorCallback -= ev;
						state.DelayDispose(ld.func);
						break;
					}
				}

				arg0.func.Dispose();
			}

			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds a RequestCallback from Lua. With one argument the function alone is wrapped. With two
	/// or more, argument 2 must be a table that is bound together with the function, and any
	/// further arguments are ignored. With no arguments the else branch runs and CheckLuaFunction
	/// fails on the missing function.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int LuaFramework_NetworkPushManager_RequestCallback(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				LuaFunction func = ToLua.CheckLuaFunction(L, 1);
				Delegate arg0 = DelegateFactory.CreateDelegate(typeof(LuaFramework.NetworkPushManager.RequestCallback), func);
				// Pushed as a C# object, so it can be passed to request or sendRequest, where
				// argument 4 takes the non-function branch.
				ToLua.Push(L, arg0);
			}
			else 
			{
				LuaFunction func = ToLua.CheckLuaFunction(L, 1);
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate arg0 = DelegateFactory.CreateDelegate(typeof(LuaFramework.NetworkPushManager.RequestCallback), func, self);
				ToLua.Push(L, arg0);
			}
			
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Same one-or-two-argument rule as the RequestCallback constructor, producing a
	/// ConnectionErrorCallback delegate.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int LuaFramework_NetworkPushManager_ConnectionErrorCallback(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				LuaFunction func = ToLua.CheckLuaFunction(L, 1);
				Delegate arg0 = DelegateFactory.CreateDelegate(typeof(LuaFramework.NetworkPushManager.ConnectionErrorCallback), func);
				ToLua.Push(L, arg0);
			}
			else 
			{
				LuaFunction func = ToLua.CheckLuaFunction(L, 1);
				// A second argument that is not a table makes CheckLuaTable fail, so f plus a
				// number is rejected rather than ignored.
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate arg0 = DelegateFactory.CreateDelegate(typeof(LuaFramework.NetworkPushManager.ConnectionErrorCallback), func, self);
				ToLua.Push(L, arg0);
			}
			
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Same rule, producing a ReconnectCallback delegate.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int LuaFramework_NetworkPushManager_ReconnectCallback(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				LuaFunction func = ToLua.CheckLuaFunction(L, 1);
				Delegate arg0 = DelegateFactory.CreateDelegate(typeof(LuaFramework.NetworkPushManager.ReconnectCallback), func);
				ToLua.Push(L, arg0);
			}
			else 
			{
				LuaFunction func = ToLua.CheckLuaFunction(L, 1);
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate arg0 = DelegateFactory.CreateDelegate(typeof(LuaFramework.NetworkPushManager.ReconnectCallback), func, self);
				ToLua.Push(L, arg0);
			}
			
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Same rule, producing a HeartBeatCallback delegate.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int LuaFramework_NetworkPushManager_HeartBeatCallback(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				LuaFunction func = ToLua.CheckLuaFunction(L, 1);
				Delegate arg0 = DelegateFactory.CreateDelegate(typeof(LuaFramework.NetworkPushManager.HeartBeatCallback), func);
				ToLua.Push(L, arg0);
			}
			else 
			{
				LuaFunction func = ToLua.CheckLuaFunction(L, 1);
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate arg0 = DelegateFactory.CreateDelegate(typeof(LuaFramework.NetworkPushManager.HeartBeatCallback), func, self);
				ToLua.Push(L, arg0);
			}
			
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Same rule, producing a ConnectionCloseCallback delegate.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int LuaFramework_NetworkPushManager_ConnectionCloseCallback(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				LuaFunction func = ToLua.CheckLuaFunction(L, 1);
				Delegate arg0 = DelegateFactory.CreateDelegate(typeof(LuaFramework.NetworkPushManager.ConnectionCloseCallback), func);
				ToLua.Push(L, arg0);
			}
			else 
			{
				LuaFunction func = ToLua.CheckLuaFunction(L, 1);
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate arg0 = DelegateFactory.CreateDelegate(typeof(LuaFramework.NetworkPushManager.ConnectionCloseCallback), func, self);
				ToLua.Push(L, arg0);
			}
			
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Same rule, producing a ConnectionOpenCallback delegate; the count check reads the whole
	/// stack, so trailing arguments after the table are never examined.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int LuaFramework_NetworkPushManager_ConnectionOpenCallback(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				LuaFunction func = ToLua.CheckLuaFunction(L, 1);
				Delegate arg0 = DelegateFactory.CreateDelegate(typeof(LuaFramework.NetworkPushManager.ConnectionOpenCallback), func);
				ToLua.Push(L, arg0);
			}
			else 
			{
				LuaFunction func = ToLua.CheckLuaFunction(L, 1);
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate arg0 = DelegateFactory.CreateDelegate(typeof(LuaFramework.NetworkPushManager.ConnectionOpenCallback), func, self);
				ToLua.Push(L, arg0);
			}
			
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
