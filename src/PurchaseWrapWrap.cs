/*
 * Binds the static PurchaseWrap API into Lua through ToLua. Register declares the class, its
 * functions and three event-style variables, and factories for its nested delegate types. Each
 * function wrapper checks the argument count and types on the Lua stack, calls the matching static
 * PurchaseWrap method, pushes any result and returns how many values it pushed. Any C# exception
 * is turned into a Lua error by toluaL_exception. The event setters modify the static delegate
 * fields on PurchaseWrap, so handlers added from Lua and from C# share one invocation list.
 */
using System;
using LuaInterface;
using UnityEngine;

public class PurchaseWrapWrap
{
	/// <summary>
	/// Every RegFunction and RegVar call must sit between BeginClass and EndClass so it is attached
	/// to the PurchaseWrap table; typeof(object) is given as the base type.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(PurchaseWrap), typeof(object), null);
		L.RegFunction("pushReceiptInfo", new LuaCSFunction(PurchaseWrapWrap.pushReceiptInfo));
		L.RegFunction("popReceiptInfo", new LuaCSFunction(PurchaseWrapWrap.popReceiptInfo));
		L.RegFunction("eraseReceiptInfo", new LuaCSFunction(PurchaseWrapWrap.eraseReceiptInfo));
		L.RegFunction("Pay", new LuaCSFunction(PurchaseWrapWrap.Pay));
		L.RegFunction("InitializePurchasing", new LuaCSFunction(PurchaseWrapWrap.InitializePurchasing));
		L.RegFunction("GetlocalizedPriceWithID", new LuaCSFunction(PurchaseWrapWrap.GetlocalizedPriceWithID));
		L.RegFunction("GetCurrencyCodeWithID", new LuaCSFunction(PurchaseWrapWrap.GetCurrencyCodeWithID));
		// Lua reaches the constructor as PurchaseWrap.New(); no instance members are registered
		// here, so the object mainly serves identity and tostring.
		L.RegFunction("New", new LuaCSFunction(PurchaseWrapWrap._CreatePurchaseWrap));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// These three are static delegate fields bound as events: the getter only hands Lua a token
		// object and the setter does the real += / -= work on the delegate.
		L.RegVar("confirmPay", new LuaCSFunction(PurchaseWrapWrap.get_confirmPay), new LuaCSFunction(PurchaseWrapWrap.set_confirmPay));
		L.RegVar("failPay", new LuaCSFunction(PurchaseWrapWrap.get_failPay), new LuaCSFunction(PurchaseWrapWrap.set_failPay));
		L.RegVar("initPurchaseCallback", new LuaCSFunction(PurchaseWrapWrap.get_initPurchaseCallback), new LuaCSFunction(PurchaseWrapWrap.set_initPurchaseCallback));
		// These three names let Lua build typed delegate instances of PurchaseWrap's nested
		// delegate types from a Lua function, optionally bound to a table.
		L.RegFunction("_InitPurchaseCallBack", new LuaCSFunction(PurchaseWrapWrap.PurchaseWrap__InitPurchaseCallBack));
		L.RegFunction("_FailPay", new LuaCSFunction(PurchaseWrapWrap.PurchaseWrap__FailPay));
		L.RegFunction("_ConfirmPay", new LuaCSFunction(PurchaseWrapWrap.PurchaseWrap__ConfirmPay));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreatePurchaseWrap(IntPtr L)
	{
		int result;
		try
		{
			int count = LuaDLL.lua_gettop(L);
			if (count == 0)
			{
				PurchaseWrap obj = new PurchaseWrap();
				ToLua.PushObject(L, obj);
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to ctor method: PurchaseWrap.New");
			}
		}
		catch (Exception e)
		{
			// toluaL_exception raises the C# exception as a Lua error; every wrapper below ends
			// with the same catch.
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int pushReceiptInfo(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			PurchaseWrap.ReceiptInfo info = (PurchaseWrap.ReceiptInfo)ToLua.CheckObject(L, 1, typeof(PurchaseWrap.ReceiptInfo));
			PurchaseWrap.pushReceiptInfo(info);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int popReceiptInfo(IntPtr L)
	{
		int result;
		try
		{
			// Both arguments must be strings, token first and transaction ID second; the string
			// array result is pushed as one value.
			ToLua.CheckArgsCount(L, 2);
			string token = ToLua.CheckString(L, 1);
			string transID = ToLua.CheckString(L, 2);
			string[] v = PurchaseWrap.popReceiptInfo(token, transID);
			// The cast to Array selects the array overload of ToLua.Push rather than the object
			// one.
			ToLua.Push(L, (Array)v);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int eraseReceiptInfo(IntPtr L)
	{
		int result;
		try
		{
			// Exactly one string argument, the token; the call returns no values to Lua.
			ToLua.CheckArgsCount(L, 1);
			string token = ToLua.CheckString(L, 1);
			PurchaseWrap.eraseReceiptInfo(token);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Pay(IntPtr L)
	{
		int result;
		try
		{
			// Lua gets back the boolean from PurchaseWrap.Pay; the outcome of the purchase itself
			// arrives later through the confirmPay or failPay delegates.
			ToLua.CheckArgsCount(L, 2);
			// Argument order matters: the order ID is argument 1 and the product ID argument 2,
			// both checked as strings.
			string orderID = ToLua.CheckString(L, 1);
			string productID = ToLua.CheckString(L, 2);
			bool b = PurchaseWrap.Pay(orderID, productID);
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
	private static int InitializePurchasing(IntPtr L)
	{
		int result;
		try
		{
			// The third argument must convert to a string array through CheckStringArray, for
			// example a Lua table of strings; the other two are plain strings.
			ToLua.CheckArgsCount(L, 3);
			string name = ToLua.CheckString(L, 1);
			string filename = ToLua.CheckString(L, 2);
			string[] arr = ToLua.CheckStringArray(L, 3);
			PurchaseWrap.InitializePurchasing(name, filename, arr);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetlocalizedPriceWithID(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			string productID = ToLua.CheckString(L, 1);
			// The string from PurchaseWrap is pushed unchanged as the single return value.
			string s = PurchaseWrap.GetlocalizedPriceWithID(productID);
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
	private static int GetCurrencyCodeWithID(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			string productID = ToLua.CheckString(L, 1);
			// Same shape as GetlocalizedPriceWithID, returning the currency code string for the
			// product ID.
			string s = PurchaseWrap.GetCurrencyCodeWithID(productID);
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
	private static int get_confirmPay(IntPtr L)
	{
		// Each read creates a fresh EventObject that carries only the event name; the delegate
		// itself is never handed to Lua.
		ToLua.Push(L, new EventObject("PurchaseWrap.confirmPay"));
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_failPay(IntPtr L)
	{
		ToLua.Push(L, new EventObject("PurchaseWrap.failPay"));
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_initPurchaseCallback(IntPtr L)
	{
		ToLua.Push(L, new EventObject("PurchaseWrap.initPurchaseCallback"));
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_confirmPay(IntPtr L)
	{
		int result;
		try
		{
			EventObject eventObject = null;
			// The assigned value at stack index 2 must be userdata; assigning a plain function or
			// nil raises the error below, and userdata of another type fails the cast and is
			// reported by the catch.
			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				eventObject = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "The event 'PurchaseWrap.confirmPay' can only appear on the left hand side of += or -= when used outside of the type 'PurchaseWrap'");
				return result;
			}
			// Add wraps the Lua function in a new typed delegate and combines it onto the field;
			// combining onto a null field yields just that delegate, and adding the same function
			// twice leaves two entries.
			if (eventObject.op == EventOp.Add)
			{
				PurchaseWrap._ConfirmPay confirmPay = (PurchaseWrap._ConfirmPay)DelegateFactory.CreateDelegate(typeof(PurchaseWrap._ConfirmPay), eventObject.func);
				PurchaseWrap.confirmPay = (PurchaseWrap._ConfirmPay)Delegate.Combine(PurchaseWrap.confirmPay, confirmPay);
			}
			else if (eventObject.op == EventOp.Sub)
			{
				// If no handler is registered, this read is null and there is nothing to remove.
				PurchaseWrap._ConfirmPay confirmPay2 = (PurchaseWrap._ConfirmPay)LuaMisc.GetEventHandler(null, typeof(PurchaseWrap), "confirmPay");
				// The loop walks a snapshot of the invocation list, skips entries whose Target is
				// not a LuaDelegate (handlers added from C#), and removes only the first entry
				// whose func equals the passed function, so a function added twice needs two -=
				// operations.
				Delegate[] invocationList = confirmPay2 == null ? new System.Delegate[0] : confirmPay2.GetInvocationList();
				LuaState luaState = LuaState.Get(L);
				for (int i = 0; i < invocationList.Length; i++)
				{
					confirmPay2 = (PurchaseWrap._ConfirmPay)invocationList[i];
					LuaDelegate luaDelegate = confirmPay2.Target as LuaDelegate;
					if (luaDelegate != null && luaDelegate.func == eventObject.func)
					{
						PurchaseWrap.confirmPay = (PurchaseWrap._ConfirmPay)Delegate.Remove(PurchaseWrap.confirmPay, confirmPay2);
						// The removed handler's own LuaFunction is handed to the LuaState for
						// delayed disposal instead of being disposed here.
						luaState.DelayDispose(luaDelegate.func);
						break;
					}
				}
				// The function passed with -= was only used for the comparison, so it is disposed
				// whether or not a match was found.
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
	private static int set_failPay(IntPtr L)
	{
		int result;
		try
		{
			EventObject eventObject = null;
			// Same flow as set_confirmPay, acting on the failPay field and its _FailPay delegate
			// type.
			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				eventObject = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "The event 'PurchaseWrap.failPay' can only appear on the left hand side of += or -= when used outside of the type 'PurchaseWrap'");
				return result;
			}
			if (eventObject.op == EventOp.Add)
			{
				PurchaseWrap._FailPay failPay = (PurchaseWrap._FailPay)DelegateFactory.CreateDelegate(typeof(PurchaseWrap._FailPay), eventObject.func);
				PurchaseWrap.failPay = (PurchaseWrap._FailPay)Delegate.Combine(PurchaseWrap.failPay, failPay);
			}
			else if (eventObject.op == EventOp.Sub)
			{
				PurchaseWrap._FailPay failPay2 = (PurchaseWrap._FailPay)LuaMisc.GetEventHandler(null, typeof(PurchaseWrap), "failPay");
				Delegate[] invocationList = failPay2 == null ? new System.Delegate[0] : failPay2.GetInvocationList();
				LuaState luaState = LuaState.Get(L);
				for (int i = 0; i < invocationList.Length; i++)
				{
					failPay2 = (PurchaseWrap._FailPay)invocationList[i];
					LuaDelegate luaDelegate = failPay2.Target as LuaDelegate;
					// A handler matches only if it was built from a Lua function equal to the one
					// passed with -=.
					if (luaDelegate != null && luaDelegate.func == eventObject.func)
					{
						PurchaseWrap.failPay = (PurchaseWrap._FailPay)Delegate.Remove(PurchaseWrap.failPay, failPay2);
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
	private static int set_initPurchaseCallback(IntPtr L)
	{
		int result;
		try
		{
			EventObject eventObject = null;
			// Same flow as set_confirmPay, acting on the initPurchaseCallback field and its
			// _InitPurchaseCallBack delegate type.
			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				eventObject = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "The event 'PurchaseWrap.initPurchaseCallback' can only appear on the left hand side of += or -= when used outside of the type 'PurchaseWrap'");
				return result;
			}
			if (eventObject.op == EventOp.Add)
			{
				PurchaseWrap._InitPurchaseCallBack initPurchaseCallback = (PurchaseWrap._InitPurchaseCallBack)DelegateFactory.CreateDelegate(typeof(PurchaseWrap._InitPurchaseCallBack), eventObject.func);
				PurchaseWrap.initPurchaseCallback = (PurchaseWrap._InitPurchaseCallBack)Delegate.Combine(PurchaseWrap.initPurchaseCallback, initPurchaseCallback);
			}
			else if (eventObject.op == EventOp.Sub)
			{
				PurchaseWrap._InitPurchaseCallBack initPurchaseCallback2 = (PurchaseWrap._InitPurchaseCallBack)LuaMisc.GetEventHandler(null, typeof(PurchaseWrap), "initPurchaseCallback");
				Delegate[] invocationList = initPurchaseCallback2 == null ? new System.Delegate[0] : initPurchaseCallback2.GetInvocationList();
				LuaState luaState = LuaState.Get(L);
				for (int i = 0; i < invocationList.Length; i++)
				{
					initPurchaseCallback2 = (PurchaseWrap._InitPurchaseCallBack)invocationList[i];
					LuaDelegate luaDelegate = initPurchaseCallback2.Target as LuaDelegate;
					// Only the first matching entry is removed before the loop breaks.
					if (luaDelegate != null && luaDelegate.func == eventObject.func)
					{
						PurchaseWrap.initPurchaseCallback = (PurchaseWrap._InitPurchaseCallBack)Delegate.Remove(PurchaseWrap.initPurchaseCallback, initPurchaseCallback2);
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
	private static int PurchaseWrap__InitPurchaseCallBack(IntPtr L)
	{
		int result;
		try
		{
			int count = LuaDLL.lua_gettop(L);
			// Argument 1 must be a Lua function, so a call with no arguments raises here before
			// the count is used.
			LuaFunction func = ToLua.CheckLuaFunction(L, 1);
			// With one argument the delegate calls the function unbound; any other count takes the
			// table branch, so f(fn, tbl) binds tbl as self and a non-table second argument raises
			// an error.
			if (count == 1)
			{
				Delegate arg = DelegateFactory.CreateDelegate(typeof(PurchaseWrap._InitPurchaseCallBack), func);
				ToLua.Push(L, arg);
			}
			else
			{
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate arg2 = DelegateFactory.CreateDelegate(typeof(PurchaseWrap._InitPurchaseCallBack), func, self);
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
	private static int PurchaseWrap__FailPay(IntPtr L)
	{
		int result;
		try
		{
			int count = LuaDLL.lua_gettop(L);
			// Same factory logic as _InitPurchaseCallBack, producing a _FailPay delegate.
			LuaFunction func = ToLua.CheckLuaFunction(L, 1);
			if (count == 1)
			{
				Delegate arg = DelegateFactory.CreateDelegate(typeof(PurchaseWrap._FailPay), func);
				ToLua.Push(L, arg);
			}
			else
			{
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				// The table is passed to DelegateFactory as self, so the function is bound to that
				// table.
				Delegate arg2 = DelegateFactory.CreateDelegate(typeof(PurchaseWrap._FailPay), func, self);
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
	private static int PurchaseWrap__ConfirmPay(IntPtr L)
	{
		int result;
		try
		{
			int count = LuaDLL.lua_gettop(L);
			// Same factory logic as _InitPurchaseCallBack, producing a _ConfirmPay delegate.
			LuaFunction func = ToLua.CheckLuaFunction(L, 1);
			if (count == 1)
			{
				Delegate arg = DelegateFactory.CreateDelegate(typeof(PurchaseWrap._ConfirmPay), func);
				ToLua.Push(L, arg);
			}
			else
			{
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate arg2 = DelegateFactory.CreateDelegate(typeof(PurchaseWrap._ConfirmPay), func, self);
				// The pushed delegate can be passed to C# code expecting _ConfirmPay; either
				// branch leaves exactly one value on the stack.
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
}
