/*
 * Checks that a Lua state bound by LuaBinder reaches game types from Lua. It covers fields,
 * properties, static calls, enums, delegates and events, JsonData, network interfaces and the
 * download cache, and it checks that bad arguments come back as LuaException. Every test runs its
 * snippets through the Lua helper, which turns C# arguments into the varargs "..." of a Lua
 * function and hands Lua's return values back as an object array. The state belongs to the test
 * instance and is disposed before the base World.
 */
using System;
using System.Linq;
using System.Net.NetworkInformation;
using LuaFramework;
using LuaInterface;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The bindings as LuaManager.Setup registers them: a state bound by LuaBinder.
    public class LuaBindingTests : World
    {
        /// <summary>
        /// xUnit makes a new instance for every test, so each test gets a fresh state and no
        /// globals carry over between tests.
        /// </summary>
        readonly LuaState _lua = new LuaState();

        /// <summary>
        /// Binding in the constructor means every wrapped type is registered before any test body
        /// runs.
        /// </summary>
        public LuaBindingTests() { LuaBinder.Bind(_lua); }

        public override void Dispose()
        {
            _lua.Dispose();
            base.Dispose();
        }

        /// <summary>
        /// Wraps body in a vararg function, calls it with args and returns its results; for
        /// example, Lua("return 3 + 4") yields { 7.0 }, because Lua numbers come back as double.
        /// </summary>
        object[] Lua(string body, params object[] args)
        {
            // Each call redefines the global __test, so a call only ever runs its own body.
            _lua.DoString("function __test(...) " + body + " end");
            return _lua.GetFunction("__test").Call(args);
        }

        [Fact]
        public void MethodsPropertiesAndEnumsAreReachedFromLua()
        {
            JZLua jz = new GameObject("Ctrl").AddComponent<JZLua>();
            Assert.Equal(new object[] { "Shop", true }, Lua("local jz = ... jz.ctrlName = 'Shop' return jz.ctrlName, jz == jz", jz));
            Assert.Equal("Shop", jz.ctrlName);

            Texture2D tex = new Texture2D(2, 2);
            // A Lua table with x and y is accepted where SetCursor takes a Vector2, which gives
            // the hotspot (3, 4) checked below.
            Lua(@"local tex = ...
                UnityEngine.Cursor.visible = false
                UnityEngine.Cursor.SetCursor(tex, {x = 3, y = 4}, UnityEngine.CursorMode.ForceSoftware)", tex);
            Assert.False(Cursor.visible);
            Assert.Same(tex, Cursor.texture);
            Assert.Equal(new Vector2(3, 4), Cursor.hotspot);
            // IntToEnum(1) gives a value equal to ForceSoftware, and ~= shows that distinct
            // members compare unequal.
            Assert.Equal(new object[] { true, true }, Lua("return UnityEngine.CursorMode.IntToEnum(1) == UnityEngine.CursorMode.ForceSoftware, UnityEngine.CursorMode.Auto ~= UnityEngine.CursorMode.ForceSoftware"));

            UIEnhancedMultiScrollIndex index = new GameObject("Page").AddComponent<UIEnhancedMultiScrollIndex>();
            // Property setters on a component are reached the same way as fields.
            Lua("local i = ... i.Index = 3 i.IsActive = true", index);
            Assert.Equal(3, index.Index);
            Assert.True(index.IsActive);
        }

        [Fact]
        public void AWrongArgumentIsALuaErrorAndTheStateGoesOn()
        {
            JZLua jz = new GameObject("Ctrl").AddComponent<JZLua>();
            // A type mismatch raises LuaException with the expected Lua type in its message, and
            // an unknown member names the missing key.
            LuaException e = Assert.Throws<LuaException>(() => Lua("UnityEngine.Cursor.visible = 'yes'"));
            Assert.Contains("boolean expected", e.Message);
            e = Assert.Throws<LuaException>(() => Lua("local jz = ... jz.ctrlName = {}", jz));
            Assert.Contains("string expected", e.Message);
            e = Assert.Throws<LuaException>(() => Lua("local jz = ... return jz.noSuchField", jz));
            Assert.Contains("noSuchField", e.Message);
            // After three failed calls the same state still runs code, so an error does not leave
            // it unusable.
            Assert.Equal(new object[] { 7.0 }, Lua("return 3 + 4"));
        }

        [Fact]
        public void LuaFunctionsBecomeDelegatesByConstructorAndByEventAddAndSub()
        {
            NetworkManager mgr = new GameObject("Net").AddComponent<NetworkManager>();
            Lua("calls = {} onOpen = function(m, uri) table.insert(calls, tostring(uri)) end");
            // Reads the current delegate behind the event on every call, so it reflects each add
            // and remove made from Lua.
            Func<NetworkManager.ConnectionOpenCallback> handler = () => (NetworkManager.ConnectionOpenCallback)LuaMisc.GetEventHandler(mgr, typeof(NetworkManager), "connectionOpenCallback");
            // In Lua, + on the event adds the function wrapped in a delegate whose Target is a
            // LuaDelegate, and - removes it again when given the same function.
            Lua("local mgr = ... mgr.connectionOpenCallback = mgr.connectionOpenCallback + onOpen", mgr);
            handler()(mgr, new Uri("ws://127.0.0.1/game"));
            Assert.Equal(new object[] { "ws://127.0.0.1/game", 1.0 }, Lua("return calls[1], #calls"));
            Assert.IsType<LuaDelegate>(handler().Target);

            Lua("local mgr = ... mgr.connectionOpenCallback = mgr.connectionOpenCallback - onOpen", mgr);
            // Removing the only handler leaves the event null.
            Assert.Null(handler());

            // A handler that removes another while the event runs: the removed one still runs this time.
            Lua(@"calls = {} g = function() table.insert(calls, 'g') end
                f = function(m) table.insert(calls, 'f') m.connectionOpenCallback = m.connectionOpenCallback - g end
                local mgr = ... mgr.connectionOpenCallback = mgr.connectionOpenCallback + f
                mgr.connectionOpenCallback = mgr.connectionOpenCallback + g", mgr);
            handler()(mgr, null);
            Frames(1);
            // This second call, a frame later, runs only f, so the log reads f,g,f.
            handler()(mgr, null);
            Assert.Equal(new object[] { "f,g,f" }, Lua("return table.concat(calls, ',')"));

            // Calling the delegate type with a function and a table binds the table as the
            // function's first argument (self); invoking the delegate with mgr then sets t.got to
            // mgr.
            object[] made = Lua("local t = {name = 'self'} return LuaFramework.NetworkManager.ReconnectCallback(function(self, m) self.got = m end, t), t");
            ((NetworkManager.ReconnectCallback)made[0])(mgr);
            Assert.Equal(new object[] { true }, Lua("local mgr, t = ... return t.got == mgr", mgr, made[1]));
        }

        [Fact]
        public void JsonDataNetworkInterfaceAndDownloadCacheBindings()
        {
            // A plain Lua number assigned through the this indexer is rejected, while values built
            // by JsonData.New are accepted.
            Assert.Throws<LuaException>(() => Lua("LitJson.JsonData.New().this['a'] = 1"));
            // The expected JSON keeps the key order, serialises the list built by Add(true) as
            // [true], and reports a Count of 1 for b.
            Assert.Equal(new object[] { "{\"a\":\"x\",\"b\":[true]}", 1.0, true },
                Lua(@"local d = LitJson.JsonData.New()
                    d.this['a'] = LitJson.JsonData.New('x')
                    local list = LitJson.JsonData.New()
                    list:Add(true)
                    d.this['b'] = list
                    return d:ToJson(), d.this['b'].Count, d.IsObject"));

            // First throws when the machine has no network interface, so this line needs at least
            // one.
            NetworkInterface first = NetworkInterface.GetAllNetworkInterfaces().First();
            Assert.Equal(new object[] { first.Name }, Lua("local n = ... return n.Name", first));

            // The Lua string 'abc' is stored as its bytes 97, 98, 99, and isCached matches only
            // version '2', the one it was written with.
            Lua("DownloadCache.WriteDataToCache('http://h/x/data.bin', 'abc', '2')");
            Assert.Equal(new byte[] { 97, 98, 99 }, DownloadCache.ReadDataFromCache("http://h/x/data.bin", "2"));
            Assert.Equal(new object[] { true, false }, Lua("return DownloadCache.isCached('http://h/x/data.bin', '2'), DownloadCache.isCached('http://h/x/data.bin', '3')"));
        }
    }
}
