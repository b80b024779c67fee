/*
 * Drives the login, analytics, purchase and notification bridges against classes that record what
 * reaches them, then checks the recorded strings. The constructor builds the common GUI, which
 * provides the alert for a failed init, and registers GameManager. LoginWrap is used through
 * static members, so the constructor calls RemoveTriggerEvent and clears _loginInit before
 * subscribing its six callbacks. Each callback appends one line to _events, so tests compare
 * outcomes in the order they arrived. Native results enter either through LoginWrap calls answered
 * asynchronously or directly as JSON passed to GameManager's SNSCB_ methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Facebook.Unity;
using Firebase.Analytics;
using JavaStandIns;
using LuaFramework;
using LuaInterface;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    // The SDK bridges against their stand-ins; GameManager is there as AppFacade registers it.
    public class SdkTests : World
    {
        /// <summary>
        /// The common GUI object; a failed init shows its Alert with the message.
        /// </summary>
        readonly GameObject _gui;
        readonly GameManager _game;
        readonly List<string> _events = new List<string>();

        public SdkTests()
        {
            _gui = Example.Scenes.CommonGUI();
            _game = AppFacade.Instance.AddManager<GameManager>("GameManager");
            LoginWrap.RemoveTriggerEvent();
            LoginWrap._loginInit = false;
            LoginWrap.loginSuccess_callback += (uid, token, loid, nick, name) => _events.Add("login " + uid + " " + name);
            LoginWrap.loginFail_callback += e => _events.Add("login failed " + e);
            LoginWrap.logoutSuccess_callback += () => _events.Add("logout");
            LoginWrap.logoutFail_callback += e => _events.Add("logout failed " + e);
            LoginWrap.bindSuccess_callback += (uid, token, loid, nick, name) => _events.Add("bind " + uid);
            LoginWrap.bindFail_callback += e => _events.Add("bind failed " + e);
        }

        /// <summary>
        /// Waits until at least count events have arrived, not exactly count; tests that need exact
        /// content compare the list afterwards.
        /// </summary>
        void WaitEvents(int count) { Assert.True(Engine.RunUntil(() => _events.Count >= count, 10f)); }

        [Fact]
        public void SignInInitLoginBindAndLogoutGoThroughTheListener()
        {
            LoginWrap.Init();
            // Init finishes asynchronously, so the flag is polled rather than read once.
            Assert.True(Engine.RunUntil(() => LoginWrap._loginInit, 10f));
            // The device id is the one GameActivity reports.
            Assert.Equal(GameActivity.deviceId, LoginWrap.GetDeviceID());

            LoginWrap.LogIn();
            WaitEvents(1);
            // The event line uses UserID and Name ("Player Name"), while GetNickName returns
            // "Player".
            Assert.Equal("login 10001 Player Name", _events[0]);
            Assert.Equal("10001", LoginWrap.GetUid());
            Assert.Equal("loid-10001", LoginWrap.GetLoid());
            Assert.Equal("Player", LoginWrap.GetNickName());
            Assert.NotEmpty(LoginWrap.GetToken());

            LoginWrap.BindAccount();
            WaitEvents(2);
            LoginWrap.LogOut();
            WaitEvents(3);
            Assert.Equal(new[] { "login 10001 Player Name", "bind 10001", "logout" }, _events);

            // Once GameActivity.failure is set, all three calls fail with that text. One wait
            // covers the six events, and GetRange(3, 3) checks only the new ones.
            GameActivity.failure = "no network";
            LoginWrap.LogIn();
            LoginWrap.BindAccount();
            LoginWrap.LogOut();
            WaitEvents(6);
            Assert.Equal(new[] { "login failed no network", "bind failed no network", "logout failed no network" }, _events.GetRange(3, 3));
        }

        [Fact]
        public void AFailedInitShowsTheAlert()
        {
            // With initFailure set, the alert shows the exact failure text and _loginInit stays
            // false.
            GameActivity.initFailure = "SDK unavailable";
            LoginWrap.Init();
            Assert.True(Engine.RunUntil(() => _gui.activeSelf, 10f));
            Assert.False(LoginWrap._loginInit);
            Assert.Equal("SDK unavailable", _gui.transform.Find("Alert/MessageText").GetComponent<Text>().text);
        }

        [Fact]
        public void TheNativeLoginCallbacksParseTheirJson()
        {
            // With msgcode true and status "0", login succeeds. Name is null here, so the event
            // shows the Nickname "Nick", as it also does for the next success where Name is
            // missing.
            _game.SNSCB_login("{\"msgcode\":true,\"data\":{\"status\":\"0\",\"msg\":\"\",\"data\":{\"UserID\":\"7\",\"Token\":\"t\",\"LOID\":\"l\",\"Nickname\":\"Nick\",\"Name\":null}}}");
            // A failed login reports data.msg ("expired").
            _game.SNSCB_login("{\"msgcode\":false,\"data\":{\"status\":\"3\",\"msg\":\"expired\"}}");
            _game.SNSCB_login("{\"msgcode\":true,\"data\":{\"status\":\"0\",\"msg\":\"\",\"data\":{\"UserID\":\"10\",\"Token\":\"t\",\"LOID\":\"l\",\"Nickname\":\"Nico\"}}}");
            _game.SNSCB_bindaccount("{\"msgcode\":true,\"data\":{\"status\":\"0\",\"msg\":\"\",\"data\":{\"UserID\":\"8\",\"Token\":\"t\",\"LOID\":\"l\",\"Nickname\":\"N\"}}}");
            _game.SNSCB_logout("{\"msgcode\":true,\"msgerror\":\"\",\"data\":{\"status\":\"0\",\"msg\":\"\"}}");
            // Logout with status "1" fails with data.msg ("busy"). With msgcode false it fails
            // with msgerror ("offline") instead.
            _game.SNSCB_logout("{\"msgcode\":true,\"msgerror\":\"\",\"data\":{\"status\":\"1\",\"msg\":\"busy\"}}");
            _game.SNSCB_logout("{\"msgcode\":false,\"msgerror\":\"offline\",\"data\":{}}");
            // seclogin raises the same login events; its Name "Sec" appears, and on failure it
            // reports msgerror ("denied").
            _game.SNSCB_seclogin("{\"msgcode\":true,\"msgerror\":\"\",\"data\":{\"status\":\"0\",\"msg\":\"\",\"data\":{\"UserID\":\"9\",\"Token\":\"t\",\"LOID\":\"l\",\"Nickname\":\"S\",\"Name\":\"Sec\"}}}");
            _game.SNSCB_seclogin("{\"msgcode\":false,\"msgerror\":\"denied\",\"data\":{}}");
            Assert.Equal(new[] { "login 7 Nick", "login failed expired", "login 10 Nico", "bind 8", "logout", "logout failed busy", "logout failed offline", "login 9 Sec", "login failed denied" }, _events);
        }

        [Fact]
        public void AnalyticsReachEveryService()
        {
            AnalyticMgr.init();
            // One frame after init, FB is initialized with one activation; appStart adds a second
            // one.
            Frames(1);
            Assert.True(FB.IsInitialized);
            Assert.Equal(1, FB.activations);
            AnalyticMgr.appStart();
            Assert.Equal(2, FB.activations);
            AnalyticMgr.logSignIn("u1", "s1", "r1");
            AnalyticMgr.logExtraReward("tx-5", "gem", 3, "boss");
            AnalyticMgr.logEventWithParam("shop", "count", 2);

            // Firebase gets app_open first, then the sign-in, with the parameters in call order.
            Assert.Equal(new[] { "app_open", "login(uid=u1,server_id=s1,role_id=r1)" }, FirebaseAnalytics.events.GetRange(0, 2));
            // Each service gets the same sign-in under its own event name and key spelling;
            // Partytrack, for example, uses roleid and serverid.
            Assert.Contains("login(role_id=r1,server_id=s1,uid=u1)", Kochava.Tracker.events);
            Assert.Contains("login(roleid=r1,serverid=s1,uid=u1)", Partytrack.events);
            Assert.Contains("fb_mobile_activate_app(uid=u1,server_id=s1,role_id=r1)", FB.events);
            Assert.Contains("login(uid=u1,server_id=s1,role_id=r1)", AppsFlyer.events);
            // DataSense is initialized with an app key, and its sign-in call carries only the
            // server and role ids.
            Assert.Contains("init(DATASENSE_APP_KEY,1)", DataSenseAnalysisCenter.calls);
            Assert.Contains("onSignIn(s1,r1)", DataSenseAnalysisCenter.calls);
            Assert.Contains("onReward(tx-5,gem,3,boss)", DataSenseAnalysisCenter.calls);

            // Every other log call reaches its services.
            int dataSense = DataSenseAnalysisCenter.calls.Count, firebase = FirebaseAnalytics.events.Count;
            AnalyticMgr.logSignOut();
            AnalyticMgr.logPurchaseRequest("tx-6", "gem_10", "1.99", "USD", "10", "gem");
            AnalyticMgr.logPurchase("tx-6", "gem_10", "1.99", "USD", "10", "gem");
            AnalyticMgr.logLevel(7);
            AnalyticMgr.logUserName("Ann");
            AnalyticMgr.logTutorialComplete();
            AnalyticMgr.logConsumeCoin("gem", 2, "sword", 1);
            AnalyticMgr.logObtain("sword", 1, "shop");
            AnalyticMgr.logUseItem("potion", 1, "battle");
            AnalyticMgr.logAcceptMission("m1");
            AnalyticMgr.logCompleteMission("m1");
            AnalyticMgr.logFaildMission("m2", "timeout");
            AnalyticMgr.logEvent("open_shop");
            AnalyticMgr.logEventWithParam("tab", "name", "weapons");
            AnalyticMgr.logEventWithParam("sound", "on", true);
            // DataSense gets one call per log method. The two purchase calls include "google"
            // between the order id and the product id, and the tutorial becomes an onEvent with a
            // one-entry map.
            Assert.Equal(new[] { "onSignOut()", "onChargeRequest(tx-6,google,gem_10,1.99,USD,10,gem)", "onChargeSucess(tx-6,google,gem_10,1.99,USD,10,gem)",
                "setLevel(7)", "setAccountName(Ann)", "onEvent(EVENT_TUTORIAL_COMPLETE,{EVENT_TUTORIAL_COMPLETE=1})", "onPurchase(gem,2,sword,1)",
                "obtain(sword,1,shop)", "onUse(potion,1,battle)", "onBegin(m1)", "onCompleted(m1)", "onFailed(m2,timeout)" }, DataSenseAnalysisCenter.calls.Skip(dataSense));
            // Firebase records only seven of these fifteen calls. Sign-out, the purchase request,
            // coin, item and mission calls do not appear there, and the boolean parameter is
            // written as "True".
            Assert.Equal(new[] { "ecommerce_purchase(item_id=gem_10,currency=USD,price=1.99)", "EVENT_LEVEL(EVENT_LEVEL=7)", "EVENT_USER_NAME(EVENT_USER_NAME=Ann)",
                "EVENT_TUTORIAL_COMPLETE", "open_shop", "tab(name=weapons)", "sound(on=True)" }, FirebaseAnalytics.events.Skip(firebase));
            // Partytrack records the purchase with a quantity of 1.
            Assert.Contains("payment(gem_10,1,USD,1.99)", Partytrack.events);
        }

        [Fact]
        public void APurchaseIsDeclinedUnlessTheStoreIsMadeToPay()
        {
            // PlayerPrefs are emptied first, so the receipt checks below see only this test's
            // purchases.
            PlayerPrefs.DeleteAll();
            bool ready = false;
            List<string> failed = new List<string>(), confirmed = new List<string>();
            PurchaseWrap.initPurchaseCallback = () => ready = true;
            PurchaseWrap.failPay = reason => failed.Add(reason);
            PurchaseWrap.confirmPay = (server, role, order, receipt) => confirmed.Add(server + "|" + role + "|" + order);
            // The ready callback is awaited before any price query or payment.
            PurchaseWrap.InitializePurchasing("s1", "r1", new[] { "gem_10", "com.game.gem10" });
            Assert.True(Engine.RunUntil(() => ready, 5f));
            // A price set after init is still returned, as a string and a currency code; an
            // unknown id gives an empty string.
            StandInStore.SetPrice("gem_10", 1.99m, "USD");
            Assert.Equal("1.99", PurchaseWrap.GetlocalizedPriceWithID("gem_10"));
            Assert.Equal("USD", PurchaseWrap.GetCurrencyCodeWithID("gem_10"));
            Assert.Equal(string.Empty, PurchaseWrap.GetlocalizedPriceWithID("nothing"));

            // Without PayNextPurchase the store declines. failPay gets "PaymentDeclined", and no
            // receipt is kept for this server and role.
            PurchaseWrap.Pay("gem_10", "order-1");
            Assert.True(Engine.RunUntil(() => failed.Count == 1, 5f));
            Assert.Equal("PaymentDeclined", failed[0]);
            Assert.Empty(PurchaseWrap.popReceiptInfo("s1", "r1"));

            // PayNextPurchase lets the next payment through. confirmPay gets server, role and
            // order, and one receipt starting "s1|r1|order-2|" is stored until eraseReceiptInfo
            // removes it by order id.
            StandInStore.PayNextPurchase();
            PurchaseWrap.Pay("gem_10", "order-2");
            Assert.True(Engine.RunUntil(() => confirmed.Count == 1, 5f));
            Assert.Equal("s1|r1|order-2", confirmed[0]);
            string[] receipts = PurchaseWrap.popReceiptInfo("s1", "r1");
            Assert.Single(receipts);
            Assert.StartsWith("s1|r1|order-2|", receipts[0]);
            PurchaseWrap.eraseReceiptInfo("order-2");
            Assert.Empty(PurchaseWrap.popReceiptInfo("s1", "r1"));

            // From Lua, through PurchaseWrapWrap.
            PurchaseWrap.failPay = null;
            using (LuaState lua = new LuaState())
            {
                LuaBinder.Bind(lua);
                lua.DoString(@"failures = {}
                    onFail = function(reason) table.insert(failures, reason) end
                    PurchaseWrap.failPay = PurchaseWrap.failPay + onFail
                    PurchaseWrap.Pay('gem_10', 'order-3')
                    function count() return #failures end");
                // Lua numbers come back as double, so the count is cast before comparing.
                Assert.True(Engine.RunUntil(() => (double)lua.GetFunction("count").Call()[0] == 1, 5f));
                // Removing the only handler from Lua leaves failPay null.
                lua.DoString("PurchaseWrap.failPay = PurchaseWrap.failPay - onFail");
                Assert.Null(PurchaseWrap.failPay);
            }
        }

        [Fact]
        public void LocalNotificationsAreScheduledAndCancelled()
        {
            LocalNotificationWrap.Initialization("com.game.Main");
            Assert.Equal("com.game.Main", UnityAndroidNotification.mainActivityClassName);
            // The scheduled entries read "seconds,repeat,title,body", with a repeat of 0 for None,
            // 86400 for Day and 3600 for Hour.
            LocalNotificationWrap.ScheduleNotification(1, "Stamina", "Full", 90, LocalNotificationWrap.RepeatType.None);
            LocalNotificationWrap.ScheduleNotification(2, "Daily", "Gift", 60, LocalNotificationWrap.RepeatType.Day);
            LocalNotificationWrap.ScheduleNotification(3, "Hourly", "x", 60, LocalNotificationWrap.RepeatType.Hour);
            // A DateTime that has already passed schedules nothing.
            LocalNotificationWrap.ScheduleNotification(4, "Past", "x", DateTime.Now.AddSeconds(-5), LocalNotificationWrap.RepeatType.None);
            Assert.Equal("90,0,Stamina,Full", UnityAndroidNotification.scheduled[1]);
            Assert.Equal("60,86400,Daily,Gift", UnityAndroidNotification.scheduled[2]);
            Assert.Equal("60,3600,Hourly,x", UnityAndroidNotification.scheduled[3]);
            Assert.False(UnityAndroidNotification.scheduled.ContainsKey(4));
            LocalNotificationWrap.CancelNotification(2);
            Assert.False(UnityAndroidNotification.scheduled.ContainsKey(2));

            using (LuaState lua = new LuaState())
            {
                LuaBinder.Bind(lua);
                // The cancel also works through the Lua binding.
                lua.DoString("LocalNotificationWrap.CancelNotification(1)");
            }
            Assert.False(UnityAndroidNotification.scheduled.ContainsKey(1));
        }
    }
}
