// Stand-in for ToLua's ToLua, LuaDLL and TypeChecker: the calls the bindings make, mapped onto KeraLua.
using System;
using System.Collections.Generic;
using KeraLua;
using UnityEngine;

namespace LuaInterface
{
    public static class ToLua
    {
        static LuaState S(IntPtr L) { return LuaState.Get(L); }

        static string TypeNameAt(IntPtr L, int idx)
        {
            object o = S(L).ToUserObject(idx);
            return o != null ? o.GetType().FullName : LuaState.LuaOf(L).TypeName(idx);
        }

        static LuaException BadArgument(IntPtr L, int idx, string expected)
        {
            return new LuaException(string.Format("bad argument #{0} ({1} expected, got {2})", idx, expected, TypeNameAt(L, idx)));
        }

        public static void CheckArgsCount(IntPtr L, int count)
        {
            int n = LuaDLL.lua_gettop(L);
            if (n != count) throw new LuaException(string.Format("no overload for method takes '{0}' arguments", n));
        }

        public static object ToObject(IntPtr L, int idx) { return S(L).ToVar(idx); }

        public static object ToVarObject(IntPtr L, int idx) { return S(L).ToVar(idx); }

        public static object CheckObject(IntPtr L, int idx, Type type)
        {
            object o = S(L).ToVar(idx);
            if (o == null && !type.IsValueType) return null;
            if (o != null && type.IsInstanceOfType(o)) return o;
            if (type.IsEnum && o is double d) return Enum.ToObject(type, (long)d);
            throw BadArgument(L, idx, type.FullName);
        }

        public static object CheckUnityObject(IntPtr L, int idx, Type type) { return CheckObject(L, idx, type); }

        public static string ToString(IntPtr L, int idx)
        {
            Lua lua = LuaState.LuaOf(L);
            return lua.IsStringOrNumber(idx) ? lua.ToString(idx, false) : null;
        }

        public static string CheckString(IntPtr L, int idx)
        {
            Lua lua = LuaState.LuaOf(L);
            if (lua.IsNoneOrNil(idx)) return null;
            if (!lua.IsStringOrNumber(idx)) throw BadArgument(L, idx, "string");
            return lua.ToString(idx, false);
        }

        public static byte[] CheckByteBuffer(IntPtr L, int idx)
        {
            Lua lua = LuaState.LuaOf(L);
            if (lua.IsNoneOrNil(idx)) return null;
            if (lua.Type(idx) == LuaType.String) return lua.ToBuffer(idx, false);
            return (byte[])CheckObject(L, idx, typeof(byte[]));
        }

        public static string[] CheckStringArray(IntPtr L, int idx)
        {
            Lua lua = LuaState.LuaOf(L);
            if (lua.IsNoneOrNil(idx)) return null;
            if (lua.Type(idx) != LuaType.Table) return (string[])CheckObject(L, idx, typeof(string[]));
            List<string> list = new List<string>();
            long n = lua.RawLen(idx);
            for (long i = 1; i <= n; i++)
            {
                lua.RawGetInteger(idx, i);
                list.Add(lua.ToString(-1, false));
                lua.Pop(1);
            }
            return list.ToArray();
        }

        public static LuaFunction CheckLuaFunction(IntPtr L, int idx)
        {
            Lua lua = LuaState.LuaOf(L);
            if (lua.IsNoneOrNil(idx)) return null;
            if (lua.Type(idx) != LuaType.Function) throw BadArgument(L, idx, "function");
            return (LuaFunction)S(L).ToVar(idx);
        }

        public static LuaTable CheckLuaTable(IntPtr L, int idx)
        {
            Lua lua = LuaState.LuaOf(L);
            if (lua.IsNoneOrNil(idx)) return null;
            if (lua.Type(idx) != LuaType.Table) throw BadArgument(L, idx, "table");
            return (LuaTable)S(L).ToVar(idx);
        }

        public static LuaFunction ToLuaFunction(IntPtr L, int idx)
        {
            return LuaState.LuaOf(L).Type(idx) == LuaType.Function ? (LuaFunction)S(L).ToVar(idx) : null;
        }

        static float Field(Lua lua, int idx, string name)
        {
            lua.GetField(idx, name);
            float v = (float)lua.ToNumber(-1);
            lua.Pop(1);
            return v;
        }

        // Value types come as tables {x=,y=,z=} / {r=,g=,b=,a=} or as userdata.
        public static Vector2 ToVector2(IntPtr L, int idx)
        {
            Lua lua = LuaState.LuaOf(L);
            if (lua.Type(idx) == LuaType.Table) return new Vector2(Field(lua, idx, "x"), Field(lua, idx, "y"));
            object o = S(L).ToUserObject(idx);
            return o is Vector3 v3 ? (Vector2)v3 : (Vector2)CheckObject(L, idx, typeof(Vector2));
        }

        public static Vector3 ToVector3(IntPtr L, int idx)
        {
            Lua lua = LuaState.LuaOf(L);
            if (lua.Type(idx) == LuaType.Table) return new Vector3(Field(lua, idx, "x"), Field(lua, idx, "y"), Field(lua, idx, "z"));
            return (Vector3)CheckObject(L, idx, typeof(Vector3));
        }

        public static Color ToColor(IntPtr L, int idx)
        {
            Lua lua = LuaState.LuaOf(L);
            if (lua.Type(idx) != LuaType.Table) return (Color)CheckObject(L, idx, typeof(Color));
            lua.GetField(idx, "a");
            bool hasAlpha = !lua.IsNil(-1);
            lua.Pop(1);
            return new Color(Field(lua, idx, "r"), Field(lua, idx, "g"), Field(lua, idx, "b"), hasAlpha ? Field(lua, idx, "a") : 1f);
        }

        public static int op_ToString(IntPtr L)
        {
            object o = S(L).ToVar(1);
            LuaState.LuaOf(L).PushString(o == null ? "nil" : o.ToString());
            return 1;
        }

        public static void Push(IntPtr L, EventObject ev) { S(L).PushUserData(ev); }
        public static void Push(IntPtr L, Delegate d) { S(L).PushUserData(d); }
        public static void Push(IntPtr L, UnityEngine.Object obj) { S(L).PushUserData(obj == null ? null : obj); }
        public static void Push(IntPtr L, Array array) { S(L).PushUserData(array); }
        public static void Push(IntPtr L, Enum e) { S(L).PushUserData(e); }

        /// <summary>
        /// This builds a plain table with x, y and z and no metatable, so Lua gets no Vector3
        /// methods or operators on it; ToLua pushes a table of its Lua-side Vector3 class.
        /// </summary>
        public static void Push(IntPtr L, Vector3 v)
        {
            Lua lua = LuaState.LuaOf(L);
            lua.CreateTable(0, 3);
            lua.PushNumber(v.x); lua.SetField(-2, "x");
            lua.PushNumber(v.y); lua.SetField(-2, "y");
            lua.PushNumber(v.z); lua.SetField(-2, "z");
        }

        /// <summary>
        /// This is a plain r, g, b, a table with no metatable; ToLua pushes a table of its Lua-side
        /// Color class, with that class's methods.
        /// </summary>
        public static void Push(IntPtr L, Color c)
        {
            Lua lua = LuaState.LuaOf(L);
            lua.CreateTable(0, 4);
            lua.PushNumber(c.r); lua.SetField(-2, "r");
            lua.PushNumber(c.g); lua.SetField(-2, "g");
            lua.PushNumber(c.b); lua.SetField(-2, "b");
            lua.PushNumber(c.a); lua.SetField(-2, "a");
        }

        public static void PushObject(IntPtr L, object o) { S(L).PushVar(o); }

        public static void PushValue(IntPtr L, ValueType value) { S(L).PushUserData(value); }
    }

    public static class LuaDLL
    {
        // Pushes the error marker and the message; the Lua wrapper of the C# function raises the error.
        public static int toluaL_exception(IntPtr L, Exception e, object msg = null)
        {
            return luaL_throw(L, msg != null ? msg.ToString() : e.Message);
        }

        /// <summary>
        /// This returns the marker and the message as two results instead of raising; ToLua's
        /// luaL_throw raises the Lua error at once and does not return normally.
        /// </summary>
        public static int luaL_throw(IntPtr L, string message)
        {
            LuaState.Get(L).PushMark();
            LuaState.LuaOf(L).PushString(message);
            return 2;
        }

        public static int lua_gettop(IntPtr L) { return LuaState.LuaOf(L).GetTop(); }

        /// <summary>
        /// This throws a C# LuaException, which the guarded callback turns into the marker pair;
        /// ToLua's luaL_checknumber is a native call that raises the Lua error itself.
        /// </summary>
        public static double luaL_checknumber(IntPtr L, int idx)
        {
            Lua lua = LuaState.LuaOf(L);
            if (!lua.IsNumber(idx)) throw new LuaException(string.Format("bad argument #{0} (number expected, got {1})", idx, lua.TypeName(idx)));
            return lua.ToNumber(idx);
        }

        public static double lua_tonumber(IntPtr L, int idx) { return LuaState.LuaOf(L).ToNumber(idx); }

        public static bool luaL_checkboolean(IntPtr L, int idx)
        {
            Lua lua = LuaState.LuaOf(L);
            if (!lua.IsBoolean(idx)) throw new LuaException(string.Format("bad argument #{0} (boolean expected, got {1})", idx, lua.TypeName(idx)));
            return lua.ToBoolean(idx);
        }

        public static void lua_pushboolean(IntPtr L, bool value) { LuaState.LuaOf(L).PushBoolean(value); }
        public static void lua_pushinteger(IntPtr L, int value) { LuaState.LuaOf(L).PushInteger(value); }
        public static void lua_pushnumber(IntPtr L, double value) { LuaState.LuaOf(L).PushNumber(value); }
        public static void lua_pushstring(IntPtr L, string value) { if (value == null) LuaState.LuaOf(L).PushNil(); else LuaState.LuaOf(L).PushString(value); }
        public static void tolua_pushint64(IntPtr L, long value) { LuaState.LuaOf(L).PushInteger(value); }
        public static void lua_pushvalue(IntPtr L, int idx) { LuaState.LuaOf(L).PushCopy(idx); }
        public static int lua_isuserdata(IntPtr L, int idx) { return LuaState.LuaOf(L).IsUserData(idx) ? 1 : 0; }
        public static LuaTypes lua_type(IntPtr L, int idx) { return (LuaTypes)(int)LuaState.LuaOf(L).Type(idx); }

        // Replaces the object on top with a proxy whose [key] reads and writes go through get and set.
        public static void tolua_bindthis(IntPtr L, LuaCSFunction get, LuaCSFunction set)
        {
            LuaState.Get(L).BindThis(get, set);
        }
    }

    public static class TypeChecker
    {
        public static bool CheckTypes(IntPtr L, int begin, params Type[] types)
        {
            for (int i = 0; i < types.Length; i++)
                if (!CheckType(L, begin + i, types[i])) return false;
            return true;
        }

        static bool CheckType(IntPtr L, int idx, Type t)
        {
            Lua lua = LuaState.LuaOf(L);
            LuaType lt = lua.Type(idx);
            if (t == typeof(object)) return lt != LuaType.None;
            if (t == typeof(string)) return lt == LuaType.String || lt == LuaType.Nil;
            if (t == typeof(bool)) return lt == LuaType.Boolean;
            if (t.IsPrimitive) return lt == LuaType.Number;
            if (t == typeof(LuaFunction) || typeof(Delegate).IsAssignableFrom(t)) return lt == LuaType.Function || lt == LuaType.Nil || (lt == LuaType.UserData && t.IsInstanceOfType(LuaState.Get(L).ToUserObject(idx)));
            if (t == typeof(LuaTable)) return lt == LuaType.Table || lt == LuaType.Nil;
            if (lt == LuaType.Nil) return !t.IsValueType;
            return lt == LuaType.UserData && t.IsInstanceOfType(LuaState.Get(L).ToUserObject(idx));
        }
    }
}
