// Stand-in for ToLua's LuaState over KeraLua (Lua 5.4). C# objects are userdata holding an index
// into a table of objects, one userdata per object, with the class table of the nearest registered
// type as metatable. No Lua error is raised from C#: a failing C# function returns a marker and
// the message, and the small Lua function that wraps it raises the error.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using KeraLua;

namespace LuaInterface
{
    public class LuaState : IDisposable
    {
        const string Prelude = @"
local MARK = ...
local rawget, rawset, getmetatable, error, tostring, select = rawget, rawset, getmetatable, error, tostring, select
local tolua = {}

local function check(a, ...)
    if a == MARK then error((...), 2) end
    return a, ...
end
function tolua.wrap(f) return function(...) return check(f(...)) end end

local function missing(key) error(""field or property '"" .. tostring(key) .. ""' does not exist"", 3) end

local function lookup(c, key, obj)
    while c do
        local v = rawget(c, key)
        if v ~= nil then return true, v end
        local g = rawget(c, '.get')[key]
        if g then return true, g(obj) end
        c = rawget(c, '.base')
    end
    return false
end

local function store(c, key, obj, value)
    while c do
        local s = rawget(c, '.set')[key]
        if s then s(obj, value) return true end
        if rawget(c, '.get')[key] then error(""property '"" .. tostring(key) .. ""' is read-only"", 3) end
        c = rawget(c, '.base')
    end
    return false
end

function tolua.index(obj, key)
    local found, v = lookup(getmetatable(obj), key, obj)
    if not found then missing(key) end
    return v
end

function tolua.newindex(obj, key, value)
    if not store(getmetatable(obj), key, obj, value) then missing(key) end
end

tolua.static = {
    __index = function(cls, key)
        local g = rawget(cls, '.get')[key]
        if g then return g(cls) end
        local found, v = lookup(rawget(cls, '.base'), key, cls)
        return v
    end,
    __newindex = function(cls, key, value)
        if not store(cls, key, cls, value) then rawset(cls, key, value) end
    end,
}

function tolua.bindthis(obj, get, set)
    return setmetatable({}, {
        __index = function(_, k) return get(obj, k) end,
        __newindex = function(_, k, v) set(obj, k, v) end,
    })
end

function tolua.traceback(msg) return debug.traceback(tostring(msg), 2) end

function tolua.searcher(name)
    local chunk, err = tolua.load(name)
    if chunk then return chunk, name end
    return err
end
table.insert(package.searchers, 2, tolua.searcher)
return tolua
";

        static readonly Dictionary<IntPtr, LuaState> _states = new Dictionary<IntPtr, LuaState>();

        internal readonly Lua lua;
        // The Lua thread whose C# function is running (a coroutine's own stack), else the main one.
        Lua current;
        internal bool disposed;
        readonly List<object> _objects = new List<object>();
        readonly Dictionary<object, int> _indexOf = new Dictionary<object, int>(new ObjectKeyComparer());
        readonly Dictionary<Type, int> _classes = new Dictionary<Type, int>();
        readonly Dictionary<Type, Type> _classBases = new Dictionary<Type, Type>();
        readonly List<KeraLua.LuaFunction> _callbacks = new List<KeraLua.LuaFunction>();
        int _toluaRef, _markRef, _objectsRef;

        public LuaState()
        {
            lua = new Lua(true);
            current = lua;
            lua.Encoding = Encoding.UTF8;
            lock (_states) _states[lua.Handle] = this;

            lua.NewTable();
            _markRef = lua.Ref(LuaRegistry.Index);
            lua.NewTable();
            lua.NewTable();
            lua.PushString("v");
            lua.SetField(-2, "__mode");
            lua.SetMetaTable(-2);
            _objectsRef = lua.Ref(LuaRegistry.Index);

            if (lua.LoadString(Prelude, "@tolua") != LuaStatus.OK) throw new LuaException(lua.ToString(-1));
            lua.RawGetInteger(LuaRegistry.Index, _markRef);
            if (lua.PCall(1, 1, 0) != LuaStatus.OK) throw new LuaException(lua.ToString(-1));
            PushCallback(LoadChunk);
            lua.SetField(-2, "load");
            _toluaRef = lua.Ref(LuaRegistry.Index);

            // The default class of every object whose type has no registered class, and EventObject's.
            BeginModule(null);
            BeginClass(typeof(object), null, "object");
            RegFunction("__tostring", ToLua.op_ToString);
            EndClass();
            BeginClass(typeof(EventObject), typeof(object), "EventObject");
            RegFunction("__add", EventAdd);
            RegFunction("__sub", EventSub);
            EndClass();
            EndModule();
        }

        public static LuaState Get(IntPtr L)
        {
            lock (_states)
            {
                if (_states.TryGetValue(L, out LuaState state)) return state;
                Lua main = Lua.FromIntPtr(L)?.MainThread;
                return main != null && _states.TryGetValue(main.Handle, out state) ? state : null;
            }
        }

        internal static Lua LuaOf(IntPtr L)
        {
            LuaState state = Get(L);
            if (state == null) throw new LuaException("no Lua state for this pointer");
            return state.lua.Handle == L ? state.lua : Lua.FromIntPtr(L);
        }

        // ---- running code ----

        public void DoFile(string fileName)
        {
            byte[] chunk = LuaFileUtils.Instance.ReadFile(fileName);
            if (chunk == null) throw new LuaException(string.Format("cannot open {0}", fileName));
            Run(chunk, "@" + (fileName.EndsWith(".lua") ? fileName : fileName + ".lua"));
        }

        public void DoString(string chunk, string chunkName = "LuaState.DoString")
        {
            Run(Encoding.UTF8.GetBytes(chunk), chunkName);
        }

        void Run(byte[] chunk, string chunkName)
        {
            int top = lua.GetTop();
            PushTraceback();
            if (lua.LoadBuffer(chunk, chunkName) != LuaStatus.OK || lua.PCall(0, 0, top + 1) != LuaStatus.OK)
            {
                string error = lua.ToString(-1);
                lua.SetTop(top);
                throw new LuaException(error);
            }
            lua.SetTop(top);
        }

        // A global function by name, with dots for nested tables ("Game.ctor"); null when absent.
        public LuaFunction GetFunction(string name)
        {
            // A missing or non-function name gives null silently here; ToLua's GetFunction also
            // logs the miss unless its beLogMiss argument is false.
            string[] parts = name.Split('.');
            lua.PushGlobalTable();
            foreach (string part in parts)
            {
                if (lua.Type(-1) != LuaType.Table) { lua.Pop(1); return null; }
                lua.GetField(-1, part);
                lua.Remove(-2);
            }
            if (lua.Type(-1) != LuaType.Function) { lua.Pop(1); return null; }
            return new LuaFunction(this, lua.Ref(LuaRegistry.Index));
        }

        internal object[] Call(LuaFunction func, object[] args)
        {
            if (!func.alive) throw new LuaException("the Lua function was disposed");
            int top = current.GetTop();
            PushTraceback();
            func.Push(current);
            args = args ?? new object[0];
            foreach (object arg in args) PushVar(arg);
            if (current.PCall(args.Length, -1, top + 1) != LuaStatus.OK)
            {
                string error = current.ToString(-1);
                current.SetTop(top);
                throw new LuaException(error);
            }
            object[] results = new object[current.GetTop() - top - 1];
            for (int i = 0; i < results.Length; i++) results[i] = ToVar(top + 2 + i);
            current.SetTop(top);
            return results;
        }

        void PushTraceback()
        {
            PushTolua("traceback");
        }

        void PushTolua(string field)
        {
            current.RawGetInteger(LuaRegistry.Index, _toluaRef);
            current.GetField(-1, field);
            current.Remove(-2);
        }

        int LoadChunk(IntPtr L)
        {
            string name = current.ToString(1).Replace('.', '/');
            byte[] chunk = LuaFileUtils.Instance.ReadFile(name);
            if (chunk == null)
            {
                current.PushNil();
                current.PushString("\n\tno file '" + name + ".lua' in the Lua loader");
                return 2;
            }
            if (current.LoadBuffer(chunk, "@" + name + ".lua") != LuaStatus.OK)
            {
                current.PushNil();
                current.Insert(-2);
                return 2;
            }
            return 1;
        }

        // ---- registration ----

        public void BeginModule(string name)
        {
            if (name == null) { lua.PushGlobalTable(); return; }
            if (lua.GetField(-1, name) != LuaType.Table)
            {
                lua.Pop(1);
                lua.NewTable();
                lua.PushCopy(-1);
                lua.SetField(-3, name);
            }
        }

        public void EndModule() { lua.Pop(1); }

        public int BeginClass(Type t, Type baseType, object name = null)
        {
            if (!_classes.TryGetValue(t, out int reference))
            {
                lua.NewTable();
                lua.NewTable();
                lua.SetField(-2, ".get");
                lua.NewTable();
                lua.SetField(-2, ".set");
                PushTolua("index");
                lua.SetField(-2, "__index");
                PushTolua("newindex");
                lua.SetField(-2, "__newindex");
                lua.PushString(t.FullName);
                lua.SetField(-2, ".name");
                PushTolua("static");
                lua.SetMetaTable(-2);
                lua.PushCopy(-1);
                reference = lua.Ref(LuaRegistry.Index);
                _classes[t] = reference;
            }
            else
            {
                lua.RawGetInteger(LuaRegistry.Index, reference);
            }
            if (baseType != null) _classBases[t] = baseType;
            lua.PushCopy(-1);
            lua.SetField(-3, name == null ? t.Name : name.ToString());
            return reference;
        }

        public void EndClass()
        {
            lua.Pop(1);
            LinkBases();
        }

        public int BeginEnum(Type t) { return BeginClass(t, typeof(object)); }

        public void EndEnum() { EndClass(); }

        // Each class's base is the class of the nearest registered type above its given base.
        void LinkBases()
        {
            foreach (KeyValuePair<Type, int> c in _classes)
            {
                if (c.Key == typeof(object)) continue;
                Type baseType = _classBases.TryGetValue(c.Key, out Type b) ? b : c.Key.BaseType ?? typeof(object);
                lua.RawGetInteger(LuaRegistry.Index, c.Value);
                lua.RawGetInteger(LuaRegistry.Index, ClassOf(baseType));
                lua.SetField(-2, ".base");
                lua.Pop(1);
            }
        }

        int ClassOf(Type t)
        {
            for (Type type = t; type != null; type = type.BaseType)
                if (_classes.TryGetValue(type, out int reference)) return reference;
            return _classes[typeof(object)];
        }

        public void RegFunction(string name, LuaCSFunction func)
        {
            PushWrapped(func);
            lua.SetField(-2, name);
        }

        public void RegVar(string name, LuaCSFunction get, LuaCSFunction set)
        {
            if (get != null)
            {
                lua.GetField(-1, ".get");
                PushWrapped(get);
                lua.SetField(-2, name);
                lua.Pop(1);
            }
            if (set != null)
            {
                lua.GetField(-1, ".set");
                PushWrapped(set);
                lua.SetField(-2, name);
                lua.Pop(1);
            }
        }

        public void RegConstant(string name, double value)
        {
            lua.PushNumber(value);
            lua.SetField(-2, name);
        }

        // The C# function, guarded so that no exception reaches native Lua, inside a Lua wrapper.
        void PushWrapped(LuaCSFunction func)
        {
            PushTolua("wrap");
            PushCallback(func);
            current.Call(1, 1);
        }

        void PushCallback(LuaCSFunction func)
        {
            KeraLua.LuaFunction guarded = L =>
            {
                Lua saved = current;
                current = L == lua.Handle ? lua : Lua.FromIntPtr(L);
                try { return func(L); }
                catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
                finally { current = saved; }
            };
            _callbacks.Add(guarded);
            current.PushCFunction(guarded);
        }

        internal void BindThis(LuaCSFunction get, LuaCSFunction set)
        {
            PushTolua("bindthis");
            current.Insert(-2);
            PushWrapped(get);
            PushWrapped(set);
            current.Call(3, 1);
        }

        // After the current call: an event may still be calling the handler that is removed.
        public void DelayDispose(LuaBaseRef reference)
        {
            if (reference != null) UnityEngine.Engine.Post(reference.Dispose);
        }

        static int EventAdd(IntPtr L) { return EventOperation(L, EventOp.Add); }
        static int EventSub(IntPtr L) { return EventOperation(L, EventOp.Sub); }

        static int EventOperation(IntPtr L, EventOp op)
        {
            EventObject ev = (EventObject)ToLua.ToObject(L, 1);
            ev.op = op;
            ev.func = ToLua.CheckLuaFunction(L, 2);
            ToLua.Push(L, ev);
            return 1;
        }

        // ---- values ----

        internal void PushMark() { current.RawGetInteger(LuaRegistry.Index, _markRef); }

        internal void PushUserData(object o)
        {
            if (o == null) { current.PushNil(); return; }
            current.RawGetInteger(LuaRegistry.Index, _objectsRef);
            if (_indexOf.TryGetValue(o, out int index))
            {
                if (current.RawGetInteger(-1, index) == LuaType.UserData) { current.Remove(-2); return; }
                current.Pop(1);
            }
            else
            {
                index = _objects.Count + 1;
                _objects.Add(o);
                _indexOf[o] = index;
            }
            IntPtr block = current.NewUserData(sizeof(int));
            Marshal.WriteInt32(block, index);
            current.RawGetInteger(LuaRegistry.Index, ClassOf(o.GetType()));
            current.SetMetaTable(-2);
            current.PushCopy(-1);
            current.RawSetInteger(-3, index);
            current.Remove(-2);
        }

        // The C# object behind a userdata of this runtime, or null.
        internal object ToUserObject(int idx)
        {
            if (current.Type(idx) != LuaType.UserData || !current.GetMetaTable(idx)) return null;
            bool ours = current.GetField(-1, ".name") == LuaType.String;
            current.Pop(2);
            if (!ours) return null;
            int index = Marshal.ReadInt32(current.ToUserData(idx));
            return index >= 1 && index <= _objects.Count ? _objects[index - 1] : null;
        }

        internal void PushVar(object o)
        {
            switch (o)
            {
                case null: current.PushNil(); break;
                case string s: current.PushString(s); break;
                case bool b: current.PushBoolean(b); break;
                case int i: current.PushInteger(i); break;
                case long l: current.PushInteger(l); break;
                case uint u: current.PushInteger(u); break;
                case float f: current.PushNumber(f); break;
                case double d: current.PushNumber(d); break;
                case LuaBaseRef r: if (r.alive) r.Push(current); else current.PushNil(); break;
                default: PushUserData(o); break;
            }
        }

        internal object ToVar(int idx)
        {
            switch (current.Type(idx))
            {
                case LuaType.Boolean: return current.ToBoolean(idx);
                case LuaType.Number: return current.ToNumber(idx);
                case LuaType.String: return current.ToString(idx, false);
                case LuaType.Function: current.PushCopy(idx); return new LuaFunction(this, current.Ref(LuaRegistry.Index));
                case LuaType.Table: current.PushCopy(idx); return new LuaTable(this, current.Ref(LuaRegistry.Index));
                case LuaType.UserData: return ToUserObject(idx);
                default: return null;
            }
        }

        public void Dispose()
        {
            if (disposed) return;
            disposed = true;
            lock (_states) _states.Remove(lua.Handle);
            lua.Close();
            _objects.Clear();
            _indexOf.Clear();
        }

        // Reference types by identity; boxed values (enums, structs) by value.
        sealed class ObjectKeyComparer : IEqualityComparer<object>
        {
            public new bool Equals(object a, object b) { return a is ValueType ? a.Equals(b) : ReferenceEquals(a, b); }
            public int GetHashCode(object o) { return o is ValueType ? o.GetHashCode() : RuntimeHelpers.GetHashCode(o); }
        }
    }
}
