/// <summary>
/// Binds the UIScroller component into Lua via ToLua. Scripts can call OnValueChange, AddItem,
/// DelItem and GetPosition, and can read or write its layout fields, prefab, content transform and
/// DataCount. Register builds the class table on a LuaState, with MonoBehaviour as the base. Each
/// private static callback then runs when Lua touches a member: it takes the receiver from stack
/// slot 1 and any argument from slot 2. It pushes at most one result and returns the count pushed.
/// A try block around each body reports a managed exception through toluaL_exception as a Lua
/// error.
/// </summary>
public class UIScrollerWrap{
	/// <summary>
	/// One cached delegate per callback, filled on the first Register call and reused afterwards,
	/// so each binding keeps a single delegate instance.
	/// </summary>
	private static LuaInterface.LuaCSFunction onValueChangeFunction;
	private static LuaInterface.LuaCSFunction addItemFunction;
	private static LuaInterface.LuaCSFunction delItemFunction;
	private static LuaInterface.LuaCSFunction getPositionFunction;
	private static LuaInterface.LuaCSFunction eqFunction;
	private static LuaInterface.LuaCSFunction toStringFunction;
	private static LuaInterface.LuaCSFunction getMovementFunction;
	private static LuaInterface.LuaCSFunction setMovementFunction;
	private static LuaInterface.LuaCSFunction getCellPadidingFunction;
	private static LuaInterface.LuaCSFunction setCellPadidingFunction;
	private static LuaInterface.LuaCSFunction getCellWidthFunction;
	private static LuaInterface.LuaCSFunction setCellWidthFunction;
	private static LuaInterface.LuaCSFunction getCellHeightFunction;
	private static LuaInterface.LuaCSFunction setCellHeightFunction;
	private static LuaInterface.LuaCSFunction getViewCountFunction;
	private static LuaInterface.LuaCSFunction setViewCountFunction;
	private static LuaInterface.LuaCSFunction getItemPrefabFunction;
	private static LuaInterface.LuaCSFunction setItemPrefabFunction;
	private static LuaInterface.LuaCSFunction getContentFunction;
	private static LuaInterface.LuaCSFunction setContentFunction;
	private static LuaInterface.LuaCSFunction getDataCountFunction;
	private static LuaInterface.LuaCSFunction setDataCountFunction;
	public UIScrollerWrap(){
	}
	/// <summary>
	/// BeginClass opens the UIScroller table and EndClass closes it; every RegFunction and RegVar
	/// between them attaches to that table, so any new member has to be registered before EndClass.
	/// </summary>
	public static void Register(LuaInterface.LuaState L) {
		L.BeginClass(typeof(UIScroller), typeof(UnityEngine.MonoBehaviour), null);
		// Methods keep their C# names in Lua, while __eq and __tostring fill Lua metamethods, the
		// second delegating to ToLua's shared op_ToString.
		L.RegFunction("OnValueChange", onValueChangeFunction != null ? onValueChangeFunction : (onValueChangeFunction = new LuaInterface.LuaCSFunction(OnValueChange)));
		L.RegFunction("AddItem", addItemFunction != null ? addItemFunction : (addItemFunction = new LuaInterface.LuaCSFunction(AddItem)));
		L.RegFunction("DelItem", delItemFunction != null ? delItemFunction : (delItemFunction = new LuaInterface.LuaCSFunction(DelItem)));
		L.RegFunction("GetPosition", getPositionFunction != null ? getPositionFunction : (getPositionFunction = new LuaInterface.LuaCSFunction(GetPosition)));
		L.RegFunction("__eq", eqFunction != null ? eqFunction : (eqFunction = new LuaInterface.LuaCSFunction(op_Equality)));
		L.RegFunction("__tostring", toStringFunction != null ? toStringFunction : (toStringFunction = new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString)));
		// Each field gets both a getter and a setter, and the Lua names match the C# members
		// exactly, including the leading underscores and the cellPadiding spelling, so Lua code
		// indexing them depends on those exact strings.
		L.RegVar("_movement", getMovementFunction != null ? getMovementFunction : (getMovementFunction = new LuaInterface.LuaCSFunction(get__movement)), setMovementFunction != null ? setMovementFunction : (setMovementFunction = new LuaInterface.LuaCSFunction(set__movement)));
		L.RegVar("cellPadiding", getCellPadidingFunction != null ? getCellPadidingFunction : (getCellPadidingFunction = new LuaInterface.LuaCSFunction(get_cellPadiding)), setCellPadidingFunction != null ? setCellPadidingFunction : (setCellPadidingFunction = new LuaInterface.LuaCSFunction(set_cellPadiding)));
		L.RegVar("cellWidth", getCellWidthFunction != null ? getCellWidthFunction : (getCellWidthFunction = new LuaInterface.LuaCSFunction(get_cellWidth)), setCellWidthFunction != null ? setCellWidthFunction : (setCellWidthFunction = new LuaInterface.LuaCSFunction(set_cellWidth)));
		L.RegVar("cellHeight", getCellHeightFunction != null ? getCellHeightFunction : (getCellHeightFunction = new LuaInterface.LuaCSFunction(get_cellHeight)), setCellHeightFunction != null ? setCellHeightFunction : (setCellHeightFunction = new LuaInterface.LuaCSFunction(set_cellHeight)));
		L.RegVar("viewCount", getViewCountFunction != null ? getViewCountFunction : (getViewCountFunction = new LuaInterface.LuaCSFunction(get_viewCount)), setViewCountFunction != null ? setViewCountFunction : (setViewCountFunction = new LuaInterface.LuaCSFunction(set_viewCount)));
		L.RegVar("itemPrefab", getItemPrefabFunction != null ? getItemPrefabFunction : (getItemPrefabFunction = new LuaInterface.LuaCSFunction(get_itemPrefab)), setItemPrefabFunction != null ? setItemPrefabFunction : (setItemPrefabFunction = new LuaInterface.LuaCSFunction(set_itemPrefab)));
		L.RegVar("_content", getContentFunction != null ? getContentFunction : (getContentFunction = new LuaInterface.LuaCSFunction(get__content)), setContentFunction != null ? setContentFunction : (setContentFunction = new LuaInterface.LuaCSFunction(set__content)));
		L.RegVar("DataCount", getDataCountFunction != null ? getDataCountFunction : (getDataCountFunction = new LuaInterface.LuaCSFunction(get_DataCount)), setDataCountFunction != null ? setDataCountFunction : (setDataCountFunction = new LuaInterface.LuaCSFunction(set_DataCount)));
		L.EndClass();
	}
	/// <summary>
	/// Called from Lua with colon syntax, so the receiver sits in slot 1 and the vector in slot 2,
	/// which is why the expected argument count is 2.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int OnValueChange(System.IntPtr L) {
		try {
			// Any count other than two raises a Lua error before the component is touched.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// CheckObject verifies that slot 1 holds a UIScroller; the property accessors below
			// use ToObject with a plain cast instead.
			UIScroller obj = (UIScroller)LuaInterface.ToLua.CheckObject(L, 1, typeof(UIScroller));
			UnityEngine.Vector2 arg0 = LuaInterface.ToLua.ToVector2(L, 2);
			obj.OnValueChange(arg0);
			// Returns 0 because nothing is pushed back to Lua.
			return 0;
		} catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Passes the receiver in slot 1 and a numeric argument in slot 2 to UIScroller.AddItem;
	/// nothing is returned to Lua.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int AddItem(System.IntPtr L) {
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UIScroller obj = (UIScroller)LuaInterface.ToLua.CheckObject(L, 1, typeof(UIScroller));
			// The Lua number is truncated toward zero by the cast, so AddItem(4.8) passes 4, and a
			// non-number raises a Lua error.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.AddItem(arg0);
			return 0;
		} catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Same argument handling as AddItem, forwarding the truncated number to UIScroller.DelItem.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int DelItem(System.IntPtr L) {
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UIScroller obj = (UIScroller)LuaInterface.ToLua.CheckObject(L, 1, typeof(UIScroller));
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.DelItem(arg0);
			return 0;
		} catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// The only method wrapper here that hands a value back: the Vector3 from GetPosition is pushed
	/// and 1 is returned, so Lua receives it as the call's result.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int GetPosition(System.IntPtr L) {
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UIScroller obj = (UIScroller)LuaInterface.ToLua.CheckObject(L, 1, typeof(UIScroller));
			// Truncated toward zero like AddItem's argument, so GetPosition(2.5) asks for position
			// 2.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			UnityEngine.Vector3 o = obj.GetPosition(arg0);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		} catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Equality goes through Unity's == overload, so a destroyed UIScroller compares equal to null;
	/// a non-Unity argument fails the cast and surfaces as a Lua error.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int op_Equality(System.IntPtr L) {
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			bool o = arg0==arg1;
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		} catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Getters share one pattern: read slot 1 with ToObject, cast to UIScroller, push the field and
	/// return 1. On failure the message reports indexing nil when slot 1 held nothing, and
	/// otherwise passes on the exception's own message.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get__movement(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIScroller obj = (UIScroller)o;
			UIScroller.Arrangement ret = obj._movement;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		} catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index _movement on a nil value" : e.Message);
		}
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_cellPadiding(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIScroller obj = (UIScroller)o;
			int ret = obj.cellPadiding;
			// Integer fields go back to Lua through lua_pushinteger, so Lua sees a whole number.
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		} catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index cellPadiding on a nil value" : e.Message);
		}
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_cellWidth(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIScroller obj = (UIScroller)o;
			int ret = obj.cellWidth;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		} catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index cellWidth on a nil value" : e.Message);
		}
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_cellHeight(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIScroller obj = (UIScroller)o;
			int ret = obj.cellHeight;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		} catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index cellHeight on a nil value" : e.Message);
		}
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_viewCount(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIScroller obj = (UIScroller)o;
			int ret = obj.viewCount;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		} catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index viewCount on a nil value" : e.Message);
		}
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_itemPrefab(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIScroller obj = (UIScroller)o;
			// GameObject and RectTransform values go through ToLua.Push, which gives Lua a
			// reference to the Unity object rather than a number.
			UnityEngine.GameObject ret = obj.itemPrefab;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		} catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index itemPrefab on a nil value" : e.Message);
		}
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get__content(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIScroller obj = (UIScroller)o;
			UnityEngine.RectTransform ret = obj._content;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		} catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index _content on a nil value" : e.Message);
		}
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_DataCount(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIScroller obj = (UIScroller)o;
			int ret = obj.DataCount;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		} catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index DataCount on a nil value" : e.Message);
		}
	}
	/// <summary>
	/// Setters mirror the getters: slot 1 is the target, slot 2 the new value, and 0 is returned
	/// because nothing is pushed.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set__movement(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIScroller obj = (UIScroller)o;
			// The enum arrives as an object checked against UIScroller.Arrangement; a value of
			// another type raises a Lua error before the field changes.
			UIScroller.Arrangement arg0 = (UIScroller.Arrangement)LuaInterface.ToLua.CheckObject(L, 2, typeof(UIScroller.Arrangement));
			obj._movement = arg0;
			return 0;
		} catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index _movement on a nil value" : e.Message);
		}
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_cellPadiding(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIScroller obj = (UIScroller)o;
			// The cast truncates toward zero, so assigning 2.9 stores 2, and a non-number in slot
			// 2 raises a Lua error.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.cellPadiding = arg0;
			return 0;
		} catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index cellPadiding on a nil value" : e.Message);
		}
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_cellWidth(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIScroller obj = (UIScroller)o;
			// Same truncation as cellPadiding: a width of 120.6 is stored as 120.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.cellWidth = arg0;
			return 0;
		} catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index cellWidth on a nil value" : e.Message);
		}
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_cellHeight(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIScroller obj = (UIScroller)o;
			// Same conversion as cellWidth, applied to the height.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.cellHeight = arg0;
			return 0;
		} catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index cellHeight on a nil value" : e.Message);
		}
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_viewCount(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIScroller obj = (UIScroller)o;
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			// Truncated like the other integer setters before assignment to viewCount.
			obj.viewCount = arg0;
			return 0;
		} catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index viewCount on a nil value" : e.Message);
		}
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_itemPrefab(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIScroller obj = (UIScroller)o;
			// CheckUnityObject checks slot 2 against GameObject, so passing a component or another
			// type raises a Lua error.
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			obj.itemPrefab = arg0;
			return 0;
		} catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index itemPrefab on a nil value" : e.Message);
		}
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set__content(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIScroller obj = (UIScroller)o;
			// Slot 2 is checked against RectTransform before assignment, so a plain Transform or
			// another object is rejected with a Lua error.
			UnityEngine.RectTransform arg0 = (UnityEngine.RectTransform)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.RectTransform));
			obj._content = arg0;
			return 0;
		} catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index _content on a nil value" : e.Message);
		}
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_DataCount(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIScroller obj = (UIScroller)o;
			// DataCount receives the truncated number, so 10.7 becomes 10 and a negative fraction
			// such as -0.5 becomes 0.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.DataCount = arg0;
			return 0;
		} catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index DataCount on a nil value" : e.Message);
		}
	}
}
