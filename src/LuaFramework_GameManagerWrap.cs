/*
 * Exposes the GameManager class to Lua scripts through the ToLua binding layer. Register adds the
 * class to a LuaState and binds each Lua-visible name to a static callback. Each callback reads
 * its arguments off the Lua stack, calls the matching GameManager member, pushes any result and
 * returns how many values it pushed. Exceptions are turned into Lua errors by toluaL_exception
 * instead of escaping into native code. Lua functions are wrapped as C# delegates through
 * DelegateFactory. The purchaseReceipt event is handled as EventObject values that carry an add or
 * remove request and its function.
 */
using LuaFramework;
/// <summary>
/// Holds only static glue. Nothing here keeps per-call state, so every callback works purely from
/// the Lua stack it is handed.
/// </summary>
public class LuaFramework_GameManagerWrap {
	public LuaFramework_GameManagerWrap ()
	{
	}
	/// <summary>
	/// Every RegFunction and RegVar call must sit between BeginClass and EndClass, since they
	/// attach to the class that BeginClass opened. Manager is named as the base type and no
	/// base-class instance is passed.
	/// </summary>
	public static void Register (LuaInterface.LuaState L)
	{
		L.BeginClass (typeof(LuaFramework.GameManager), typeof(Manager), null);
		L.RegFunction ("StartGame", new LuaInterface.LuaCSFunction (LuaFramework_GameManagerWrap.StartGame));
		L.RegFunction ("ExitGame", new LuaInterface.LuaCSFunction (LuaFramework_GameManagerWrap.ExitGame));
		L.RegFunction ("StartRequestAdvertisingIdentifier", new LuaInterface.LuaCSFunction (LuaFramework_GameManagerWrap.StartRequestAdvertisingIdentifier));
		L.RegFunction ("GetTotalMemoryUsed", new LuaInterface.LuaCSFunction (LuaFramework_GameManagerWrap.GetTotalMemoryUsed));
		L.RegFunction ("PrintTotalMemoryUsed", new LuaInterface.LuaCSFunction (LuaFramework_GameManagerWrap.PrintTotalMemoryUsed));
		L.RegFunction ("ShowAlert", new LuaInterface.LuaCSFunction (LuaFramework_GameManagerWrap.ShowAlert));
		L.RegFunction ("CloseAlert", new LuaInterface.LuaCSFunction (LuaFramework_GameManagerWrap.CloseAlert));
		L.RegFunction ("SetAlertTextFont", new LuaInterface.LuaCSFunction (LuaFramework_GameManagerWrap.SetAlertTextFont));
		L.RegFunction ("ShowLoadingIndicator", new LuaInterface.LuaCSFunction (LuaFramework_GameManagerWrap.ShowLoadingIndicator));
		L.RegFunction ("CloseLoadingIndicator", new LuaInterface.LuaCSFunction (LuaFramework_GameManagerWrap.CloseLoadingIndicator));
		L.RegFunction ("RunActionInUnityThread", new LuaInterface.LuaCSFunction (LuaFramework_GameManagerWrap.RunActionInUnityThread));
		L.RegFunction ("RunActionInUnityThreadWithDelay", new LuaInterface.LuaCSFunction (LuaFramework_GameManagerWrap.RunActionInUnityThreadWithDelay));
		L.RegFunction ("RunActionInBackgroundThread", new LuaInterface.LuaCSFunction (LuaFramework_GameManagerWrap.RunActionInBackgroundThread));
		L.RegFunction ("RunActionInBackgroundThreadWithDelay", new LuaInterface.LuaCSFunction (LuaFramework_GameManagerWrap.RunActionInBackgroundThreadWithDelay));
		L.RegFunction ("RemoteLog", new LuaInterface.LuaCSFunction (LuaFramework_GameManagerWrap.RemoteLog));
		L.RegFunction ("SNSCB_log", new LuaInterface.LuaCSFunction (LuaFramework_GameManagerWrap.SNSCB_log));
		// Lua's == on two wrapped objects goes through op_Equality below rather than comparing
		// userdata identity.
		L.RegFunction ("__eq", new LuaInterface.LuaCSFunction (LuaFramework_GameManagerWrap.op_Equality));
		L.RegFunction ("__tostring", new LuaInterface.LuaCSFunction (LuaInterface.ToLua.op_ToString));
		// A null setter makes advertisingIdentifier read-only from Lua, as with the next two
		// properties.
		L.RegVar ("advertisingIdentifier", new LuaInterface.LuaCSFunction (LuaFramework_GameManagerWrap.get_advertisingIdentifier), null);
		L.RegVar ("advertisingTrackingEnabled", new LuaInterface.LuaCSFunction (LuaFramework_GameManagerWrap.get_advertisingTrackingEnabled), null);
		L.RegVar ("isRemoteLogEnabled", new LuaInterface.LuaCSFunction (LuaFramework_GameManagerWrap.get_isRemoteLogEnabled), null);
		// purchaseReceipt needs a setter even though it is an event, because subscribing and
		// unsubscribing from Lua both arrive as assignments.
		L.RegVar ("purchaseReceipt", new LuaInterface.LuaCSFunction (LuaFramework_GameManagerWrap.get_purchaseReceipt), new LuaInterface.LuaCSFunction (LuaFramework_GameManagerWrap.set_purchaseReceipt));
		// The two delegate names act as constructors, letting Lua build an AlertConfirmCallback or
		// VoidDelegate object ahead of time and pass it where a delegate is expected.
		L.RegFunction ("AlertConfirmCallback", new LuaInterface.LuaCSFunction (LuaFramework_GameManager_AlertConfirmCallback));
		L.RegFunction ("VoidDelegate", new LuaInterface.LuaCSFunction (LuaFramework_GameManager_VoidDelegate));
		L.EndClass ();
	}


	/// <summary>
	/// The attribute lets ahead-of-time compiled builds hand this static method to native Lua as a
	/// callback.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))] 
	static int StartGame (System.IntPtr L)
	{
		try {
			// The single stack slot is the GameManager instance, so Lua must call this with colon
			// syntax, as obj:StartGame(). Any extra argument fails the count check.
			LuaInterface.ToLua.CheckArgsCount (L, 1);
			LuaFramework.GameManager obj = (LuaFramework.GameManager)LuaInterface.ToLua.CheckObject (L, 1, typeof(LuaFramework.GameManager));
			obj.StartGame ();
			// Returning 0 tells Lua that no values were pushed, so the call yields nothing.
			return 0;
		} catch (System.Exception e) {
			// Converts the C# exception into a Lua error and returns what the binding layer
			// reports, so a failure surfaces in the calling script instead of crashing the host.
			return LuaInterface.LuaDLL.toluaL_exception (L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))] 
	static int ExitGame (System.IntPtr L)
	{
		try {
			LuaInterface.ToLua.CheckArgsCount (L, 1);
			LuaFramework.GameManager obj = (LuaFramework.GameManager)LuaInterface.ToLua.CheckObject (L, 1, typeof(LuaFramework.GameManager));
			obj.ExitGame ();
			return 0;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception (L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))] 
	static int StartRequestAdvertisingIdentifier (System.IntPtr L)
	{
		try {
			LuaInterface.ToLua.CheckArgsCount (L, 1);
			LuaFramework.GameManager obj = (LuaFramework.GameManager)LuaInterface.ToLua.CheckObject (L, 1, typeof(LuaFramework.GameManager));
			obj.StartRequestAdvertisingIdentifier ();
			return 0;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception (L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))] 
	static int GetTotalMemoryUsed (System.IntPtr L)
	{
		try {
			LuaInterface.ToLua.CheckArgsCount (L, 1);
			LuaFramework.GameManager obj = (LuaFramework.GameManager)LuaInterface.ToLua.CheckObject (L, 1, typeof(LuaFramework.GameManager));
			// GetTotalMemoryUsed returns a 64-bit count, which is pushed as tolua's int64 value
			// rather than a plain Lua number.
			System.Int64 o = obj.GetTotalMemoryUsed ();
			LuaInterface.LuaDLL.tolua_pushint64 (L, o);
			// Exactly one result is left on the stack for the Lua caller.
			return 1;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception (L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))] 
	static int PrintTotalMemoryUsed (System.IntPtr L)
	{
		try {
			LuaInterface.ToLua.CheckArgsCount (L, 1);
			LuaFramework.GameManager obj = (LuaFramework.GameManager)LuaInterface.ToLua.CheckObject (L, 1, typeof(LuaFramework.GameManager));
			obj.PrintTotalMemoryUsed ();
			return 0;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception (L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))] 
	static int ShowAlert (System.IntPtr L)
	{
		try {
			// Four slots are expected: self, the message string, a boolean, and the confirm
			// callback.
			LuaInterface.ToLua.CheckArgsCount (L, 4);
			LuaFramework.GameManager obj = (LuaFramework.GameManager)LuaInterface.ToLua.CheckObject (L, 1, typeof(LuaFramework.GameManager));
			string arg0 = LuaInterface.ToLua.CheckString (L, 2);
			bool arg1 = LuaInterface.LuaDLL.luaL_checkboolean (L, 3);
			LuaFramework.GameManager.AlertConfirmCallback arg2 = null;
			LuaInterface.LuaTypes funcType4 = LuaInterface.LuaDLL.lua_type (L, 4);
			// A non-function in slot 4 must already be an AlertConfirmCallback object, such as one
			// made through the AlertConfirmCallback constructor registered above. Otherwise
			// CheckObject raises an error.
			if (funcType4 != LuaInterface.LuaTypes.LUA_TFUNCTION)  {
				arg2 = (LuaFramework.GameManager.AlertConfirmCallback)LuaInterface.ToLua.CheckObject (L, 4, typeof(LuaFramework.GameManager.AlertConfirmCallback));
			} else {
				// A raw Lua function is wrapped into a new AlertConfirmCallback delegate, so
				// GameManager can call back into Lua when the alert is confirmed.
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction (L, 4);
				arg2 = DelegateFactory.CreateDelegate (typeof(LuaFramework.GameManager.AlertConfirmCallback), func) as LuaFramework.GameManager.AlertConfirmCallback;
			}

			obj.ShowAlert (arg0, arg1, arg2);
			return 0;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception (L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))] 
	static int CloseAlert (System.IntPtr L)
	{
		try {
			LuaInterface.ToLua.CheckArgsCount (L, 1);
			LuaFramework.GameManager obj = (LuaFramework.GameManager)LuaInterface.ToLua.CheckObject (L, 1, typeof(LuaFramework.GameManager));
			obj.CloseAlert ();
			return 0;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception (L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))] 
	static int SetAlertTextFont (System.IntPtr L)
	{
		try {
			LuaInterface.ToLua.CheckArgsCount (L, 2);
			LuaFramework.GameManager obj = (LuaFramework.GameManager)LuaInterface.ToLua.CheckObject (L, 1, typeof(LuaFramework.GameManager));
			// CheckUnityObject requires a UnityEngine.Font in slot 2 and rejects other types with
			// a Lua error.
			UnityEngine.Font arg0 = (UnityEngine.Font)LuaInterface.ToLua.CheckUnityObject (L, 2, typeof(UnityEngine.Font));
			obj.SetAlertTextFont (arg0);
			return 0;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception (L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))] 
	static int ShowLoadingIndicator (System.IntPtr L)
	{
		try {
			LuaInterface.ToLua.CheckArgsCount (L, 1);
			LuaFramework.GameManager obj = (LuaFramework.GameManager)LuaInterface.ToLua.CheckObject (L, 1, typeof(LuaFramework.GameManager));
			obj.ShowLoadingIndicator ();
			return 0;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception (L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))] 
	static int CloseLoadingIndicator (System.IntPtr L)
	{
		try {
			LuaInterface.ToLua.CheckArgsCount (L, 1);
			LuaFramework.GameManager obj = (LuaFramework.GameManager)LuaInterface.ToLua.CheckObject (L, 1, typeof(LuaFramework.GameManager));
			obj.CloseLoadingIndicator ();
			return 0;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception (L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))] 
	static int RunActionInUnityThread (System.IntPtr L)
	{
		try {
			LuaInterface.ToLua.CheckArgsCount (L, 2);
			LuaFramework.GameManager obj = (LuaFramework.GameManager)LuaInterface.ToLua.CheckObject (L, 1, typeof(LuaFramework.GameManager));
			System.Action arg0 = null;
			// Lua callers may pass either a plain function or an existing System.Action object.
			// The type test picks the conversion path.
			LuaInterface.LuaTypes funcType2 = LuaInterface.LuaDLL.lua_type (L, 2);
			if (funcType2 != LuaInterface.LuaTypes.LUA_TFUNCTION)  {
				arg0 = (System.Action)LuaInterface.ToLua.CheckObject (L, 2, typeof(System.Action));
			} else {
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction (L, 2);
				arg0 = DelegateFactory.CreateDelegate (typeof(System.Action), func) as System.Action;
			}

			obj.RunActionInUnityThread (arg0);
			return 0;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception (L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))] 
	static int RunActionInUnityThreadWithDelay (System.IntPtr L)
	{
		try {
			LuaInterface.ToLua.CheckArgsCount (L, 3);
			LuaFramework.GameManager obj = (LuaFramework.GameManager)LuaInterface.ToLua.CheckObject (L, 1, typeof(LuaFramework.GameManager));
			// Lua numbers are doubles and are narrowed to float here. A delay of 0.1, for example,
			// arrives as the nearest float value.
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber (L, 2);
			System.Action arg1 = null;
			// The callback sits in slot 3 here, after self and the delay, so the type test looks
			// there.
			LuaInterface.LuaTypes funcType3 = LuaInterface.LuaDLL.lua_type (L, 3);
			if (funcType3 != LuaInterface.LuaTypes.LUA_TFUNCTION)  {
				arg1 = (System.Action)LuaInterface.ToLua.CheckObject (L, 3, typeof(System.Action));
			} else {
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction (L, 3);
				arg1 = DelegateFactory.CreateDelegate (typeof(System.Action), func) as System.Action;
			}

			obj.RunActionInUnityThreadWithDelay (arg0, arg1);
			return 0;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception (L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))] 
	static int RunActionInBackgroundThread (System.IntPtr L)
	{
		try {
			// Same argument shape as RunActionInUnityThread: self, then a function or an Action
			// object.
			LuaInterface.ToLua.CheckArgsCount (L, 2);
			LuaFramework.GameManager obj = (LuaFramework.GameManager)LuaInterface.ToLua.CheckObject (L, 1, typeof(LuaFramework.GameManager));
			System.Action arg0 = null;
			LuaInterface.LuaTypes funcType2 = LuaInterface.LuaDLL.lua_type (L, 2);
			if (funcType2 != LuaInterface.LuaTypes.LUA_TFUNCTION)  {
				arg0 = (System.Action)LuaInterface.ToLua.CheckObject (L, 2, typeof(System.Action));
			} else {
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction (L, 2);
				arg0 = DelegateFactory.CreateDelegate (typeof(System.Action), func) as System.Action;
			}

			obj.RunActionInBackgroundThread (arg0);
			return 0;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception (L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))] 
	static int RunActionInBackgroundThreadWithDelay (System.IntPtr L)
	{
		try {
			// Same shape as the Unity-thread delayed variant: self, a numeric delay narrowed to
			// float, then the callback in slot 3.
			LuaInterface.ToLua.CheckArgsCount (L, 3);
			LuaFramework.GameManager obj = (LuaFramework.GameManager)LuaInterface.ToLua.CheckObject (L, 1, typeof(LuaFramework.GameManager));
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber (L, 2);
			System.Action arg1 = null;
			LuaInterface.LuaTypes funcType3 = LuaInterface.LuaDLL.lua_type (L, 3);
			if (funcType3 != LuaInterface.LuaTypes.LUA_TFUNCTION)  {
				arg1 = (System.Action)LuaInterface.ToLua.CheckObject (L, 3, typeof(System.Action));
			} else {
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction (L, 3);
				arg1 = DelegateFactory.CreateDelegate (typeof(System.Action), func) as System.Action;
			}

			obj.RunActionInBackgroundThreadWithDelay (arg0, arg1);
			return 0;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception (L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))] 
	static int RemoteLog (System.IntPtr L)
	{
		try {
			// Slot 2 must be a string. CheckString raises a Lua error for other types.
			LuaInterface.ToLua.CheckArgsCount (L, 2);
			LuaFramework.GameManager obj = (LuaFramework.GameManager)LuaInterface.ToLua.CheckObject (L, 1, typeof(LuaFramework.GameManager));
			string arg0 = LuaInterface.ToLua.CheckString (L, 2);
			obj.RemoteLog (arg0);
			return 0;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception (L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))] 
	static int SNSCB_log (System.IntPtr L)
	{
		try {
			// Same shape as RemoteLog: self plus one string argument.
			LuaInterface.ToLua.CheckArgsCount (L, 2);
			LuaFramework.GameManager obj = (LuaFramework.GameManager)LuaInterface.ToLua.CheckObject (L, 1, typeof(LuaFramework.GameManager));
			string arg0 = LuaInterface.ToLua.CheckString (L, 2);
			obj.SNSCB_log (arg0);
			return 0;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception (L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))] 
	static int op_Equality (System.IntPtr L)
	{
		try {
			LuaInterface.ToLua.CheckArgsCount (L, 2);
			// ToObject does no type check, so either operand that is not a UnityEngine.Object
			// makes the cast throw and becomes a Lua error.
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject (L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject (L, 2);
			// Casting both sides to UnityEngine.Object selects Unity's overloaded ==, under which
			// a destroyed object compares equal to null.
			bool o = arg0 == arg1;
			LuaInterface.LuaDLL.lua_pushboolean (L, o);
			return 1;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception (L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))] 
	static int get_advertisingIdentifier (System.IntPtr L)
	{
		// o is declared outside the try so the catch can tell a nil receiver from any other
		// failure.
		object o = null;

		try {
			// Getters use ToObject without a type check. A wrong receiver type shows up as a cast
			// exception, reported with that exception's message.
			o = LuaInterface.ToLua.ToObject (L, 1);
			LuaFramework.GameManager obj = (LuaFramework.GameManager)o;
			string ret = obj.advertisingIdentifier;
			LuaInterface.LuaDLL.lua_pushstring (L, ret);
			return 1;
		} catch (System.Exception e) {
			// When slot 1 held nil, the error reads like a native Lua indexing error. Otherwise
			// the exception's own message is used.
			return LuaInterface.LuaDLL.toluaL_exception (L, e, o == null ? "attempt to index advertisingIdentifier on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))] 
	static int get_advertisingTrackingEnabled (System.IntPtr L)
	{
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject (L, 1);
			LuaFramework.GameManager obj = (LuaFramework.GameManager)o;
			// Pushed as a Lua boolean, so scripts get true or false rather than a number.
			bool ret = obj.advertisingTrackingEnabled;
			LuaInterface.LuaDLL.lua_pushboolean (L, ret);
			return 1;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception (L, e, o == null ? "attempt to index advertisingTrackingEnabled on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))] 
	static int get_isRemoteLogEnabled (System.IntPtr L)
	{
		object o = null;

		try {
			// Same pattern as the other getters: a nil receiver yields the indexing message, and
			// other failures pass their exception message.
			o = LuaInterface.ToLua.ToObject (L, 1);
			LuaFramework.GameManager obj = (LuaFramework.GameManager)o;
			bool ret = obj.isRemoteLogEnabled;
			LuaInterface.LuaDLL.lua_pushboolean (L, ret);
			return 1;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception (L, e, o == null ? "attempt to index isRemoteLogEnabled on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))] 
	static int get_purchaseReceipt (System.IntPtr L)
	{
		// Reading the event never exposes its current handlers. Lua only gets an EventObject
		// naming the event, with no try block, since nothing here can throw from GameManager.
		LuaInterface.ToLua.Push (L, new LuaInterface.EventObject ("LuaFramework.GameManager.purchaseReceipt"));
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))] 
	static int set_purchaseReceipt (System.IntPtr L)
	{
		try {
			// Unlike the getters, the receiver is type-checked, so a wrong object in slot 1 fails
			// before any event change.
			LuaFramework.GameManager obj = (LuaFramework.GameManager)LuaInterface.ToLua.CheckObject (L, 1, typeof(LuaFramework.GameManager));
			LuaInterface.EventObject op = null;
			// Only userdata is accepted as the new value. A plain assignment such as a function or
			// nil is rejected with the error below, so handlers cannot be replaced wholesale.
			if (LuaInterface.LuaDLL.lua_isuserdata (L, 2) != 0)
				op = (LuaInterface.EventObject)LuaInterface.ToLua.ToObject (L, 2);
			else
				return LuaInterface.LuaDLL.luaL_throw (L, "The event 'LuaFramework.GameManager.purchaseReceipt' can only appear on the left hand side of += or -= when used outside of the type 'LuaFramework.GameManager'");

			// Add wraps op.func in a fresh VoidDelegate and subscribes it. op.func is kept alive
			// because the new delegate now refers to it.
			if (op.op == LuaInterface.EventOp.Add) {
				LuaFramework.GameManager.VoidDelegate ev = (LuaFramework.GameManager.VoidDelegate)DelegateFactory.CreateDelegate (typeof(LuaFramework.GameManager.VoidDelegate), op.func);
				obj.purchaseReceipt += ev;
			} else if (op.op == LuaInterface.EventOp.Sub) {
				// Remove cannot build a new delegate to subtract, since it would not equal the one
				// added earlier. Instead it reads the event's current delegate through
				// LuaMisc.GetEventHandler and searches its handlers.
				LuaFramework.GameManager.VoidDelegate ev = (LuaFramework.GameManager.VoidDelegate)LuaInterface.LuaMisc.GetEventHandler (obj, typeof(LuaFramework.GameManager), "purchaseReceipt");
				// With no subscribers, an empty array makes the loop below do nothing, and the
				// request ends without removing anything.
				System.Delegate[] ds = ev == null ? new System.Delegate[0] : ev.GetInvocationList ();
				LuaInterface.LuaState state = LuaInterface.LuaState.Get (L);

				for (int i = 0; i < ds.Length; i++) {
					ev = (LuaFramework.GameManager.VoidDelegate)ds[i];
					LuaInterface.LuaDelegate ld = ev.Target as LuaInterface.LuaDelegate;

					// Handlers are matched by the Lua function they wrap. Delegates created from
					// C# have no LuaDelegate target and are skipped.
					if (ld != null && ld.func == op.func) {
						// Only the first matching handler is removed. A function added twice needs
						// two -= operations to be fully detached.
						obj.purchaseReceipt -= ev;
						// The removed handler's own function reference is handed to the state for
						// delayed disposal rather than released immediately.
						state.DelayDispose (ld.func);
						break;
					}
				}

				// The function carried by the remove request was only needed for matching, so it
				// is disposed whether or not a handler was found.
				op.func.Dispose ();
			}

			return 0;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception (L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))] 
	static int LuaFramework_GameManager_AlertConfirmCallback (System.IntPtr L)
	{
		try {
			// The argument count chooses between a plain function and a function bound to a self
			// table.
			int count = LuaInterface.LuaDLL.lua_gettop (L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction (L, 1);

			// With one argument, the delegate calls the function directly. For example,
			// AlertConfirmCallback(f) yields a delegate that invokes f.
			if (count == 1) {
				System.Delegate d = DelegateFactory.CreateDelegate (typeof(LuaFramework.GameManager.AlertConfirmCallback), func);
				LuaInterface.ToLua.Push (L, d);
			} else {
				// With two or more arguments, slot 2 must be a table, which the delegate passes as
				// self, so AlertConfirmCallback(obj.method, obj) behaves like a method call.
				// Arguments beyond slot 2 are ignored.
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable (L, 2);
				System.Delegate d = DelegateFactory.CreateDelegate (typeof(LuaFramework.GameManager.AlertConfirmCallback), func, self);
				LuaInterface.ToLua.Push (L, d);
			}

			// The new delegate is the single value returned to Lua, ready to pass to ShowAlert.
			return 1;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception (L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))] 
	static int LuaFramework_GameManager_VoidDelegate (System.IntPtr L)
	{
		try {
			// Mirrors the AlertConfirmCallback constructor: one argument binds a bare function,
			// and a second argument must be a table used as self.
			int count = LuaInterface.LuaDLL.lua_gettop (L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction (L, 1);

			if (count == 1) {
				System.Delegate d = DelegateFactory.CreateDelegate (typeof(LuaFramework.GameManager.VoidDelegate), func);
				LuaInterface.ToLua.Push (L, d);
			} else {
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable (L, 2);
				// The self-bound VoidDelegate made here can be handed to any GameManager member
				// that takes a VoidDelegate.
				System.Delegate d = DelegateFactory.CreateDelegate (typeof(LuaFramework.GameManager.VoidDelegate), func, self);
				LuaInterface.ToLua.Push (L, d);
			}

			// One value, the delegate, is left on the stack for the caller.
			return 1;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception (L, e, null);
		}
	}
}
