/*
 * Exercises LuaManager with scripts loaded from a Lua bundle. It covers running files, calling
 * global Lua functions through Util.CallMethod, bundle reference counts shared with
 * ResourceManager, C# called from Lua coroutines, bindings used by the game scripts, and the
 * AppFacade manager registry. The inherited StartLua returns the LuaManager and passes back,
 * through out, the ResourceManager that loaded the bundle.
 */
using System;
using System.IO;
using LuaFramework;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The Lua bundle of these tests comes from test-content/res/lua.unity3d, served by the stand-in server.
    public class LuaFrameworkTests : ServerWorld
    {
        public LuaFrameworkTests() : base(true) { }

        [Fact]
        public void LuaScriptsRunFromTheBundleAndRequireReadsThroughTheLoader()
        {
            ResourceManager res;
            LuaManager lua = StartLua(out res);
            ResourceManager.BundleInfo info = res.GetLoadedBundleInfo("lua.unity3d");
            // The Lua bundle is counted twice once Lua has started; swapping bundles later takes
            // it down to 1.
            Assert.Equal(2, info.referenceCount);

            lua.DoFile("Logic/Game");
            // CallMethod calls the function ctor on the global table Game with these arguments and
            // returns its results, with Lua numbers as double, hence 2.0.
            object[] results = Util.CallMethod("Game", "ctor", 1, "two");
            Assert.Equal(new object[] { "hello Game", 2.0 }, results);
            // A function that does not exist gives null rather than an exception. A Lua error or a
            // file that is not found surfaces as LuaException carrying the error text or the path.
            Assert.Null(Util.CallMethod("Game", "missing"));
            Assert.Contains("boom", Assert.Throws<LuaInterface.LuaException>(() => Util.CallMethod("Game", "fail")).Message);
            Assert.Contains("Logic/Missing", Assert.Throws<LuaInterface.LuaException>(() => lua.DoFile("Logic/Missing")).Message);
            // The state keeps working after the errors above.
            Assert.Equal("hello Game", Util.CallMethod("Game", "ctor")[0]);

            // Another bundle takes the first one's place, which is given back.
            bool? loaded = null;
            // LoadBundle reports through its callback; RunUntil pumps the engine for up to 10
            // seconds until the callback has fired.
            res.LoadBundle("base.unity3d", false, (ok, error) => loaded = ok, null);
            Assert.True(Engine.RunUntil(() => loaded.HasValue, 10f));
            ResourceManager.BundleInfo other = res.GetLoadedBundleInfo("base.unity3d");
            // AddBundle gives back the previous Lua bundle, which drops its count from 2 to 1;
            // Close then leaves both counts unchanged.
            lua.AddBundle(other);
            Assert.Equal(1, info.referenceCount);
            lua.Close();
            Assert.Equal(1, info.referenceCount);
            Assert.Equal(1, other.referenceCount);
            AppFacade.Instance.RemoveManager("LuaManager");
            // With the manager removed from the facade there is no state to call into, so
            // CallMethod returns null.
            Assert.Null(Util.CallMethod("Game", "ctor"));
        }
    
        [Fact]
        public void CSharpCalledInsideALuaCoroutineWorksOnItsStack()
        {
            ResourceManager res;
            StartLua(out res).DoFile("Logic/Game");
            JZLua jz = new GameObject("Ctrl").AddComponent<JZLua>();
            jz.ctrlName = "Shop";
            // Inside a Lua coroutine, the first result is built from jz.ctrlName and the second is
            // the message of a wrong-type call, returned as a value instead of thrown.
            object[] results = Util.CallMethod("Game", "inCoroutine", jz);
            Assert.Equal("hello Shop", results[0]);
            Assert.Contains("string expected", (string)results[1]);
        }

        [Fact]
        public void LuaSignsInAndSchedulesNotificationsThroughTheBindings()
        {
            ResourceManager res;
            StartLua(out res).DoFile("Logic/Game");
            AppFacade.Instance.AddManager<GameManager>(ManagerName.Game);
            // Reads the Lua side's latest login answer; an empty string means no answer yet.
            Func<string> answered = () => (string)Util.CallMethod("Game", "answered")[0];
            Util.CallMethod("Game", "login");
            Assert.True(Engine.RunUntil(() => answered() != "", 10f));
            Assert.Equal("10001", answered());
            // With a failure text set, the next login answers with that text instead of the id.
            JavaStandIns.GameActivity.failure = "no network";
            Util.CallMethod("Game", "login");
            Assert.True(Engine.RunUntil(() => answered() != "", 10f));
            Assert.Equal("no network", answered());

            Util.CallMethod("Game", "notify");
            // notify records entry 7 as "30,86400,t,x", and called with an extra argument it
            // raises "invalid arguments".
            Assert.Equal("30,86400,t,x", UnityAndroidNotification.scheduled[7]);
            Assert.Contains("invalid arguments", Assert.Throws<LuaInterface.LuaException>(() => Util.CallMethod("Game", "notify", 1)).Message);
        }

        [Fact]
        public void JZLuaAndScene2LuaCallTheirLuaOnStartAndResViewOnDestroy()
        {
            ResourceManager res;
            StartLua(out res);
            GameObject shop = new GameObject("Shop");
            shop.AddComponent<JZLua>().ctrlName = "Shop";
            GameObject view = new GameObject("View");
            view.AddComponent<Scene2Lua>().viewName = "ResView";
            // One frame lets both components start and call into Lua. _ctrl.Last then holds the
            // controller's GameObject and _view has logged open, and Destroy logs destroy without
            // waiting for another frame.
            Frames(1);

            Assert.Same(shop, Util.CallMethod("_ctrl", "Last")[0]);
            Assert.Equal("open", Util.CallMethod("_view", "Calls")[0]);
            UnityEngine.Object.Destroy(view);
            Assert.Equal("open,destroy", Util.CallMethod("_view", "Calls")[0]);
        }

        [Fact]
        public void TheFacadeAddsFindsAndRemovesManagersOnTheGameManagerObject()
        {
            // AddManager puts managers on the GameObject named GameManager. Adding under an
            // existing name returns the same component, and a name that was never registered looks
            // up as null.
            GameObject host = new GameObject("GameManager");
            TimerManager timer = AppFacade.Instance.AddManager<TimerManager>("TimeManager");
            Assert.Same(host, timer.gameObject);
            Assert.Same(timer, AppFacade.Instance.AddManager<TimerManager>("TimeManager"));
            Assert.Same(timer, AppFacade.Instance.GetManager<TimerManager>("TimeManager"));
            Assert.Null(AppFacade.Instance.GetManager<TimerManager>("ObjectPoolManager"));

            AppFacade.Instance.RemoveManager("TimeManager");
            // After RemoveManager the component compares equal to null through Unity's ==
            // overload, meaning it has been destroyed.
            Assert.True(timer == null);
            Assert.Null(AppFacade.Instance.GetManager<TimerManager>("TimeManager"));
        }
    }
}
