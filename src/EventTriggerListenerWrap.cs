/*
 * Exposes the EventTriggerListener component to Lua by registering static callbacks that move
 * values between the Lua stack and C#. Register builds the Lua class table and maps each
 * Lua-visible name to one of these callbacks. Each callback checks its arguments on the stack,
 * calls the matching C# member, pushes any result and returns how many values it pushed.
 * Exceptions are caught and turned into Lua errors. The event fields are exposed as properties:
 * reading one pushes a fresh EventObject, and assigning one applies that object's add or remove
 * operation to the listener's delegate field.
 */
using System;
using LuaInterface;

/// <summary>
/// Holds no state; every member is a static callback that gets its data from the Lua stack passed
/// in as L.
/// </summary>
public class EventTriggerListenerWrap
{
	/// <summary>
	/// Must run against a live LuaState. Every RegFunction and RegVar between BeginClass and
	/// EndClass is attached to the EventTriggerListener class table, so the order of the calls
	/// inside that pair does not matter, but nothing may be registered outside it.
	/// </summary>
	public static void Register(LuaState L)
	{
		// Passing EventTrigger as the base type links this table to the base class binding, so
		// members not registered here are looked up on EventTrigger.
		L.BeginClass(typeof(EventTriggerListener), typeof(UnityEngine.EventSystems.EventTrigger));
		L.RegFunction("Get", new LuaCSFunction(EventTriggerListenerWrap.Get));
		L.RegFunction("OnPointerClick", new LuaCSFunction(EventTriggerListenerWrap.OnPointerClick));
		L.RegFunction("OnPointerDown", new LuaCSFunction(EventTriggerListenerWrap.OnPointerDown));
		L.RegFunction("OnPointerEnter", new LuaCSFunction(EventTriggerListenerWrap.OnPointerEnter));
		L.RegFunction("OnPointerExit", new LuaCSFunction(EventTriggerListenerWrap.OnPointerExit));
		L.RegFunction("OnPointerUp", new LuaCSFunction(EventTriggerListenerWrap.OnPointerUp));
		L.RegFunction("OnSelect", new LuaCSFunction(EventTriggerListenerWrap.OnSelect));
		L.RegFunction("OnUpdateSelected", new LuaCSFunction(EventTriggerListenerWrap.OnUpdateSelected));
		L.RegFunction("OnDrag", new LuaCSFunction(EventTriggerListenerWrap.OnDrag));
		L.RegFunction("OnEndDrag", new LuaCSFunction(EventTriggerListenerWrap.OnEndDrag));
		L.RegFunction("removeAllClick", new LuaCSFunction(EventTriggerListenerWrap.removeAllClick));
		L.RegFunction("addClickByObj", new LuaCSFunction(EventTriggerListenerWrap.addClickByObj));
		// The __eq and __tostring metamethods make Lua == and tostring work on listener userdata.
		L.RegFunction("__eq", new LuaCSFunction(EventTriggerListenerWrap.op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// Each event is registered as a property with a getter and a setter rather than as a plain
		// field, so Lua reads and writes go through the EventObject protocol below.
		L.RegVar("onClick", new LuaCSFunction(EventTriggerListenerWrap.get_onClick), new LuaCSFunction(EventTriggerListenerWrap.set_onClick));
		L.RegVar("onDown", new LuaCSFunction(EventTriggerListenerWrap.get_onDown), new LuaCSFunction(EventTriggerListenerWrap.set_onDown));
		L.RegVar("onEnter", new LuaCSFunction(EventTriggerListenerWrap.get_onEnter), new LuaCSFunction(EventTriggerListenerWrap.set_onEnter));
		L.RegVar("onExit", new LuaCSFunction(EventTriggerListenerWrap.get_onExit), new LuaCSFunction(EventTriggerListenerWrap.set_onExit));
		L.RegVar("onUp", new LuaCSFunction(EventTriggerListenerWrap.get_onUp), new LuaCSFunction(EventTriggerListenerWrap.set_onUp));
		L.RegVar("onSelect", new LuaCSFunction(EventTriggerListenerWrap.get_onSelect), new LuaCSFunction(EventTriggerListenerWrap.set_onSelect));
		L.RegVar("onUpdateSelect", new LuaCSFunction(EventTriggerListenerWrap.get_onUpdateSelect), new LuaCSFunction(EventTriggerListenerWrap.set_onUpdateSelect));
		L.RegVar("onEndDrag", new LuaCSFunction(EventTriggerListenerWrap.get_onEndDrag), new LuaCSFunction(EventTriggerListenerWrap.set_onEndDrag));
		L.RegVar("onDrag", new LuaCSFunction(EventTriggerListenerWrap.get_onDrag), new LuaCSFunction(EventTriggerListenerWrap.set_onDrag));
		// The two delegate types are registered as functions on the class table, so Lua can build
		// a typed delegate from a function before passing it to C#.
		L.RegFunction("DragDelegate", new LuaCSFunction(EventTriggerListenerWrap.EventTriggerListener_DragDelegate));
		L.RegFunction("VoidDelegate", new LuaCSFunction(EventTriggerListenerWrap.EventTriggerListener_VoidDelegate));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Get(IntPtr L)
	{
		int result;
		try
		{
			// Exactly one argument, a GameObject, is required; a wrong count or type throws, and
			// the catch below turns that into a Lua error.
			ToLua.CheckArgsCount(L, 1);
			UnityEngine.GameObject go = (UnityEngine.GameObject)ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			// Lua gets back whatever listener EventTriggerListener.Get returns for that
			// GameObject, pushed as one value.
			EventTriggerListener obj = EventTriggerListener.Get(go);
			ToLua.Push(L, obj);
			// The return value tells Lua how many results were pushed, here one.
			result = 1;
		}
		catch (Exception ex)
		{
			// toluaL_exception raises the exception as a Lua error, and its return value is passed
			// back to Lua unchanged.
			result = LuaDLL.toluaL_exception(L, ex, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnPointerClick(IntPtr L)
	{
		int result;
		try
		{
			// Called as a method from Lua: slot 1 is the listener itself and slot 2 the event
			// data, so the count is two.
			ToLua.CheckArgsCount(L, 2);
			EventTriggerListener eventTriggerListener = (EventTriggerListener)ToLua.CheckObject(L, 1, typeof(EventTriggerListener));
			UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			eventTriggerListener.OnPointerClick(eventData);
			// The C# method returns nothing, so nothing is pushed and zero results are reported.
			result = 0;
		}
		catch (Exception ex)
		{
			result = LuaDLL.toluaL_exception(L, ex, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnPointerDown(IntPtr L)
	{
		int result;
		try
		{
			// Same two-argument layout as OnPointerClick: listener first, PointerEventData second.
			ToLua.CheckArgsCount(L, 2);
			EventTriggerListener eventTriggerListener = (EventTriggerListener)ToLua.CheckObject(L, 1, typeof(EventTriggerListener));
			UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			eventTriggerListener.OnPointerDown(eventData);
			result = 0;
		}
		catch (Exception ex)
		{
			result = LuaDLL.toluaL_exception(L, ex, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnPointerEnter(IntPtr L)
	{
		int result;
		try
		{
			// Forwards a pointer-enter notification built in Lua to the listener's own handler.
			ToLua.CheckArgsCount(L, 2);
			EventTriggerListener eventTriggerListener = (EventTriggerListener)ToLua.CheckObject(L, 1, typeof(EventTriggerListener));
			UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			eventTriggerListener.OnPointerEnter(eventData);
			result = 0;
		}
		catch (Exception ex)
		{
			result = LuaDLL.toluaL_exception(L, ex, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnPointerExit(IntPtr L)
	{
		int result;
		try
		{
			// Forwards a pointer-exit notification; both arguments are type-checked before the
			// call.
			ToLua.CheckArgsCount(L, 2);
			EventTriggerListener eventTriggerListener = (EventTriggerListener)ToLua.CheckObject(L, 1, typeof(EventTriggerListener));
			UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			eventTriggerListener.OnPointerExit(eventData);
			result = 0;
		}
		catch (Exception ex)
		{
			result = LuaDLL.toluaL_exception(L, ex, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnPointerUp(IntPtr L)
	{
		int result;
		try
		{
			// Forwards a pointer-up notification with the same checks as the other pointer
			// handlers.
			ToLua.CheckArgsCount(L, 2);
			EventTriggerListener eventTriggerListener = (EventTriggerListener)ToLua.CheckObject(L, 1, typeof(EventTriggerListener));
			UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			eventTriggerListener.OnPointerUp(eventData);
			result = 0;
		}
		catch (Exception ex)
		{
			result = LuaDLL.toluaL_exception(L, ex, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnSelect(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			EventTriggerListener eventTriggerListener = (EventTriggerListener)ToLua.CheckObject(L, 1, typeof(EventTriggerListener));
			// The second argument is checked against BaseEventData, not PointerEventData, because
			// the listener's OnSelect takes the more general type.
			UnityEngine.EventSystems.BaseEventData eventData = (UnityEngine.EventSystems.BaseEventData)ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.BaseEventData));
			eventTriggerListener.OnSelect(eventData);
			result = 0;
		}
		catch (Exception ex)
		{
			result = LuaDLL.toluaL_exception(L, ex, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnUpdateSelected(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			EventTriggerListener eventTriggerListener = (EventTriggerListener)ToLua.CheckObject(L, 1, typeof(EventTriggerListener));
			// Like OnSelect, this takes BaseEventData as its second argument.
			UnityEngine.EventSystems.BaseEventData eventData = (UnityEngine.EventSystems.BaseEventData)ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.BaseEventData));
			eventTriggerListener.OnUpdateSelected(eventData);
			result = 0;
		}
		catch (Exception ex)
		{
			result = LuaDLL.toluaL_exception(L, ex, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnDrag(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			EventTriggerListener eventTriggerListener = (EventTriggerListener)ToLua.CheckObject(L, 1, typeof(EventTriggerListener));
			// Drag handlers take PointerEventData, as the pointer handlers do.
			UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			eventTriggerListener.OnDrag(eventData);
			result = 0;
		}
		catch (Exception ex)
		{
			result = LuaDLL.toluaL_exception(L, ex, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnEndDrag(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			EventTriggerListener eventTriggerListener = (EventTriggerListener)ToLua.CheckObject(L, 1, typeof(EventTriggerListener));
			// Forwards the end of a drag to the listener with the same two checked arguments.
			UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			eventTriggerListener.OnEndDrag(eventData);
			result = 0;
		}
		catch (Exception ex)
		{
			result = LuaDLL.toluaL_exception(L, ex, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int removeAllClick(IntPtr L)
	{
		int result;
		try
		{
			// Static member: it takes only a GameObject and no listener instance, so Lua calls it
			// on the class table rather than with method syntax.
			ToLua.CheckArgsCount(L, 1);
			UnityEngine.GameObject go = (UnityEngine.GameObject)ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			// Nothing is pushed back; the call is made only for its effect on the GameObject.
			EventTriggerListener.removeAllClick(go);
			result = 0;
		}
		catch (Exception ex)
		{
			result = LuaDLL.toluaL_exception(L, ex, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int addClickByObj(IntPtr L)
	{
		int result;
		try
		{
			// Also static: both arguments must be GameObjects, in the order go then par.
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.GameObject go = (UnityEngine.GameObject)ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			UnityEngine.GameObject par = (UnityEngine.GameObject)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			EventTriggerListener.addClickByObj(go, par);
			result = 0;
		}
		catch (Exception ex)
		{
			result = LuaDLL.toluaL_exception(L, ex, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		int result;
		try
		{
			// Invoked by Lua's __eq metamethod with the two compared values in slots 1 and 2.
			ToLua.CheckArgsCount(L, 2);
			// ToObject does no type check, so a value that is not a UnityEngine.Object makes the
			// cast throw, and the catch reports that as a Lua error.
			UnityEngine.Object obj = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object obj2 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// Both sides are typed as UnityEngine.Object, so Unity's overloaded == decides the
			// result rather than plain reference comparison.
			bool d = obj == obj2;
			// Pushes one boolean, so one result is returned.
			LuaDLL.lua_pushboolean(L, d);
			result = 1;
		}
		catch (Exception ex)
		{
			result = LuaDLL.toluaL_exception(L, ex, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_onClick(IntPtr L)
	{
		// Does not read the listener from the stack; each read pushes a new EventObject that
		// carries only the event's qualified name, for Lua code to combine with a function and
		// assign back through set_onClick.
		ToLua.Push(L, new EventObject("EventTriggerListener.onClick"));
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_onDown(IntPtr L)
	{
		// Same as get_onClick, naming the onDown event.
		ToLua.Push(L, new EventObject("EventTriggerListener.onDown"));
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_onEnter(IntPtr L)
	{
		// Same as get_onClick, naming the onEnter event.
		ToLua.Push(L, new EventObject("EventTriggerListener.onEnter"));
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_onExit(IntPtr L)
	{
		// Same as get_onClick, naming the onExit event.
		ToLua.Push(L, new EventObject("EventTriggerListener.onExit"));
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_onUp(IntPtr L)
	{
		// Same as get_onClick, naming the onUp event.
		ToLua.Push(L, new EventObject("EventTriggerListener.onUp"));
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_onSelect(IntPtr L)
	{
		// Same as get_onClick, naming the onSelect event.
		ToLua.Push(L, new EventObject("EventTriggerListener.onSelect"));
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_onUpdateSelect(IntPtr L)
	{
		// Same as get_onClick, naming the onUpdateSelect event.
		ToLua.Push(L, new EventObject("EventTriggerListener.onUpdateSelect"));
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_onEndDrag(IntPtr L)
	{
		// Same as get_onClick, naming the onEndDrag event.
		ToLua.Push(L, new EventObject("EventTriggerListener.onEndDrag"));
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_onDrag(IntPtr L)
	{
		// Same as get_onClick, naming the onDrag event.
		ToLua.Push(L, new EventObject("EventTriggerListener.onDrag"));
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_onClick(IntPtr L)
	{
		int result;
		try
		{
			// Slot 1 is the listener whose onClick field is being changed and slot 2 is the value
			// assigned from Lua.
			EventTriggerListener eventTriggerListener = (EventTriggerListener)ToLua.CheckObject(L, 1, typeof(EventTriggerListener));
			EventObject eventObject = null;
			// Only userdata gets past this point; assigning a plain Lua function or any other
			// non-userdata value raises the error below, so Lua cannot replace the whole handler
			// chain.
			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				// Any userdata is cast to EventObject; userdata of another C# type makes the cast
				// throw, which the catch reports as a Lua error.
				eventObject = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "The event 'EventTriggerListener.onClick' can only appear on the left hand side of += or -= when used outside of the type 'EventTriggerListener'");
				return result;
			}
			// op decides the action. Add wraps the Lua function in a new VoidDelegate and combines
			// it into the field, and Sub removes one matching handler. For any other value nothing
			// changes and zero is returned.
			if (eventObject.op == EventOp.Add)
			{
				EventTriggerListener.VoidDelegate value = (EventTriggerListener.VoidDelegate)DelegateFactory.CreateDelegate(typeof(EventTriggerListener.VoidDelegate), eventObject.func);
				eventTriggerListener.onClick += value;
			}
			else if (eventObject.op == EventOp.Sub)
			{
				// Reads the current value of the onClick field through LuaMisc, so the remove step
				// can inspect every combined handler.
				EventTriggerListener.VoidDelegate voidDelegate = (EventTriggerListener.VoidDelegate)LuaMisc.GetEventHandler(eventTriggerListener, typeof(EventTriggerListener), "onClick");
				// A null field becomes an empty array, so removing from an event with no handlers
				// runs the loop zero times and is not an error.
				Delegate[] invocationList = voidDelegate == null ? new System.Delegate[0] : voidDelegate.GetInvocationList();
				LuaState luaState = LuaState.Get(L);
				for (int i = 0; i < invocationList.Length; i++)
				{
					voidDelegate = (EventTriggerListener.VoidDelegate)invocationList[i];
					LuaDelegate luaDelegate = voidDelegate.Target as LuaDelegate;
					// A handler matches only if its target is a LuaDelegate wrapping the same
					// LuaFunction that is being removed; handlers added from C# have other targets
					// and are skipped.
					if (luaDelegate != null && luaDelegate.func == eventObject.func)
					{
						eventTriggerListener.onClick -= voidDelegate;
						// The function reference held by the removed handler is handed to the
						// LuaState through DelayDispose instead of being disposed here.
						luaState.DelayDispose(luaDelegate.func);
						// Stops at the first match, so if the same function was added twice, one
						// removal takes away one copy and leaves the other.
						break;
					}
				}
				// The reference carried by this EventObject is disposed on every Sub, matched or
				// not, since it served only as the key for the search.
				eventObject.func.Dispose();
			}
			result = 0;
		}
		catch (Exception ex)
		{
			result = LuaDLL.toluaL_exception(L, ex, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_onDown(IntPtr L)
	{
		int result;
		try
		{
			// Same protocol as set_onClick, applied to the onDown field.
			EventTriggerListener eventTriggerListener = (EventTriggerListener)ToLua.CheckObject(L, 1, typeof(EventTriggerListener));
			EventObject eventObject = null;
			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				eventObject = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "The event 'EventTriggerListener.onDown' can only appear on the left hand side of += or -= when used outside of the type 'EventTriggerListener'");
				return result;
			}
			// Add wraps the function in a VoidDelegate; Sub removes only the first handler
			// wrapping the same LuaFunction.
			if (eventObject.op == EventOp.Add)
			{
				EventTriggerListener.VoidDelegate value = (EventTriggerListener.VoidDelegate)DelegateFactory.CreateDelegate(typeof(EventTriggerListener.VoidDelegate), eventObject.func);
				eventTriggerListener.onDown += value;
			}
			else if (eventObject.op == EventOp.Sub)
			{
				EventTriggerListener.VoidDelegate voidDelegate = (EventTriggerListener.VoidDelegate)LuaMisc.GetEventHandler(eventTriggerListener, typeof(EventTriggerListener), "onDown");
				Delegate[] invocationList = voidDelegate == null ? new System.Delegate[0] : voidDelegate.GetInvocationList();
				LuaState luaState = LuaState.Get(L);
				for (int i = 0; i < invocationList.Length; i++)
				{
					voidDelegate = (EventTriggerListener.VoidDelegate)invocationList[i];
					LuaDelegate luaDelegate = voidDelegate.Target as LuaDelegate;
					if (luaDelegate != null && luaDelegate.func == eventObject.func)
					{
						eventTriggerListener.onDown -= voidDelegate;
						luaState.DelayDispose(luaDelegate.func);
						break;
					}
				}
				eventObject.func.Dispose();
			}
			result = 0;
		}
		catch (Exception ex)
		{
			result = LuaDLL.toluaL_exception(L, ex, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_onEnter(IntPtr L)
	{
		int result;
		try
		{
			// Same protocol as set_onClick, applied to the onEnter field.
			EventTriggerListener eventTriggerListener = (EventTriggerListener)ToLua.CheckObject(L, 1, typeof(EventTriggerListener));
			EventObject eventObject = null;
			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				eventObject = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "The event 'EventTriggerListener.onEnter' can only appear on the left hand side of += or -= when used outside of the type 'EventTriggerListener'");
				return result;
			}
			if (eventObject.op == EventOp.Add)
			{
				EventTriggerListener.VoidDelegate value = (EventTriggerListener.VoidDelegate)DelegateFactory.CreateDelegate(typeof(EventTriggerListener.VoidDelegate), eventObject.func);
				eventTriggerListener.onEnter += value;
			}
			else if (eventObject.op == EventOp.Sub)
			{
				EventTriggerListener.VoidDelegate voidDelegate = (EventTriggerListener.VoidDelegate)LuaMisc.GetEventHandler(eventTriggerListener, typeof(EventTriggerListener), "onEnter");
				Delegate[] invocationList = voidDelegate == null ? new System.Delegate[0] : voidDelegate.GetInvocationList();
				LuaState luaState = LuaState.Get(L);
				for (int i = 0; i < invocationList.Length; i++)
				{
					voidDelegate = (EventTriggerListener.VoidDelegate)invocationList[i];
					LuaDelegate luaDelegate = voidDelegate.Target as LuaDelegate;
					// Matching compares the LuaFunction inside each handler's LuaDelegate target
					// with the one carried by the EventObject.
					if (luaDelegate != null && luaDelegate.func == eventObject.func)
					{
						eventTriggerListener.onEnter -= voidDelegate;
						luaState.DelayDispose(luaDelegate.func);
						break;
					}
				}
				eventObject.func.Dispose();
			}
			result = 0;
		}
		catch (Exception ex)
		{
			result = LuaDLL.toluaL_exception(L, ex, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_onExit(IntPtr L)
	{
		int result;
		try
		{
			// Same protocol as set_onClick, applied to the onExit field.
			EventTriggerListener eventTriggerListener = (EventTriggerListener)ToLua.CheckObject(L, 1, typeof(EventTriggerListener));
			EventObject eventObject = null;
			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				eventObject = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "The event 'EventTriggerListener.onExit' can only appear on the left hand side of += or -= when used outside of the type 'EventTriggerListener'");
				return result;
			}
			if (eventObject.op == EventOp.Add)
			{
				EventTriggerListener.VoidDelegate value = (EventTriggerListener.VoidDelegate)DelegateFactory.CreateDelegate(typeof(EventTriggerListener.VoidDelegate), eventObject.func);
				eventTriggerListener.onExit += value;
			}
			else if (eventObject.op == EventOp.Sub)
			{
				EventTriggerListener.VoidDelegate voidDelegate = (EventTriggerListener.VoidDelegate)LuaMisc.GetEventHandler(eventTriggerListener, typeof(EventTriggerListener), "onExit");
				Delegate[] invocationList = voidDelegate == null ? new System.Delegate[0] : voidDelegate.GetInvocationList();
				LuaState luaState = LuaState.Get(L);
				for (int i = 0; i < invocationList.Length; i++)
				{
					voidDelegate = (EventTriggerListener.VoidDelegate)invocationList[i];
					LuaDelegate luaDelegate = voidDelegate.Target as LuaDelegate;
					if (luaDelegate != null && luaDelegate.func == eventObject.func)
					{
						eventTriggerListener.onExit -= voidDelegate;
						luaState.DelayDispose(luaDelegate.func);
						break;
					}
				}
				// Disposed even when no handler matched, as in set_onClick.
				eventObject.func.Dispose();
			}
			result = 0;
		}
		catch (Exception ex)
		{
			result = LuaDLL.toluaL_exception(L, ex, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_onUp(IntPtr L)
	{
		int result;
		try
		{
			// Same protocol as set_onClick, applied to the onUp field.
			EventTriggerListener eventTriggerListener = (EventTriggerListener)ToLua.CheckObject(L, 1, typeof(EventTriggerListener));
			EventObject eventObject = null;
			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				eventObject = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "The event 'EventTriggerListener.onUp' can only appear on the left hand side of += or -= when used outside of the type 'EventTriggerListener'");
				return result;
			}
			if (eventObject.op == EventOp.Add)
			{
				EventTriggerListener.VoidDelegate value = (EventTriggerListener.VoidDelegate)DelegateFactory.CreateDelegate(typeof(EventTriggerListener.VoidDelegate), eventObject.func);
				eventTriggerListener.onUp += value;
			}
			else if (eventObject.op == EventOp.Sub)
			{
				// An empty field gives an empty invocation list, so the loop does nothing.
				EventTriggerListener.VoidDelegate voidDelegate = (EventTriggerListener.VoidDelegate)LuaMisc.GetEventHandler(eventTriggerListener, typeof(EventTriggerListener), "onUp");
				Delegate[] invocationList = voidDelegate == null ? new System.Delegate[0] : voidDelegate.GetInvocationList();
				LuaState luaState = LuaState.Get(L);
				for (int i = 0; i < invocationList.Length; i++)
				{
					voidDelegate = (EventTriggerListener.VoidDelegate)invocationList[i];
					LuaDelegate luaDelegate = voidDelegate.Target as LuaDelegate;
					if (luaDelegate != null && luaDelegate.func == eventObject.func)
					{
						eventTriggerListener.onUp -= voidDelegate;
						luaState.DelayDispose(luaDelegate.func);
						break;
					}
				}
				eventObject.func.Dispose();
			}
			result = 0;
		}
		catch (Exception ex)
		{
			result = LuaDLL.toluaL_exception(L, ex, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_onSelect(IntPtr L)
	{
		int result;
		try
		{
			// Same protocol as set_onClick, applied to the onSelect field.
			EventTriggerListener eventTriggerListener = (EventTriggerListener)ToLua.CheckObject(L, 1, typeof(EventTriggerListener));
			EventObject eventObject = null;
			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				eventObject = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "The event 'EventTriggerListener.onSelect' can only appear on the left hand side of += or -= when used outside of the type 'EventTriggerListener'");
				return result;
			}
			if (eventObject.op == EventOp.Add)
			{
				EventTriggerListener.VoidDelegate value = (EventTriggerListener.VoidDelegate)DelegateFactory.CreateDelegate(typeof(EventTriggerListener.VoidDelegate), eventObject.func);
				eventTriggerListener.onSelect += value;
			}
			else if (eventObject.op == EventOp.Sub)
			{
				EventTriggerListener.VoidDelegate voidDelegate = (EventTriggerListener.VoidDelegate)LuaMisc.GetEventHandler(eventTriggerListener, typeof(EventTriggerListener), "onSelect");
				Delegate[] invocationList = voidDelegate == null ? new System.Delegate[0] : voidDelegate.GetInvocationList();
				LuaState luaState = LuaState.Get(L);
				for (int i = 0; i < invocationList.Length; i++)
				{
					voidDelegate = (EventTriggerListener.VoidDelegate)invocationList[i];
					LuaDelegate luaDelegate = voidDelegate.Target as LuaDelegate;
					// Handlers whose target is not a LuaDelegate never match and stay attached.
					if (luaDelegate != null && luaDelegate.func == eventObject.func)
					{
						eventTriggerListener.onSelect -= voidDelegate;
						luaState.DelayDispose(luaDelegate.func);
						break;
					}
				}
				eventObject.func.Dispose();
			}
			result = 0;
		}
		catch (Exception ex)
		{
			result = LuaDLL.toluaL_exception(L, ex, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_onUpdateSelect(IntPtr L)
	{
		int result;
		try
		{
			// Same protocol as set_onClick, applied to the onUpdateSelect field.
			EventTriggerListener eventTriggerListener = (EventTriggerListener)ToLua.CheckObject(L, 1, typeof(EventTriggerListener));
			EventObject eventObject = null;
			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				eventObject = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "The event 'EventTriggerListener.onUpdateSelect' can only appear on the left hand side of += or -= when used outside of the type 'EventTriggerListener'");
				return result;
			}
			if (eventObject.op == EventOp.Add)
			{
				EventTriggerListener.VoidDelegate value = (EventTriggerListener.VoidDelegate)DelegateFactory.CreateDelegate(typeof(EventTriggerListener.VoidDelegate), eventObject.func);
				eventTriggerListener.onUpdateSelect += value;
			}
			else if (eventObject.op == EventOp.Sub)
			{
				// The field name passed here must be the exact C# member name, onUpdateSelect, for
				// the lookup to find it.
				EventTriggerListener.VoidDelegate voidDelegate = (EventTriggerListener.VoidDelegate)LuaMisc.GetEventHandler(eventTriggerListener, typeof(EventTriggerListener), "onUpdateSelect");
				Delegate[] invocationList = voidDelegate == null ? new System.Delegate[0] : voidDelegate.GetInvocationList();
				LuaState luaState = LuaState.Get(L);
				for (int i = 0; i < invocationList.Length; i++)
				{
					voidDelegate = (EventTriggerListener.VoidDelegate)invocationList[i];
					LuaDelegate luaDelegate = voidDelegate.Target as LuaDelegate;
					if (luaDelegate != null && luaDelegate.func == eventObject.func)
					{
						eventTriggerListener.onUpdateSelect -= voidDelegate;
						luaState.DelayDispose(luaDelegate.func);
						break;
					}
				}
				eventObject.func.Dispose();
			}
			result = 0;
		}
		catch (Exception ex)
		{
			result = LuaDLL.toluaL_exception(L, ex, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_onEndDrag(IntPtr L)
	{
		int result;
		try
		{
			// Same protocol as set_onClick, but the onEndDrag field is of type DragDelegate, so
			// both the wrapper and the casts use that type.
			EventTriggerListener eventTriggerListener = (EventTriggerListener)ToLua.CheckObject(L, 1, typeof(EventTriggerListener));
			EventObject eventObject = null;
			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				eventObject = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "The event 'EventTriggerListener.onEndDrag' can only appear on the left hand side of += or -= when used outside of the type 'EventTriggerListener'");
				return result;
			}
			if (eventObject.op == EventOp.Add)
			{
				// DelegateFactory must be asked for DragDelegate here; a VoidDelegate could not be
				// combined into this field.
				EventTriggerListener.DragDelegate value = (EventTriggerListener.DragDelegate)DelegateFactory.CreateDelegate(typeof(EventTriggerListener.DragDelegate), eventObject.func);
				eventTriggerListener.onEndDrag += value;
			}
			else if (eventObject.op == EventOp.Sub)
			{
				// Every item in the invocation list is cast to DragDelegate before its target is
				// checked.
				EventTriggerListener.DragDelegate dragDelegate = (EventTriggerListener.DragDelegate)LuaMisc.GetEventHandler(eventTriggerListener, typeof(EventTriggerListener), "onEndDrag");
				Delegate[] invocationList = dragDelegate == null ? new System.Delegate[0] : dragDelegate.GetInvocationList();
				LuaState luaState = LuaState.Get(L);
				for (int i = 0; i < invocationList.Length; i++)
				{
					dragDelegate = (EventTriggerListener.DragDelegate)invocationList[i];
					LuaDelegate luaDelegate = dragDelegate.Target as LuaDelegate;
					if (luaDelegate != null && luaDelegate.func == eventObject.func)
					{
						eventTriggerListener.onEndDrag -= dragDelegate;
						luaState.DelayDispose(luaDelegate.func);
						break;
					}
				}
				eventObject.func.Dispose();
			}
			result = 0;
		}
		catch (Exception ex)
		{
			result = LuaDLL.toluaL_exception(L, ex, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_onDrag(IntPtr L)
	{
		int result;
		try
		{
			// Same as set_onEndDrag, applied to the onDrag field, which is also a DragDelegate.
			EventTriggerListener eventTriggerListener = (EventTriggerListener)ToLua.CheckObject(L, 1, typeof(EventTriggerListener));
			EventObject eventObject = null;
			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				eventObject = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "The event 'EventTriggerListener.onDrag' can only appear on the left hand side of += or -= when used outside of the type 'EventTriggerListener'");
				return result;
			}
			if (eventObject.op == EventOp.Add)
			{
				EventTriggerListener.DragDelegate value = (EventTriggerListener.DragDelegate)DelegateFactory.CreateDelegate(typeof(EventTriggerListener.DragDelegate), eventObject.func);
				eventTriggerListener.onDrag += value;
			}
			else if (eventObject.op == EventOp.Sub)
			{
				EventTriggerListener.DragDelegate dragDelegate = (EventTriggerListener.DragDelegate)LuaMisc.GetEventHandler(eventTriggerListener, typeof(EventTriggerListener), "onDrag");
				Delegate[] invocationList = dragDelegate == null ? new System.Delegate[0] : dragDelegate.GetInvocationList();
				LuaState luaState = LuaState.Get(L);
				for (int i = 0; i < invocationList.Length; i++)
				{
					dragDelegate = (EventTriggerListener.DragDelegate)invocationList[i];
					LuaDelegate luaDelegate = dragDelegate.Target as LuaDelegate;
					if (luaDelegate != null && luaDelegate.func == eventObject.func)
					{
						// Removes only the first matching handler; the break leaves any later
						// duplicates attached.
						eventTriggerListener.onDrag -= dragDelegate;
						luaState.DelayDispose(luaDelegate.func);
						break;
					}
				}
				eventObject.func.Dispose();
			}
			result = 0;
		}
		catch (Exception ex)
		{
			result = LuaDLL.toluaL_exception(L, ex, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int EventTriggerListener_DragDelegate(IntPtr L)
	{
		int result;
		try
		{
			// Lua calls this as a constructor: DragDelegate(f) or DragDelegate(f, t). The stack
			// size picks the form.
			int count = LuaDLL.lua_gettop(L);
			// Slot 1 must be a function; with no arguments this check fails, and the catch reports
			// the failure as a Lua error.
			LuaFunction func = ToLua.CheckLuaFunction(L, 1);
			// With exactly one argument the delegate calls the function alone.
			if (count == 1)
			{
				Delegate d = DelegateFactory.CreateDelegate(typeof(EventTriggerListener.DragDelegate), func);
				ToLua.Push(L, d);
			}
			else
			{
				// With two or more arguments, slot 2 must be a table, which is passed to
				// DelegateFactory along with the function. For example DragDelegate(f, t) binds f
				// to t. Arguments after the second are ignored.
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate d2 = DelegateFactory.CreateDelegate(typeof(EventTriggerListener.DragDelegate), func, self);
				ToLua.Push(L, d2);
			}
			// Either branch pushes exactly one delegate.
			result = 1;
		}
		catch (Exception ex)
		{
			result = LuaDLL.toluaL_exception(L, ex, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int EventTriggerListener_VoidDelegate(IntPtr L)
	{
		int result;
		try
		{
			// Same constructor protocol as DragDelegate, producing a VoidDelegate: one argument
			// wraps the function alone, and two or more wrap it together with the table in slot 2.
			int count = LuaDLL.lua_gettop(L);
			LuaFunction func = ToLua.CheckLuaFunction(L, 1);
			if (count == 1)
			{
				Delegate d = DelegateFactory.CreateDelegate(typeof(EventTriggerListener.VoidDelegate), func);
				ToLua.Push(L, d);
			}
			else
			{
				// A non-table value in slot 2 fails this check, even when the function in slot 1
				// is valid.
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate d2 = DelegateFactory.CreateDelegate(typeof(EventTriggerListener.VoidDelegate), func, self);
				ToLua.Push(L, d2);
			}
			result = 1;
		}
		catch (Exception ex)
		{
			result = LuaDLL.toluaL_exception(L, ex, null);
		}
		return result;
	}
}
