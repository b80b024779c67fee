using System.Net.Http;
using JavaStandIns;
using LuaFramework;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    // The start as the example runs it: the "main" scene's objects, the router pointed at the
    // stand-in server, the player loop.
    public class BootTests : ServerWorld
    {
        public BootTests()
        {
            // AppConst.RouterUrl is static, so it must be set before the scene loads. GetRouterUrl
            // appends "?v=" and the client version to it, as the first test checks.
            AppConst.RouterUrl = Server.Url;
            // The factory runs on every LoadScene("main"), including the second boot that Exit
            // starts.
            Engine.RegisterScene("main", () => Example.Scenes.MainScene());
            // A first start in this process: the SDKs start up again.
            typeof(Main).GetField("_appInitialized", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, false);
            // Cleared here so that the first test's check on _loginInit proves that this boot set
            // it, not an earlier one.
            LoginWrap._loginInit = false;
        }

        static bool Running()
        {
            // A null result counts as not running. Comparing with true.Equals also copes with a
            // null or non-bool first value without a cast.
            object[] running = Util.CallMethod("Game", "isRunning");
            return running != null && true.Equals(running[0]);
        }

        static string Alert()
        {
            // This gives null while the alert's text object is not found. Retry relies on that
            // right after the button closes the alert.
            GameObject text = GameObject.Find("CommonGUI/Alert/MessageText");
            return text == null ? null : text.GetComponent<Text>().text;
        }

        static void Confirm() { GameObject.Find("CommonGUI/Alert/ConfirmBtn").GetComponent<Button>().onClick.Invoke(); }

        // The alert's button runs the step again: the alert closes, and the step's alert comes back.
        static void Retry(string alert)
        {
            // Confirm closes the alert at once, so Alert() is null before any frame runs. The
            // rerun step must then fail again within 10 simulated seconds.
            Confirm();
            Assert.Null(Alert());
            Assert.True(Engine.RunUntil(() => Alert() == alert, 10f));
        }

        // A scene that holds the loading view.
        static LoadingView LoadingScene()
        {
            // The object is built inactive so that the view's Awake, which Unity holds back on an
            // inactive object, runs only after the three fields below are set.
            GameObject go = new GameObject("Loading");
            go.SetActive(false);
            LoadingView view = go.AddComponent<LoadingView>();
            view.proTxt = new GameObject("Pro").AddComponent<Text>();
            view.tipsTxt = new GameObject("Tips").AddComponent<Text>();
            view.processBar = new GameObject("Bar").AddComponent<Slider>();
            go.SetActive(true);
            return view;
        }

        void Boot()
        {
            SceneManager.LoadScene("main");
            // One frame lets the scene's objects exist before the test looks for Main.
            Frames(1);
        }

        [Fact]
        public void TheBootRunsFromTheSplashToTheGame()
        {
            GameServer.ServerSettings settings = Server.Settings;
            // Each value should come back out of the boot: version 2 as AppConst.ResourceVersion,
            // "1.2.0" in the router URL, "tc" as an active bundle variant, R18 as EnableH,
            // LoginType 3 and InReview.
            settings.ResourceVersion = 2;
            settings.ClientVersion = "1.2.0";
            settings.Language = "tc";
            settings.R18 = true;
            settings.LoginType = 3;
            settings.InReview = true;
            Boot();
            Main main = GameObject.Find("Main").GetComponent<Main>();
            // The splash logo must appear within 5 s, and the game must be running within 30 s.
            Assert.True(Engine.RunUntil(() => GameObject.Find("SplashScreen/Logo") != null, 5f));
            Assert.True(Engine.RunUntil(Running, 30f));
            Assert.True(LoginWrap._loginInit);
            Assert.Equal(Server.Url, AppConst.AccountUrl);
            // The resource URL is the server URL plus the default ResourcePath "res/".
            Assert.Equal(Server.Url + "res/", AppConst.ResUrl);
            Assert.Equal(2, AppConst.ResourceVersion);
            Assert.Equal(Server.Url + "log", AppConst.RemoteLogUrl);
            Assert.True(AppConst.EnableH);
            Assert.Equal(3, AppConst.LoginType);
            Assert.True(AppConst.InReview);
            Assert.Contains("tc", AppFacade.Instance.GetManager<ResourceManager>("ResourceManager").activeVariants);
            Assert.Equal(Server.Url + "?v=1.2.0", main.GetRouterUrl());
            Assert.NotNull(AppFacade.Instance.GetManager<ObjectPoolManager>("ObjectPoolManager"));
            Assert.NotNull(AppFacade.Instance.GetManager<TimerManager>("TimeManager"));
        }
    
        // Each failure shows its alert; the alert's button runs the step again.
        [Fact]
        public void EachFailingStepShowsItsAlertAndRetries()
        {
            GameServer.ServerSettings settings = Server.Settings;
            // With status 500 the router step fails first.
            settings.RouterStatus = 500;
            Boot();
            Assert.True(Engine.RunUntil(() => Alert() == "サーバーに接続できませんでした。", 30f));

            settings.RouterStatus = 200;
            // A status of 200 is not enough. An empty body, a JSON array and HTML each fail the
            // same way as the 500.
            settings.RouterBody = "";
            Retry("サーバーに接続できませんでした。");
            settings.RouterBody = "[1, 2]";
            Retry("サーバーに接続できませんでした。");
            settings.RouterBody = "<html>busy</html>";
            Retry("サーバーに接続できませんでした。");

            // Null brings back the built JSON. A non-empty message is then shown as the alert text
            // itself.
            settings.RouterBody = null;
            settings.Message = "Maintenance until 15:00";
            Retry("Maintenance until 15:00");

            // The router names a resource version that the server does not hold yet, and no force update.
            settings.RouterBody = "{\"data\": {\"message\": \"\", \"resource_url\": \"" + Server.ResUrl + "\", \"resource_version\": 9, \"language\": \"tc\"}}";
            // Version 9 is named but not held, so the resource setup fails with its own alert.
            Retry("資源準備失敗。");

            // The server now holds version 9, but lua.unity3d is answered 404, which gives a
            // different alert.
            settings.ResourceVersion = 9;
            settings.BrokenBundles = new[] { "lua.unity3d" };
            Retry("遊戲資料讀取失敗。");

            settings.BrokenBundles = new string[0];
            // With no broken bundles, confirming the last alert lets the boot finish.
            Confirm();
            Assert.True(Engine.RunUntil(Running, 10f));
        }

        [Fact]
        public void AForcedUpdateOpensTheUpdatePage()
        {
            Server.Settings.ForceUpdate = true;
            Boot();
            Assert.True(Engine.RunUntil(() => Alert() == "新しいバージョンがあります。更新してください。", 30f));
            // Two presses open the update URL twice and the alert stays up, so a forced update
            // never lets the boot go on.
            Confirm();
            Confirm();
            Assert.Equal(new[] { Server.Settings.UpdateUrl, Server.Settings.UpdateUrl }, Application.openedURLs);
            Assert.Equal("新しいバージョンがあります。更新してください。", Alert());
        }

        [Fact]
        public void ResumeCountsAnAppStartAndEscapeAsksToLeave()
        {
            Boot();
            Assert.True(Engine.RunUntil(Running, 30f));
            // The count is taken before the pause, so the resume's "app_open" must be the very
            // next event.
            int before = Firebase.Analytics.FirebaseAnalytics.events.Count;
            Engine.Pause(true);
            Engine.Pause(false);
            Assert.Equal("app_open", Firebase.Analytics.FirebaseAnalytics.events[before]);
            // Releasing Escape once shows the exit alert exactly once.
            Engine.ReleaseKey(KeyCode.Escape);
            Frames(1);
            Assert.Equal(1, MainApplication.exitAlertsShown);
        }

        // The game's loading view goes to the scene its view names, which holds Exit: the common GUI
        // lives through the scene changes, and Exit boots the game again from the router.
        [Fact]
        public void ReturnToTitleThroughTheLoadingViewBootsAgain()
        {
            Boot();
            Assert.True(Engine.RunUntil(Running, 30f));
            // Loading "loading" builds the view. The view then loads "battle", the scene it names,
            // whose Exit starts the second boot.
            Engine.RegisterScene("loading", () => LoadingScene());
            Engine.RegisterScene("battle", () => new GameObject("Exit").AddComponent<Exit>());
            GameObject keep = new GameObject("Keep");
            keep.AddComponent<DontDestroyOnLoad>();
            AppConst.AppLanguage = "tc";
            GameManager oldGame = AppFacade.Instance.GetManager<GameManager>("GameManager");

            SceneManager.LoadScene("loading");
            // The old GameManager can still show an alert after the scene change, which shows the
            // common GUI survived it.
            oldGame.ShowAlert("after the scene change", false, null);
            Assert.Equal("after the scene change", Alert());
            // Unity's == reports a destroyed object as null, so this waits for the old manager to
            // go.
            Assert.True(Engine.RunUntil(() => oldGame == null, 10f));
            // The language set to "tc" above goes back to the server default "ja", which shows the
            // router was read again.
            Assert.True(Engine.RunUntil(() => AppConst.AppLanguage == "ja" && GameObject.Find("Main") != null, 10f));
            Assert.True(keep != null);
            Assert.True(Engine.RunUntil(Running, 30f));
            Assert.NotSame(oldGame, AppFacade.Instance.GetManager<GameManager>("GameManager"));
            // The second boot must not call init again.
            Assert.Single(DataSenseAnalysisCenter.calls.FindAll(c => c.StartsWith("init(")));
        }

        [Fact]
        public void TheLoadingViewLoadsTheSceneItsViewNamesAfterAtLeastASecond()
        {
            ResourceManager res;
            StartLua(out res);
            bool built = false;
            Engine.RegisterScene("battle", () => built = true);
            LoadingView view = LoadingScene();

            // At 60 frames a second, 20 frames is about 0.33 s: the progress is already at 100%
            // but the scene is not loaded yet. After 65 frames, about 1.08 s, it is.
            Frames(20);
            Assert.StartsWith("小提示", view.tipsTxt.text);
            Assert.Equal(1f, view.processBar.value);
            Assert.Equal("加载进度:100%", view.proTxt.text);
            Assert.False(built);
            Frames(45);
            Assert.True(built);
        }
    }
}
