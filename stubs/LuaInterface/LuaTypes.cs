// Stand-in for the ToLua runtime's small types (the Lua binding runtime is not available here).
using System;

namespace LuaInterface
{
    public delegate int LuaCSFunction(IntPtr L);

    public enum LuaTypes
    {
        LUA_TNONE = -1, LUA_TNIL = 0, LUA_TBOOLEAN = 1, LUA_TLIGHTUSERDATA = 2, LUA_TNUMBER = 3,
        LUA_TSTRING = 4, LUA_TTABLE = 5, LUA_TFUNCTION = 6, LUA_TUSERDATA = 7, LUA_TTHREAD = 8,
    }

    public class LuaException : Exception
    {
        public LuaException(string message) : base(message) { }
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class NoToLuaAttribute : Attribute { }

    public enum EventOp { None, Add, Sub }

    // What a bound event's getter hands to Lua: "obj.ev + f" and "obj.ev - f" set op and func.
    public class EventObject
    {
        public EventOp op = EventOp.None;
        public LuaFunction func;
        public string name;

        public EventObject(string name) { this.name = name; }

        public override string ToString() { return "event " + name; }
    }

    // The target of a delegate built from a Lua function (and a table bound as self).
    public class LuaDelegate
    {
        public LuaFunction func;
        public LuaTable self;

        public LuaDelegate(LuaFunction func) { this.func = func; }
        public LuaDelegate(LuaFunction func, LuaTable self) { this.func = func; this.self = self; }
    }

    public static class LuaMisc
    {
        // The delegate behind an event, static (obj null) or not, public or not.
        public static Delegate GetEventHandler(object obj, Type t, string eventName)
        {
            System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic
                | (obj == null ? System.Reflection.BindingFlags.Static : System.Reflection.BindingFlags.Instance);
            for (Type type = t; type != null; type = type.BaseType)
            {
                System.Reflection.FieldInfo field = type.GetField(eventName, flags);
                if (field != null) return (Delegate)field.GetValue(obj);
            }
            return null;
        }
    }
}

// Marks binding functions handed to native Lua (ahead-of-time builds need it); a marker here.
[AttributeUsage(AttributeTargets.Method)]
public sealed class MonoPInvokeCallbackAttribute : Attribute
{
    public MonoPInvokeCallbackAttribute(Type type) { }
}
