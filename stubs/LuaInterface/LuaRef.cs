// Stand-in for ToLua's LuaFunction and LuaTable: references held in the Lua registry.
using System;
using KeraLua;

namespace LuaInterface
{
    public abstract class LuaBaseRef : IDisposable
    {
        internal LuaState state;
        internal int reference;

        internal LuaBaseRef(LuaState state, int reference) { this.state = state; this.reference = reference; }

        internal bool alive { get { return reference > 0 && state != null && !state.disposed; } }

        internal void Push(Lua lua) { lua.RawGetInteger(LuaRegistry.Index, reference); }

        public virtual void Dispose()
        {
            if (alive) state.lua.Unref(LuaRegistry.Index, reference);
            reference = 0;
        }

        // Two references are equal when they hold the same Lua value.
        public static bool operator ==(LuaBaseRef a, LuaBaseRef b)
        {
            if (ReferenceEquals(a, b)) return true;
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null)) return false;
            if (!a.alive || !b.alive || a.state != b.state) return false;
            Lua lua = a.state.lua;
            a.Push(lua);
            b.Push(lua);
            bool equal = lua.RawEqual(-1, -2);
            lua.Pop(2);
            return equal;
        }

        public static bool operator !=(LuaBaseRef a, LuaBaseRef b) { return !(a == b); }
        public override bool Equals(object o) { return o is LuaBaseRef r && this == r; }
        public override int GetHashCode() { return reference; }
    }

    public class LuaFunction : LuaBaseRef
    {
        internal LuaFunction(LuaState state, int reference) : base(state, reference) { }

        // Calls the function; a Lua error becomes a LuaException.
        public object[] Call(params object[] args) { return state.Call(this, args); }
    }

    /// <summary>
    /// This class has no members of its own here, while ToLua's LuaTable reads and writes fields
    /// through indexers.
    /// </summary>
    public class LuaTable : LuaBaseRef
    {
        internal LuaTable(LuaState state, int reference) : base(state, reference) { }
    }
}
