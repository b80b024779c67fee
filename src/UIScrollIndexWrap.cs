/// <summary>
/// Exposes the UIScrollIndex component to Lua through ToLua, with MonoBehaviour as its base class.
/// Register builds the class table with equality, string conversion, a readable and writable Index,
/// and a write-only Scroller. Each static callback takes its receiver from Lua stack slot 1 and
/// returns how many values it pushed. A managed exception becomes a Lua error through
/// toluaL_exception.
/// </summary>
public class UIScrollIndexWrap{
	/// <summary>
	/// Delegates are cached here on the first Register call, so later registrations reuse the same
	/// instances.
	/// </summary>
	private static LuaInterface.LuaCSFunction eqFunction;
	private static LuaInterface.LuaCSFunction toStringFunction;
	private static LuaInterface.LuaCSFunction getIndexFunction;
	private static LuaInterface.LuaCSFunction setIndexFunction;
	private static LuaInterface.LuaCSFunction setScrollerFunction;
	public UIScrollIndexWrap(){
	}
	public static void Register(LuaInterface.LuaState L) {
		L.BeginClass(typeof(UIScrollIndex), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("__eq", eqFunction != null ? eqFunction : (eqFunction = new LuaInterface.LuaCSFunction(op_Equality)));
		L.RegFunction("__tostring", toStringFunction != null ? toStringFunction : (toStringFunction = new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString)));
		L.RegVar("Index", getIndexFunction != null ? getIndexFunction : (getIndexFunction = new LuaInterface.LuaCSFunction(get_Index)), setIndexFunction != null ? setIndexFunction : (setIndexFunction = new LuaInterface.LuaCSFunction(set_Index)));
		// No getter is passed, so this class gives Lua a way to assign Scroller but not to read
		// it.
		L.RegVar("Scroller", null, setScrollerFunction != null ? setScrollerFunction : (setScrollerFunction = new LuaInterface.LuaCSFunction(set_Scroller)));
		L.EndClass();
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int op_Equality(System.IntPtr L) {
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// Unity's == overload is used, so a destroyed object compares equal to null; an
			// argument that is not a UnityEngine.Object fails the cast and becomes a Lua error.
			bool o = arg0==arg1;
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		} catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Index(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIScrollIndex obj = (UIScrollIndex)o;
			int ret = obj.Index;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		} catch(System.Exception e) {
			// o stays null when slot 1 held no object, so the message names the member the script
			// tried to index on nil.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Index on a nil value" : e.Message);
		}
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_Index(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIScrollIndex obj = (UIScrollIndex)o;
			// luaL_checknumber raises a Lua error for a non-number, and the cast truncates toward
			// zero, so 3.9 stores 3 and -1.5 stores -1.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.Index = arg0;
			return 0;
		} catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Index on a nil value" : e.Message);
		}
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_Scroller(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIScrollIndex obj = (UIScrollIndex)o;
			UIScroller arg0 = (UIScroller)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UIScroller));
			obj.Scroller = arg0;
			return 0;
		} catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Scroller on a nil value" : e.Message);
		}
	}
}
