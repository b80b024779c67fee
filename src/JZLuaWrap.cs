/*
 * Exposes JZLua to Lua through the tolua runtime: Register declares the class with Manager as its
 * base type, then attaches an equality metamethod, a tostring metamethod and a read/write ctrlName
 * property. Each callback reads its arguments from the Lua stack, returns how many results it
 * pushed, and turns any C# exception into a Lua error through toluaL_exception.
 */
using LuaFramework;
public class JZLuaWrap
{
    public static void Register(LuaInterface.LuaState L)
    {
        L.BeginClass(typeof(JZLua), typeof(Manager), null);
        L.RegFunction("__eq", op_Equality);
        L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
        L.RegVar("ctrlName", get_ctrlName, set_ctrlName);
        L.EndClass();
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int op_Equality(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            // Both operands are cast to UnityEngine.Object, so the comparison below uses that
            // type's == operator rather than a plain reference check; a non-Unity argument makes
            // the cast throw and becomes a Lua error.
            UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
            UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
            bool o = arg0 == arg1;
            LuaInterface.LuaDLL.lua_pushboolean(L, o);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_ctrlName(System.IntPtr L)
    {
        // Declared outside the try so the catch can report a nil receiver with a readable message
        // instead of the raw exception text.
        object o = null;
        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            JZLua obj = (JZLua)o;
            string ret = obj.ctrlName;
            LuaInterface.LuaDLL.lua_pushstring(L, ret);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ctrlName on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int set_ctrlName(System.IntPtr L)
    {
        object o = null;
        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            JZLua obj = (JZLua)o;
            // CheckString raises a Lua error when argument 2 is not a string, so ctrlName is left
            // unchanged in that case.
            string arg0 = LuaInterface.ToLua.CheckString(L, 2);
            obj.ctrlName = arg0;
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ctrlName on a nil value" : e.Message);
        }
    }

}
