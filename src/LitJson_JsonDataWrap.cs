/// <summary>
/// Exposes LitJson.JsonData to Lua through tolua: Register opens the class with BeginClass, adds
/// functions, the indexer binding and read-only properties, then closes it with EndClass.
/// Overloaded members (New, the indexers, Equals, ToJson) count the stack with lua_gettop and test
/// argument types branch by branch, the first match winning and no match raising an "invalid
/// arguments" error. Fixed-arity members use CheckArgsCount and CheckObject instead. Every callback
/// returns the number of values it left on the Lua stack and converts C# exceptions to Lua errors
/// through toluaL_exception.
/// </summary>
public class LitJson_JsonDataWrap
{
    public static void Register(LuaInterface.LuaState L)
    {
        // Registered with System.Object as base type; every member below must be registered
        // between this BeginClass and the EndClass that closes it.
        L.BeginClass(typeof(LitJson.JsonData), typeof(System.Object), null);
        L.RegFunction("get_Item", get_Item);
        L.RegFunction("set_Item", set_Item);
        L.RegFunction("Add", Add);
        L.RegFunction("Clear", Clear);
        L.RegFunction("Equals", Equals);
        L.RegFunction("GetJsonType", GetJsonType);
        L.RegFunction("SetJsonType", SetJsonType);
        L.RegFunction("ToJson", ToJson);
        L.RegFunction("ToString", ToString);
        L.RegFunction("New", _CreateLitJson_JsonData);
        // "this" is a getter-only variable whose value comes from _this, which binds the indexer
        // pair _get_this and _set_this; get_Item and set_Item expose the same indexing as ordinary
        // functions.
        L.RegVar("this", _this, null);
        L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
        // Properties registered with a null setter are read-only from Lua.
        L.RegVar("Count", get_Count, null);
        L.RegVar("IsArray", get_IsArray, null);
        L.RegVar("IsBoolean", get_IsBoolean, null);
        L.RegVar("IsDouble", get_IsDouble, null);
        L.RegVar("IsInt", get_IsInt, null);
        L.RegVar("IsLong", get_IsLong, null);
        L.RegVar("IsObject", get_IsObject, null);
        L.RegVar("IsString", get_IsString, null);
        L.RegVar("Keys", get_Keys, null);
        L.EndClass();
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int _CreateLitJson_JsonData(System.IntPtr L)
    {
        try
        {
            // The constructor overload is chosen by argument count and then by the type of
            // argument 1, tested in this order: string, double, bool, object. Because the object
            // test comes last, it only receives values the three earlier tests rejected.
            int count = LuaInterface.LuaDLL.lua_gettop(L);

            if (count == 0)
            {
                // No arguments builds an empty JsonData.
                LitJson.JsonData obj = new LitJson.JsonData();
                LuaInterface.ToLua.PushObject(L, obj);
                return 1;
            }
            else if (count == 1 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(string)))
            {
                string arg0 = LuaInterface.ToLua.CheckString(L, 1);
                LitJson.JsonData obj = new LitJson.JsonData(arg0);
                LuaInterface.ToLua.PushObject(L, obj);
                return 1;
            }
            else if (count == 1 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(double)))
            {
                // The value is held as a double, so JsonData(double) is used even for a whole
                // number such as 3.
                double arg0 = (double)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
                LitJson.JsonData obj = new LitJson.JsonData(arg0);
                LuaInterface.ToLua.PushObject(L, obj);
                return 1;
            }
            else if (count == 1 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(bool)))
            {
                bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 1);
                LitJson.JsonData obj = new LitJson.JsonData(arg0);
                LuaInterface.ToLua.PushObject(L, obj);
                return 1;
            }
            else if (count == 1 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(object)))
            {
                // ToVarObject converts the Lua value to a C# object before it is handed to
                // JsonData(object).
                object arg0 = LuaInterface.ToLua.ToVarObject(L, 1);
                LitJson.JsonData obj = new LitJson.JsonData(arg0);
                LuaInterface.ToLua.PushObject(L, obj);
                return 1;
            }
            else
            {
                // Reached for two or more arguments, or for one argument that no test accepted;
                // luaL_throw raises a Lua error.
                return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: LitJson.JsonData.New");
            }
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int _get_this(System.IntPtr L)
    {
        try
        {
            int count = LuaInterface.LuaDLL.lua_gettop(L);

            // An int key selects JsonData's int indexer and a string key its string indexer; the
            // int test runs first, so a value that passes both checks is treated as an int.
            if (count == 2 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(LitJson.JsonData), typeof(int)))
            {
                LitJson.JsonData obj = (LitJson.JsonData)LuaInterface.ToLua.ToObject(L, 1);
                // The cast truncates toward zero, so if a fractional number passes the int check,
                // a key of 2.9 reads index 2.
                int arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 2);
                LitJson.JsonData o = obj[arg0];
                // The element is pushed as a wrapped object, so a nested JsonData stays a JsonData
                // in Lua rather than becoming a plain Lua value.
                LuaInterface.ToLua.PushObject(L, o);
                return 1;
            }
            else if (count == 2 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(LitJson.JsonData), typeof(string)))
            {
                LitJson.JsonData obj = (LitJson.JsonData)LuaInterface.ToLua.ToObject(L, 1);
                string arg0 = LuaInterface.ToLua.ToString(L, 2);
                LitJson.JsonData o = obj[arg0];
                LuaInterface.ToLua.PushObject(L, o);
                return 1;
            }
            else
            {
                return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to operator method: LitJson.JsonData.this");
            }
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int _set_this(System.IntPtr L)
    {
        try
        {
            int count = LuaInterface.LuaDLL.lua_gettop(L);

            // Exactly three arguments are needed: receiver, key and a value that must pass the
            // JsonData type check in both branches; any other value falls through to the error, so
            // plain Lua values have to be wrapped with New first.
            if (count == 3 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(LitJson.JsonData), typeof(int), typeof(LitJson.JsonData)))
            {
                LitJson.JsonData obj = (LitJson.JsonData)LuaInterface.ToLua.ToObject(L, 1);
                int arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 2);
                LitJson.JsonData arg1 = (LitJson.JsonData)LuaInterface.ToLua.ToObject(L, 3);
                obj[arg0] = arg1;
                // Setters push nothing, hence zero results.
                return 0;
            }
            else if (count == 3 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(LitJson.JsonData), typeof(string), typeof(LitJson.JsonData)))
            {
                LitJson.JsonData obj = (LitJson.JsonData)LuaInterface.ToLua.ToObject(L, 1);
                string arg0 = LuaInterface.ToLua.ToString(L, 2);
                LitJson.JsonData arg1 = (LitJson.JsonData)LuaInterface.ToLua.ToObject(L, 3);
                obj[arg0] = arg1;
                return 0;
            }
            else
            {
                return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to operator method: LitJson.JsonData.this");
            }
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int _this(System.IntPtr L)
    {
        try
        {
            // Copies the receiver to the top of the stack so tolua_bindthis can bind it with the
            // getter and setter callbacks; the one value returned is what that call leaves on top.
            LuaInterface.LuaDLL.lua_pushvalue(L, 1);
            LuaInterface.LuaDLL.tolua_bindthis(L, _get_this, _set_this);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_Item(System.IntPtr L)
    {
        try
        {
            int count = LuaInterface.LuaDLL.lua_gettop(L);

            // Same dispatch as _get_this but registered as an ordinary method; with a colon call
            // such as data:get_Item(key), the receiver and key make the required count of 2.
            if (count == 2 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(LitJson.JsonData), typeof(int)))
            {
                LitJson.JsonData obj = (LitJson.JsonData)LuaInterface.ToLua.ToObject(L, 1);
                int arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 2);
                LitJson.JsonData o = obj[arg0];
                LuaInterface.ToLua.PushObject(L, o);
                return 1;
            }
            else if (count == 2 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(LitJson.JsonData), typeof(string)))
            {
                LitJson.JsonData obj = (LitJson.JsonData)LuaInterface.ToLua.ToObject(L, 1);
                string arg0 = LuaInterface.ToLua.ToString(L, 2);
                LitJson.JsonData o = obj[arg0];
                LuaInterface.ToLua.PushObject(L, o);
                return 1;
            }
            else
            {
                return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: LitJson.JsonData.get_Item");
            }
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int set_Item(System.IntPtr L)
    {
        try
        {
            int count = LuaInterface.LuaDLL.lua_gettop(L);

            // Mirrors _set_this; a colon call data:set_Item(key, value) puts receiver, key and
            // value on the stack for the required count of 3.
            if (count == 3 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(LitJson.JsonData), typeof(int), typeof(LitJson.JsonData)))
            {
                LitJson.JsonData obj = (LitJson.JsonData)LuaInterface.ToLua.ToObject(L, 1);
                int arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 2);
                LitJson.JsonData arg1 = (LitJson.JsonData)LuaInterface.ToLua.ToObject(L, 3);
                obj[arg0] = arg1;
                return 0;
            }
            else if (count == 3 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(LitJson.JsonData), typeof(string), typeof(LitJson.JsonData)))
            {
                LitJson.JsonData obj = (LitJson.JsonData)LuaInterface.ToLua.ToObject(L, 1);
                string arg0 = LuaInterface.ToLua.ToString(L, 2);
                LitJson.JsonData arg1 = (LitJson.JsonData)LuaInterface.ToLua.ToObject(L, 3);
                obj[arg0] = arg1;
                return 0;
            }
            else
            {
                return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: LitJson.JsonData.set_Item");
            }
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int Add(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            // CheckObject raises a Lua error when argument 1 is not a JsonData, unlike the
            // ToObject casts in the overloaded members, which rely on CheckTypes having passed
            // first.
            LitJson.JsonData obj = (LitJson.JsonData)LuaInterface.ToLua.CheckObject(L, 1, typeof(LitJson.JsonData));
            // Any Lua value is accepted and converted with ToVarObject; the int returned by
            // JsonData.Add is pushed back as a Lua integer.
            object arg0 = LuaInterface.ToLua.ToVarObject(L, 2);
            int o = obj.Add(arg0);
            LuaInterface.LuaDLL.lua_pushinteger(L, o);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int Clear(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            LitJson.JsonData obj = (LitJson.JsonData)LuaInterface.ToLua.CheckObject(L, 1, typeof(LitJson.JsonData));
            // Clear returns nothing to Lua, so zero results.
            obj.Clear();
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int Equals(System.IntPtr L)
    {
        try
        {
            int count = LuaInterface.LuaDLL.lua_gettop(L);

            // The JsonData test runs first, so a JsonData argument takes this branch and any other
            // argument is tried against object.
            if (count == 2 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(LitJson.JsonData), typeof(LitJson.JsonData)))
            {
                LitJson.JsonData obj = (LitJson.JsonData)LuaInterface.ToLua.ToObject(L, 1);
                LitJson.JsonData arg0 = (LitJson.JsonData)LuaInterface.ToLua.ToObject(L, 2);
                // When the receiver is null the result is true only if the argument is also null,
                // so a nil receiver yields a boolean instead of throwing.
                bool o = obj != null ? obj.Equals(arg0) : arg0 == null;
                LuaInterface.LuaDLL.lua_pushboolean(L, o);
                return 1;
            }
            else if (count == 2 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(LitJson.JsonData), typeof(object)))
            {
                LitJson.JsonData obj = (LitJson.JsonData)LuaInterface.ToLua.ToObject(L, 1);
                object arg0 = LuaInterface.ToLua.ToVarObject(L, 2);
                bool o = obj != null ? obj.Equals(arg0) : arg0 == null;
                LuaInterface.LuaDLL.lua_pushboolean(L, o);
                return 1;
            }
            else
            {
                return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: LitJson.JsonData.Equals");
            }
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int GetJsonType(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            LitJson.JsonData obj = (LitJson.JsonData)LuaInterface.ToLua.CheckObject(L, 1, typeof(LitJson.JsonData));
            LitJson.JsonType o = obj.GetJsonType();
            // The enum is pushed with the generic Push overload; SetJsonType expects a JsonType on
            // argument 2 and checks it with CheckObject.
            LuaInterface.ToLua.Push(L, o);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int SetJsonType(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            LitJson.JsonData obj = (LitJson.JsonData)LuaInterface.ToLua.CheckObject(L, 1, typeof(LitJson.JsonData));
            LitJson.JsonType arg0 = (LitJson.JsonType)LuaInterface.ToLua.CheckObject(L, 2, typeof(LitJson.JsonType));
            // SetJsonType returns nothing to Lua, so zero results.
            obj.SetJsonType(arg0);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int ToJson(System.IntPtr L)
    {
        try
        {
            int count = LuaInterface.LuaDLL.lua_gettop(L);

            // One argument returns the JSON text as a Lua string; two arguments write into the
            // given JsonWriter and return nothing, since the output goes to the writer.
            if (count == 1 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(LitJson.JsonData)))
            {
                LitJson.JsonData obj = (LitJson.JsonData)LuaInterface.ToLua.ToObject(L, 1);
                string o = obj.ToJson();
                LuaInterface.LuaDLL.lua_pushstring(L, o);
                return 1;
            }
            else if (count == 2 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(LitJson.JsonData), typeof(LitJson.JsonWriter)))
            {
                LitJson.JsonData obj = (LitJson.JsonData)LuaInterface.ToLua.ToObject(L, 1);
                LitJson.JsonWriter arg0 = (LitJson.JsonWriter)LuaInterface.ToLua.ToObject(L, 2);
                obj.ToJson(arg0);
                return 0;
            }
            else
            {
                return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: LitJson.JsonData.ToJson");
            }
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int ToString(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            LitJson.JsonData obj = (LitJson.JsonData)LuaInterface.ToLua.CheckObject(L, 1, typeof(LitJson.JsonData));
            // Calls JsonData's own ToString; this is separate from the __tostring metamethod,
            // which is registered as ToLua.op_ToString.
            string o = obj.ToString();
            LuaInterface.LuaDLL.lua_pushstring(L, o);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_Count(System.IntPtr L)
    {
        // Declared before the try so the catch can tell a nil receiver, reported as "attempt to
        // index Count on a nil value", from any other failure. A receiver of the wrong type makes
        // the cast throw while o is non-null, so it keeps the exception's own message.
        object o = null;
        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            LitJson.JsonData obj = (LitJson.JsonData)o;
            int ret = obj.Count;
            // Count is returned to Lua as an integer.
            LuaInterface.LuaDLL.lua_pushinteger(L, ret);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Count on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_IsArray(System.IntPtr L)
    {
        // Same nil-receiver reporting as get_Count; the flag is pushed as a Lua boolean.
        object o = null;
        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            LitJson.JsonData obj = (LitJson.JsonData)o;
            bool ret = obj.IsArray;
            LuaInterface.LuaDLL.lua_pushboolean(L, ret);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index IsArray on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_IsBoolean(System.IntPtr L)
    {
        // Same nil-receiver reporting as get_Count.
        object o = null;
        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            LitJson.JsonData obj = (LitJson.JsonData)o;
            bool ret = obj.IsBoolean;
            LuaInterface.LuaDLL.lua_pushboolean(L, ret);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index IsBoolean on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_IsDouble(System.IntPtr L)
    {
        // Same nil-receiver reporting as get_Count.
        object o = null;
        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            LitJson.JsonData obj = (LitJson.JsonData)o;
            bool ret = obj.IsDouble;
            LuaInterface.LuaDLL.lua_pushboolean(L, ret);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index IsDouble on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_IsInt(System.IntPtr L)
    {
        // Same nil-receiver reporting as get_Count.
        object o = null;
        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            LitJson.JsonData obj = (LitJson.JsonData)o;
            bool ret = obj.IsInt;
            LuaInterface.LuaDLL.lua_pushboolean(L, ret);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index IsInt on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_IsLong(System.IntPtr L)
    {
        // Same nil-receiver reporting as get_Count.
        object o = null;
        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            LitJson.JsonData obj = (LitJson.JsonData)o;
            bool ret = obj.IsLong;
            LuaInterface.LuaDLL.lua_pushboolean(L, ret);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index IsLong on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_IsObject(System.IntPtr L)
    {
        // Same nil-receiver reporting as get_Count.
        object o = null;
        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            LitJson.JsonData obj = (LitJson.JsonData)o;
            bool ret = obj.IsObject;
            LuaInterface.LuaDLL.lua_pushboolean(L, ret);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index IsObject on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_IsString(System.IntPtr L)
    {
        // Same nil-receiver reporting as get_Count.
        object o = null;
        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            LitJson.JsonData obj = (LitJson.JsonData)o;
            bool ret = obj.IsString;
            LuaInterface.LuaDLL.lua_pushboolean(L, ret);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index IsString on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_Keys(System.IntPtr L)
    {
        object o = null;
        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            LitJson.JsonData obj = (LitJson.JsonData)o;
            // Keys is pushed as a wrapped ICollection<string> object rather than built into a Lua
            // table, so Lua code reads it through the collection's own members.
            System.Collections.Generic.ICollection<string> ret = obj.Keys;
            LuaInterface.ToLua.PushObject(L, ret);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Keys on a nil value" : e.Message);
        }
    }

}
