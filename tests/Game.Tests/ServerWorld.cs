using System;
using System.IO;
using LuaFramework;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // A clean world with the stand-in server running on 127.0.0.1, serving its own content or
    // the tests' (test-content: the Lua files of these tests).
    public abstract class ServerWorld : World
    {
        protected static readonly string TestContent = Path.Combine(AppContext.BaseDirectory, "test-content");
        protected readonly GameServer.GameServer Server;

        protected ServerWorld(bool testContent = false)
        {
            Server = GameServer.GameServer.Start(0, testContent ? TestContent : null);
        }

        public override void Dispose()
        {
            Server.DisposeAsync().AsTask().GetAwaiter().GetResult();
            base.Dispose();
        }

        protected static void Wait(AsyncOperation op) { Engine.RunUntil(() => op.isDone, 10f); }

        // The managers as AppFacade registers them, with the Lua bundle loaded and the state set up.
        protected LuaManager StartLua(out ResourceManager resMgr)
        {
            ResourceManager res = resMgr = AppFacade.Instance.AddManager<ResourceManager>("ResourceManager");
            LuaManager lua = AppFacade.Instance.AddManager<LuaManager>("LuaManager");
            bool? setup = null, loaded = null;
            res.StartCoroutine(res.Setup("1", Server.ResUrl, "test_oth_1", (ok, error) => setup = ok));
            Assert.True(Engine.RunUntil(() => setup.HasValue, 10f));
            Assert.True(setup);
            res.LoadBundle("lua.unity3d", true, (ok, error) => loaded = ok, null);
            Assert.True(Engine.RunUntil(() => loaded.HasValue, 10f));
            Assert.True(loaded);
            lua.AddBundle(res.GetLoadedBundleInfo("lua.unity3d"));
            lua.Setup();
            return lua;
        }
    }
}
