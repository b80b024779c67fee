/// <summary>
/// Exposes EventTriggerAdapter to Lua through tolua. Register builds the class table with
/// EventTrigger as its base and binds each static callback below to a Lua name. Every callback
/// reads its arguments from the Lua stack at L, calls into the adapter, pushes any result and
/// returns how many values it pushed. Any C# exception is turned into a Lua error instead of
/// propagating. The eight handler fields are reached through getter/setter pairs: the getter hands
/// out a named EventObject, and the setter applies the add or remove that object carries to the
/// adapter's delegate field.
/// </summary>
public class EventTriggerAdapterWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// Every RegFunction and RegVar call below attaches to the class opened here, so they must
		// stay between BeginClass and EndClass. Passing EventTrigger as the base type links this
		// class to its base class table, so inherited members are not bound again here.
		L.BeginClass(typeof(EventTriggerAdapter), typeof(UnityEngine.EventSystems.EventTrigger), null);
		// Get is registered like the instance methods, but its callback takes a GameObject rather
		// than an adapter as its only argument.
		L.RegFunction("Get", new LuaInterface.LuaCSFunction(EventTriggerAdapterWrap.Get));
		L.RegFunction("OnPointerClick", new LuaInterface.LuaCSFunction(EventTriggerAdapterWrap.OnPointerClick));
		L.RegFunction("OnPointerDown", new LuaInterface.LuaCSFunction(EventTriggerAdapterWrap.OnPointerDown));
		L.RegFunction("OnPointerEnter", new LuaInterface.LuaCSFunction(EventTriggerAdapterWrap.OnPointerEnter));
		L.RegFunction("OnPointerExit", new LuaInterface.LuaCSFunction(EventTriggerAdapterWrap.OnPointerExit));
		L.RegFunction("OnPointerUp", new LuaInterface.LuaCSFunction(EventTriggerAdapterWrap.OnPointerUp));
		L.RegFunction("OnEndDrag", new LuaInterface.LuaCSFunction(EventTriggerAdapterWrap.OnEndDrag));
		// __eq and __tostring are Lua metamethods: == between two wrapped values goes to
		// op_Equality, and tostring goes to the shared ToLua helper.
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(EventTriggerAdapterWrap.op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		// Each RegVar pairs a getter with a setter for one delegate field. The getter gives Lua an
		// EventObject. The setter expects an EventObject back, carrying an op and a func, and uses
		// them to add or remove a handler.
		L.RegVar("onClick", new LuaInterface.LuaCSFunction(EventTriggerAdapterWrap.get_onClick), new LuaInterface.LuaCSFunction(EventTriggerAdapterWrap.set_onClick));
		L.RegVar("onDown", new LuaInterface.LuaCSFunction(EventTriggerAdapterWrap.get_onDown), new LuaInterface.LuaCSFunction(EventTriggerAdapterWrap.set_onDown));
		L.RegVar("onEnter", new LuaInterface.LuaCSFunction(EventTriggerAdapterWrap.get_onEnter), new LuaInterface.LuaCSFunction(EventTriggerAdapterWrap.set_onEnter));
		L.RegVar("onExit", new LuaInterface.LuaCSFunction(EventTriggerAdapterWrap.get_onExit), new LuaInterface.LuaCSFunction(EventTriggerAdapterWrap.set_onExit));
		L.RegVar("onUp", new LuaInterface.LuaCSFunction(EventTriggerAdapterWrap.get_onUp), new LuaInterface.LuaCSFunction(EventTriggerAdapterWrap.set_onUp));
		L.RegVar("onSelect", new LuaInterface.LuaCSFunction(EventTriggerAdapterWrap.get_onSelect), new LuaInterface.LuaCSFunction(EventTriggerAdapterWrap.set_onSelect));
		L.RegVar("onUpdateSelect", new LuaInterface.LuaCSFunction(EventTriggerAdapterWrap.get_onUpdateSelect), new LuaInterface.LuaCSFunction(EventTriggerAdapterWrap.set_onUpdateSelect));
		L.RegVar("onEndDrag", new LuaInterface.LuaCSFunction(EventTriggerAdapterWrap.get_onEndDrag), new LuaInterface.LuaCSFunction(EventTriggerAdapterWrap.set_onEndDrag));
		// VoidDelegate is registered as a function, so Lua code calls it to build an
		// EventTriggerAdapter.VoidDelegate from a Lua function, optionally bound to a self table.
		L.RegFunction("VoidDelegate", new LuaInterface.LuaCSFunction(EventTriggerAdapterWrap.EventTriggerAdapter_VoidDelegate));
		L.EndClass();
	}
	/// <summary>
	/// Lua signature Get(gameObject). Exactly one argument is required and it must be a GameObject,
	/// otherwise a Lua error is raised. Returns 1 because the adapter from EventTriggerAdapter.Get
	/// is left on the stack.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Get(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			UnityEngine.GameObject gameObject = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			EventTriggerAdapter obj = EventTriggerAdapter.Get(gameObject);
			// The cast to UnityEngine.Object selects the Push overload for Unity objects instead
			// of the general object overload.
			LuaInterface.ToLua.Push(L, (UnityEngine.Object)obj);
			result = 1;
		}
		catch (System.Exception e)
		{
			// Any exception, including a failed argument check, is converted by toluaL_exception
			// into a Lua error, and its return value becomes this callback's result.
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Lua signature OnPointerClick(self, eventData) with exactly two arguments. Index 1 must be an
	/// EventTriggerAdapter and index 2 a PointerEventData, each type-checked before the call.
	/// Returns 0 because nothing is pushed back to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OnPointerClick(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			EventTriggerAdapter eventTriggerAdapter = (EventTriggerAdapter)LuaInterface.ToLua.CheckObject(L, 1, typeof(EventTriggerAdapter));
			UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			// The adapter is only reached after both checks pass, so a bad argument never produces
			// a partial call.
			eventTriggerAdapter.OnPointerClick(eventData);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Same shape as OnPointerClick, forwarding to the adapter's OnPointerDown. A wrong argument
	/// count or type raises a Lua error before the adapter is touched.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OnPointerDown(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			EventTriggerAdapter eventTriggerAdapter = (EventTriggerAdapter)LuaInterface.ToLua.CheckObject(L, 1, typeof(EventTriggerAdapter));
			UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			eventTriggerAdapter.OnPointerDown(eventData);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Same shape as OnPointerClick, forwarding a checked PointerEventData to OnPointerEnter and
	/// returning no values.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OnPointerEnter(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			EventTriggerAdapter eventTriggerAdapter = (EventTriggerAdapter)LuaInterface.ToLua.CheckObject(L, 1, typeof(EventTriggerAdapter));
			UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			eventTriggerAdapter.OnPointerEnter(eventData);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Same shape as OnPointerClick, forwarding to OnPointerExit. Exactly two arguments are
	/// accepted.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OnPointerExit(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			EventTriggerAdapter eventTriggerAdapter = (EventTriggerAdapter)LuaInterface.ToLua.CheckObject(L, 1, typeof(EventTriggerAdapter));
			UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			eventTriggerAdapter.OnPointerExit(eventData);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Same shape as OnPointerClick, forwarding to OnPointerUp and returning 0 values.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OnPointerUp(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			EventTriggerAdapter eventTriggerAdapter = (EventTriggerAdapter)LuaInterface.ToLua.CheckObject(L, 1, typeof(EventTriggerAdapter));
			UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			eventTriggerAdapter.OnPointerUp(eventData);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Same shape as OnPointerClick. The drag end also arrives as a PointerEventData and is passed
	/// to OnEndDrag.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OnEndDrag(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			EventTriggerAdapter eventTriggerAdapter = (EventTriggerAdapter)LuaInterface.ToLua.CheckObject(L, 1, typeof(EventTriggerAdapter));
			UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			eventTriggerAdapter.OnEndDrag(eventData);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Backs the __eq metamethod. Both operands are read with ToObject rather than CheckObject, so
	/// no type check runs first. An operand holding a value that is not a UnityEngine.Object makes
	/// the cast throw, and the catch turns that into a Lua error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int op_Equality(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object obj = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object lhs = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// Both variables are typed UnityEngine.Object, so this uses Unity's overloaded ==
			// operator. Under it, a destroyed object compares equal to null, which plain reference
			// equality would not do.
			bool b = obj == lhs;
			// The single boolean pushed here is the comparison result, which is why result is 1.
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
	/// Does not read the adapter at all. Every read of onClick from Lua pushes a fresh EventObject
	/// named after the field, so the delegate itself is never handed to Lua. There is no try block
	/// because nothing here checks arguments.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_onClick(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, new LuaInterface.EventObject("EventTriggerAdapter.onClick"));
		return 1;
	}
	/// <summary>
	/// Same as get_onClick for the onDown field: a new named EventObject on each read, 1 value
	/// returned.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_onDown(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, new LuaInterface.EventObject("EventTriggerAdapter.onDown"));
		return 1;
	}
	/// <summary>
	/// Same as get_onClick for onEnter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_onEnter(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, new LuaInterface.EventObject("EventTriggerAdapter.onEnter"));
		return 1;
	}
	/// <summary>
	/// Same as get_onClick for onExit.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_onExit(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, new LuaInterface.EventObject("EventTriggerAdapter.onExit"));
		return 1;
	}
	/// <summary>
	/// Same as get_onClick for onUp.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_onUp(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, new LuaInterface.EventObject("EventTriggerAdapter.onUp"));
		return 1;
	}
	/// <summary>
	/// Same as get_onClick for onSelect. The adapter has no matching OnSelect callback registered
	/// here, so this field is reachable from Lua only through the event pair.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_onSelect(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, new LuaInterface.EventObject("EventTriggerAdapter.onSelect"));
		return 1;
	}
	/// <summary>
	/// Same as get_onClick for onUpdateSelect, which likewise has no method binding here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_onUpdateSelect(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, new LuaInterface.EventObject("EventTriggerAdapter.onUpdateSelect"));
		return 1;
	}
	/// <summary>
	/// Same as get_onClick for onEndDrag.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_onEndDrag(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, new LuaInterface.EventObject("EventTriggerAdapter.onEndDrag"));
		return 1;
	}
	/// <summary>
	/// Setter for onClick, run when Lua assigns to the field. Index 1 must be an
	/// EventTriggerAdapter. Index 2 must be userdata, taken to be the EventObject whose op decides
	/// whether its func is added or removed. Returns 0 values on success.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_onClick(System.IntPtr L)
	{
		int result;
		try
		{
			EventTriggerAdapter eventTriggerAdapter = (EventTriggerAdapter)LuaInterface.ToLua.CheckObject(L, 1, typeof(EventTriggerAdapter));
			LuaInterface.EventObject eventObject = null;
			// A value that is not userdata, such as a plain function or nil, means Lua tried a
			// direct assignment. That is rejected, so Lua can only add or remove handlers and
			// never replace or clear the whole delegate.
			if (LuaInterface.LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				eventObject = (LuaInterface.EventObject)LuaInterface.ToLua.ToObject(L, 2);
			}
			else
			{
				result = LuaInterface.LuaDLL.luaL_throw(L, "The event 'EventTriggerAdapter.onClick' can only appear on the left hand side of += or -= when used outside of the type 'EventTriggerAdapter'");
				return result;
			}
			// Add wraps the Lua function in a new VoidDelegate and appends it. When onClick is
			// still null, Delegate.Combine returns the new delegate alone, so the first handler
			// needs no special case. An op that is neither Add nor Sub falls through both branches
			// and changes nothing.
			if (eventObject.op == LuaInterface.EventOp.Add)
			{
				EventTriggerAdapter.VoidDelegate value = (EventTriggerAdapter.VoidDelegate)DelegateFactory.CreateDelegate(typeof(EventTriggerAdapter.VoidDelegate), eventObject.func);
				eventTriggerAdapter.onClick = (EventTriggerAdapter.VoidDelegate)System.Delegate.Combine(eventTriggerAdapter.onClick, value);
			}
			else if (eventObject.op == LuaInterface.EventOp.Sub)
			{
				// For removal, the current handler is read through LuaMisc.GetEventHandler using
				// the field name "onClick". A null field becomes an empty array, so the loop below
				// is skipped.
				EventTriggerAdapter.VoidDelegate voidDelegate = (EventTriggerAdapter.VoidDelegate)LuaInterface.LuaMisc.GetEventHandler(eventTriggerAdapter, typeof(EventTriggerAdapter), "onClick");
				System.Delegate[] invocationList = voidDelegate == null ? new System.Delegate[0] : voidDelegate.GetInvocationList();
				LuaInterface.LuaState luaState = LuaInterface.LuaState.Get(L);
				// Each entry's Target is checked for a LuaDelegate whose func equals
				// eventObject.func. Entries added from C# have other targets and are passed over.
				// The loop stops at the first match, so only one entry goes per removal: with
				// handlers [f, g, f], one -= f leaves two entries.
				for (int i = 0; i < invocationList.Length; i++)
				{
					voidDelegate = (EventTriggerAdapter.VoidDelegate)invocationList[i];
					LuaInterface.LuaDelegate luaDelegate = voidDelegate.Target as LuaInterface.LuaDelegate;
					if (luaDelegate != null && luaDelegate.func == eventObject.func)
					{
						// Delegate.Remove returns a new combined delegate and leaves the
						// invocation list being iterated unchanged. The break right after keeps
						// the stale list from being used again.
						eventTriggerAdapter.onClick = (EventTriggerAdapter.VoidDelegate)System.Delegate.Remove(eventTriggerAdapter.onClick, voidDelegate);
						// The removed wrapper's function is handed to the state's DelayDispose
						// instead of being disposed here.
						luaState.DelayDispose(luaDelegate.func);
						break;
					}
				}
				// The func carried by the EventObject is disposed whether or not a match was
				// found, so every removal releases it.
				eventObject.func.Dispose();
			}
			result = 0;
		}
		catch (System.Exception e)
		{
			// Exceptions from the checks, the cast of index 2 or delegate creation all become Lua
			// errors here, and the field keeps whatever value it had before the failing step.
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Same protocol as set_onClick, applied to the onDown field.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_onDown(System.IntPtr L)
	{
		int result;
		try
		{
			EventTriggerAdapter eventTriggerAdapter = (EventTriggerAdapter)LuaInterface.ToLua.CheckObject(L, 1, typeof(EventTriggerAdapter));
			LuaInterface.EventObject eventObject = null;
			if (LuaInterface.LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				eventObject = (LuaInterface.EventObject)LuaInterface.ToLua.ToObject(L, 2);
			}
			else
			{
				result = LuaInterface.LuaDLL.luaL_throw(L, "The event 'EventTriggerAdapter.onDown' can only appear on the left hand side of += or -= when used outside of the type 'EventTriggerAdapter'");
				return result;
			}
			if (eventObject.op == LuaInterface.EventOp.Add)
			{
				EventTriggerAdapter.VoidDelegate value = (EventTriggerAdapter.VoidDelegate)DelegateFactory.CreateDelegate(typeof(EventTriggerAdapter.VoidDelegate), eventObject.func);
				eventTriggerAdapter.onDown = (EventTriggerAdapter.VoidDelegate)System.Delegate.Combine(eventTriggerAdapter.onDown, value);
			}
			else if (eventObject.op == LuaInterface.EventOp.Sub)
			{
				// The lookup string "onDown" must match the field name, or removal would read a
				// different or missing handler.
				EventTriggerAdapter.VoidDelegate voidDelegate = (EventTriggerAdapter.VoidDelegate)LuaInterface.LuaMisc.GetEventHandler(eventTriggerAdapter, typeof(EventTriggerAdapter), "onDown");
				System.Delegate[] invocationList = voidDelegate == null ? new System.Delegate[0] : voidDelegate.GetInvocationList();
				LuaInterface.LuaState luaState = LuaInterface.LuaState.Get(L);
				for (int i = 0; i < invocationList.Length; i++)
				{
					voidDelegate = (EventTriggerAdapter.VoidDelegate)invocationList[i];
					LuaInterface.LuaDelegate luaDelegate = voidDelegate.Target as LuaInterface.LuaDelegate;
					if (luaDelegate != null && luaDelegate.func == eventObject.func)
					{
						eventTriggerAdapter.onDown = (EventTriggerAdapter.VoidDelegate)System.Delegate.Remove(eventTriggerAdapter.onDown, voidDelegate);
						luaState.DelayDispose(luaDelegate.func);
						break;
					}
				}
				// As in set_onClick, the EventObject's func is released on every removal, matched
				// or not.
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
	/// Same protocol as set_onClick, applied to onEnter. A direct assignment is rejected with an
	/// error naming onEnter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_onEnter(System.IntPtr L)
	{
		int result;
		try
		{
			EventTriggerAdapter eventTriggerAdapter = (EventTriggerAdapter)LuaInterface.ToLua.CheckObject(L, 1, typeof(EventTriggerAdapter));
			LuaInterface.EventObject eventObject = null;
			if (LuaInterface.LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				eventObject = (LuaInterface.EventObject)LuaInterface.ToLua.ToObject(L, 2);
			}
			else
			{
				result = LuaInterface.LuaDLL.luaL_throw(L, "The event 'EventTriggerAdapter.onEnter' can only appear on the left hand side of += or -= when used outside of the type 'EventTriggerAdapter'");
				return result;
			}
			if (eventObject.op == LuaInterface.EventOp.Add)
			{
				EventTriggerAdapter.VoidDelegate value = (EventTriggerAdapter.VoidDelegate)DelegateFactory.CreateDelegate(typeof(EventTriggerAdapter.VoidDelegate), eventObject.func);
				eventTriggerAdapter.onEnter = (EventTriggerAdapter.VoidDelegate)System.Delegate.Combine(eventTriggerAdapter.onEnter, value);
			}
			else if (eventObject.op == LuaInterface.EventOp.Sub)
			{
				// Handler lookup by the name "onEnter". Only the first LuaDelegate wrapping the
				// same func is removed.
				EventTriggerAdapter.VoidDelegate voidDelegate = (EventTriggerAdapter.VoidDelegate)LuaInterface.LuaMisc.GetEventHandler(eventTriggerAdapter, typeof(EventTriggerAdapter), "onEnter");
				System.Delegate[] invocationList = voidDelegate == null ? new System.Delegate[0] : voidDelegate.GetInvocationList();
				LuaInterface.LuaState luaState = LuaInterface.LuaState.Get(L);
				for (int i = 0; i < invocationList.Length; i++)
				{
					voidDelegate = (EventTriggerAdapter.VoidDelegate)invocationList[i];
					LuaInterface.LuaDelegate luaDelegate = voidDelegate.Target as LuaInterface.LuaDelegate;
					if (luaDelegate != null && luaDelegate.func == eventObject.func)
					{
						eventTriggerAdapter.onEnter = (EventTriggerAdapter.VoidDelegate)System.Delegate.Remove(eventTriggerAdapter.onEnter, voidDelegate);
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
	/// Same protocol as set_onClick, applied to onExit.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_onExit(System.IntPtr L)
	{
		int result;
		try
		{
			EventTriggerAdapter eventTriggerAdapter = (EventTriggerAdapter)LuaInterface.ToLua.CheckObject(L, 1, typeof(EventTriggerAdapter));
			LuaInterface.EventObject eventObject = null;
			if (LuaInterface.LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				eventObject = (LuaInterface.EventObject)LuaInterface.ToLua.ToObject(L, 2);
			}
			else
			{
				result = LuaInterface.LuaDLL.luaL_throw(L, "The event 'EventTriggerAdapter.onExit' can only appear on the left hand side of += or -= when used outside of the type 'EventTriggerAdapter'");
				return result;
			}
			if (eventObject.op == LuaInterface.EventOp.Add)
			{
				EventTriggerAdapter.VoidDelegate value = (EventTriggerAdapter.VoidDelegate)DelegateFactory.CreateDelegate(typeof(EventTriggerAdapter.VoidDelegate), eventObject.func);
				eventTriggerAdapter.onExit = (EventTriggerAdapter.VoidDelegate)System.Delegate.Combine(eventTriggerAdapter.onExit, value);
			}
			else if (eventObject.op == LuaInterface.EventOp.Sub)
			{
				// Lookup by "onExit". A null field yields an empty list, so removing from an empty
				// event only disposes the passed func.
				EventTriggerAdapter.VoidDelegate voidDelegate = (EventTriggerAdapter.VoidDelegate)LuaInterface.LuaMisc.GetEventHandler(eventTriggerAdapter, typeof(EventTriggerAdapter), "onExit");
				System.Delegate[] invocationList = voidDelegate == null ? new System.Delegate[0] : voidDelegate.GetInvocationList();
				LuaInterface.LuaState luaState = LuaInterface.LuaState.Get(L);
				for (int i = 0; i < invocationList.Length; i++)
				{
					voidDelegate = (EventTriggerAdapter.VoidDelegate)invocationList[i];
					LuaInterface.LuaDelegate luaDelegate = voidDelegate.Target as LuaInterface.LuaDelegate;
					if (luaDelegate != null && luaDelegate.func == eventObject.func)
					{
						eventTriggerAdapter.onExit = (EventTriggerAdapter.VoidDelegate)System.Delegate.Remove(eventTriggerAdapter.onExit, voidDelegate);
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
	/// Same protocol as set_onClick, applied to onUp.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_onUp(System.IntPtr L)
	{
		int result;
		try
		{
			EventTriggerAdapter eventTriggerAdapter = (EventTriggerAdapter)LuaInterface.ToLua.CheckObject(L, 1, typeof(EventTriggerAdapter));
			LuaInterface.EventObject eventObject = null;
			if (LuaInterface.LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				eventObject = (LuaInterface.EventObject)LuaInterface.ToLua.ToObject(L, 2);
			}
			else
			{
				result = LuaInterface.LuaDLL.luaL_throw(L, "The event 'EventTriggerAdapter.onUp' can only appear on the left hand side of += or -= when used outside of the type 'EventTriggerAdapter'");
				return result;
			}
			if (eventObject.op == LuaInterface.EventOp.Add)
			{
				EventTriggerAdapter.VoidDelegate value = (EventTriggerAdapter.VoidDelegate)DelegateFactory.CreateDelegate(typeof(EventTriggerAdapter.VoidDelegate), eventObject.func);
				eventTriggerAdapter.onUp = (EventTriggerAdapter.VoidDelegate)System.Delegate.Combine(eventTriggerAdapter.onUp, value);
			}
			else if (eventObject.op == LuaInterface.EventOp.Sub)
			{
				// Lookup by "onUp", followed by the first-match removal and DelayDispose described
				// in set_onClick.
				EventTriggerAdapter.VoidDelegate voidDelegate = (EventTriggerAdapter.VoidDelegate)LuaInterface.LuaMisc.GetEventHandler(eventTriggerAdapter, typeof(EventTriggerAdapter), "onUp");
				System.Delegate[] invocationList = voidDelegate == null ? new System.Delegate[0] : voidDelegate.GetInvocationList();
				LuaInterface.LuaState luaState = LuaInterface.LuaState.Get(L);
				for (int i = 0; i < invocationList.Length; i++)
				{
					voidDelegate = (EventTriggerAdapter.VoidDelegate)invocationList[i];
					LuaInterface.LuaDelegate luaDelegate = voidDelegate.Target as LuaInterface.LuaDelegate;
					if (luaDelegate != null && luaDelegate.func == eventObject.func)
					{
						eventTriggerAdapter.onUp = (EventTriggerAdapter.VoidDelegate)System.Delegate.Remove(eventTriggerAdapter.onUp, voidDelegate);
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
	/// Same protocol as set_onClick, applied to onSelect.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_onSelect(System.IntPtr L)
	{
		int result;
		try
		{
			EventTriggerAdapter eventTriggerAdapter = (EventTriggerAdapter)LuaInterface.ToLua.CheckObject(L, 1, typeof(EventTriggerAdapter));
			LuaInterface.EventObject eventObject = null;
			if (LuaInterface.LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				eventObject = (LuaInterface.EventObject)LuaInterface.ToLua.ToObject(L, 2);
			}
			else
			{
				result = LuaInterface.LuaDLL.luaL_throw(L, "The event 'EventTriggerAdapter.onSelect' can only appear on the left hand side of += or -= when used outside of the type 'EventTriggerAdapter'");
				return result;
			}
			if (eventObject.op == LuaInterface.EventOp.Add)
			{
				EventTriggerAdapter.VoidDelegate value = (EventTriggerAdapter.VoidDelegate)DelegateFactory.CreateDelegate(typeof(EventTriggerAdapter.VoidDelegate), eventObject.func);
				eventTriggerAdapter.onSelect = (EventTriggerAdapter.VoidDelegate)System.Delegate.Combine(eventTriggerAdapter.onSelect, value);
			}
			else if (eventObject.op == LuaInterface.EventOp.Sub)
			{
				// Lookup by "onSelect". Entries whose Target is not a LuaDelegate are skipped and
				// left attached.
				EventTriggerAdapter.VoidDelegate voidDelegate = (EventTriggerAdapter.VoidDelegate)LuaInterface.LuaMisc.GetEventHandler(eventTriggerAdapter, typeof(EventTriggerAdapter), "onSelect");
				System.Delegate[] invocationList = voidDelegate == null ? new System.Delegate[0] : voidDelegate.GetInvocationList();
				LuaInterface.LuaState luaState = LuaInterface.LuaState.Get(L);
				for (int i = 0; i < invocationList.Length; i++)
				{
					voidDelegate = (EventTriggerAdapter.VoidDelegate)invocationList[i];
					LuaInterface.LuaDelegate luaDelegate = voidDelegate.Target as LuaInterface.LuaDelegate;
					if (luaDelegate != null && luaDelegate.func == eventObject.func)
					{
						eventTriggerAdapter.onSelect = (EventTriggerAdapter.VoidDelegate)System.Delegate.Remove(eventTriggerAdapter.onSelect, voidDelegate);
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
	/// Same protocol as set_onClick, applied to onUpdateSelect.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_onUpdateSelect(System.IntPtr L)
	{
		int result;
		try
		{
			EventTriggerAdapter eventTriggerAdapter = (EventTriggerAdapter)LuaInterface.ToLua.CheckObject(L, 1, typeof(EventTriggerAdapter));
			LuaInterface.EventObject eventObject = null;
			if (LuaInterface.LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				eventObject = (LuaInterface.EventObject)LuaInterface.ToLua.ToObject(L, 2);
			}
			else
			{
				result = LuaInterface.LuaDLL.luaL_throw(L, "The event 'EventTriggerAdapter.onUpdateSelect' can only appear on the left hand side of += or -= when used outside of the type 'EventTriggerAdapter'");
				return result;
			}
			if (eventObject.op == LuaInterface.EventOp.Add)
			{
				EventTriggerAdapter.VoidDelegate value = (EventTriggerAdapter.VoidDelegate)DelegateFactory.CreateDelegate(typeof(EventTriggerAdapter.VoidDelegate), eventObject.func);
				eventTriggerAdapter.onUpdateSelect = (EventTriggerAdapter.VoidDelegate)System.Delegate.Combine(eventTriggerAdapter.onUpdateSelect, value);
			}
			else if (eventObject.op == LuaInterface.EventOp.Sub)
			{
				// Lookup by "onUpdateSelect". Delegate.Remove below replaces the field with the
				// shortened delegate, or null when the last entry is removed.
				EventTriggerAdapter.VoidDelegate voidDelegate = (EventTriggerAdapter.VoidDelegate)LuaInterface.LuaMisc.GetEventHandler(eventTriggerAdapter, typeof(EventTriggerAdapter), "onUpdateSelect");
				System.Delegate[] invocationList = voidDelegate == null ? new System.Delegate[0] : voidDelegate.GetInvocationList();
				LuaInterface.LuaState luaState = LuaInterface.LuaState.Get(L);
				for (int i = 0; i < invocationList.Length; i++)
				{
					voidDelegate = (EventTriggerAdapter.VoidDelegate)invocationList[i];
					LuaInterface.LuaDelegate luaDelegate = voidDelegate.Target as LuaInterface.LuaDelegate;
					if (luaDelegate != null && luaDelegate.func == eventObject.func)
					{
						eventTriggerAdapter.onUpdateSelect = (EventTriggerAdapter.VoidDelegate)System.Delegate.Remove(eventTriggerAdapter.onUpdateSelect, voidDelegate);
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
	/// Same protocol as set_onClick, applied to onEndDrag.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_onEndDrag(System.IntPtr L)
	{
		int result;
		try
		{
			EventTriggerAdapter eventTriggerAdapter = (EventTriggerAdapter)LuaInterface.ToLua.CheckObject(L, 1, typeof(EventTriggerAdapter));
			LuaInterface.EventObject eventObject = null;
			if (LuaInterface.LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				eventObject = (LuaInterface.EventObject)LuaInterface.ToLua.ToObject(L, 2);
			}
			else
			{
				result = LuaInterface.LuaDLL.luaL_throw(L, "The event 'EventTriggerAdapter.onEndDrag' can only appear on the left hand side of += or -= when used outside of the type 'EventTriggerAdapter'");
				return result;
			}
			if (eventObject.op == LuaInterface.EventOp.Add)
			{
				EventTriggerAdapter.VoidDelegate value = (EventTriggerAdapter.VoidDelegate)DelegateFactory.CreateDelegate(typeof(EventTriggerAdapter.VoidDelegate), eventObject.func);
				eventTriggerAdapter.onEndDrag = (EventTriggerAdapter.VoidDelegate)System.Delegate.Combine(eventTriggerAdapter.onEndDrag, value);
			}
			else if (eventObject.op == LuaInterface.EventOp.Sub)
			{
				// Lookup by "onEndDrag", then the same single-entry removal as the other setters.
				EventTriggerAdapter.VoidDelegate voidDelegate = (EventTriggerAdapter.VoidDelegate)LuaInterface.LuaMisc.GetEventHandler(eventTriggerAdapter, typeof(EventTriggerAdapter), "onEndDrag");
				System.Delegate[] invocationList = voidDelegate == null ? new System.Delegate[0] : voidDelegate.GetInvocationList();
				LuaInterface.LuaState luaState = LuaInterface.LuaState.Get(L);
				for (int i = 0; i < invocationList.Length; i++)
				{
					voidDelegate = (EventTriggerAdapter.VoidDelegate)invocationList[i];
					LuaInterface.LuaDelegate luaDelegate = voidDelegate.Target as LuaInterface.LuaDelegate;
					if (luaDelegate != null && luaDelegate.func == eventObject.func)
					{
						eventTriggerAdapter.onEndDrag = (EventTriggerAdapter.VoidDelegate)System.Delegate.Remove(eventTriggerAdapter.onEndDrag, voidDelegate);
						luaState.DelayDispose(luaDelegate.func);
						break;
					}
				}
				// Released unconditionally, as in every other setter.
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
	/// Lua-callable constructor for EventTriggerAdapter.VoidDelegate. Index 1 must be a Lua
	/// function. With exactly one argument, the delegate wraps it alone. Otherwise index 2 must be
	/// a table passed to DelegateFactory as self, and later arguments are not read. One delegate is
	/// pushed and 1 is returned.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int EventTriggerAdapter_VoidDelegate(System.IntPtr L)
	{
		int result;
		try
		{
			// count is taken before the function check. CheckLuaFunction runs in both branches, so
			// calling VoidDelegate() with no arguments fails here rather than in the table branch.
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);
			if (count == 1)
			{
				System.Delegate d = DelegateFactory.CreateDelegate(typeof(EventTriggerAdapter.VoidDelegate), func);
				LuaInterface.ToLua.Push(L, d);
			}
			else
			{
				// Reached for any count of 2 or more. VoidDelegate(fn, obj) binds obj as self,
				// while VoidDelegate(fn, 5) fails the table check and raises a Lua error.
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate d2 = DelegateFactory.CreateDelegate(typeof(EventTriggerAdapter.VoidDelegate), func, self);
				LuaInterface.ToLua.Push(L, d2);
			}
			result = 1;
		}
		catch (System.Exception e)
		{
			// Any failure in the checks or in DelegateFactory is reported to Lua as an error, and
			// no delegate is pushed.
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
}
