/*
 * Forwards game events to several analytics SDKs at once: Firebase, Kochava, Partytrack, Facebook,
 * AppsFlyer and SNSDataSenseAnalysisCenter. init starts Partytrack, Facebook, DataSense and
 * AppsFlyer, so it should run before any log call. Every Facebook call is skipped until
 * FB.IsInitialized is true. The generic logEvent and logEventWithParam overloads send one named
 * event to Firebase, Kochava, Partytrack and Facebook. The game-specific methods add DataSense,
 * and sometimes AppsFlyer, on top of those, or call DataSense alone. The class keeps no state of
 * its own.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;
using Firebase.Analytics;
using Facebook.Unity;

public class AnalyticMgr
{
	/// <summary>
	/// Members become event names and parameter keys through ToString(), so renaming one changes
	/// the string the SDKs receive.
	/// </summary>
	public enum EVENT_NAME
    {
        EVENT_APP_START,//遊戲正常進入

        EVENT_ACCOUNT,//玩家ID
        EVENT_ACCOUNT_TYPE,//玩家類型
        EVENT_LEVEL,//玩家等級
        EVENT_ACCOUNT_NAME,//玩家名稱

        EVENT_LOGIN,//登入某一Server
        EVENT_LOGOUT,//登出某一Server
        EVENT_CHARGE_REQUEST,//發起儲值請求
        EVENT_CHARGE_SUCCESSE,//完成儲值請求
        EVENT_CONSUME_COIN,//消費活期幣
        EVENT_EXTRA_REWARD,//額外獎勵,如:發現怪物

        EVENT_OBTAIN,//獲得裝備
        EVENT_USE,//使用裝備

        EVENT_TASK_BEGIN,//接受任務
        EVENT_TASK_COMPLETE,//完成任務
        EVENT_TASK_FAILD,//失敗任務

        EVENT_TUTORIAL_COMPLETE,//新手教學完成

        EVENT_USER_NAME//使用驗證身分
    };

	public static void init()
    {
        Partytrack.start(0, "PARTYTRACK_APP_KEY");

        // The callback runs once Facebook finishes initializing, so app activation is still
        // reported when appStart runs before FB.IsInitialized turns true.
        FB.Init(delegate ()
        {
            FB.ActivateApp();
        });
        SNSDataSenseAnalysisCenter.init("DATASENSE_APP_KEY", "1");
	
        AppsFlyer.setAppsFlyerKey("APPSFLYER_DEV_KEY");
		AppsFlyer.setAppID("com.example.game.android");
		AppsFlyer.init("APPSFLYER_DEV_KEY", "AppsFlyerTrackerCallbacks");

	}
    public static void appStart()
    {
        // Firebase gets its predefined app-open event, while Kochava and Partytrack get the enum
        // name "EVENT_APP_START".
        string eventname = EVENT_NAME.EVENT_APP_START.ToString();
		FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventAppOpen);
		Kochava.Tracker.SendEvent(eventname);
		Partytrack.sendEvent(eventname);
        if(FB.IsInitialized)
        {
            FB.ActivateApp();
        }
        
    }

    /// <summary>
    /// Sends the same three identifiers to every SDK under the keys uid, server_id and role_id;
    /// only Partytrack uses serverid and roleid without underscores.
    /// </summary>
    public static void logSignIn(string uid, string serverid, string roleid)
    {
        Parameter[] eventparam =
        {
            new Parameter("uid", uid),
            new Parameter("server_id", serverid),
            new Parameter("role_id", roleid)
        };
        FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventLogin, eventparam);
        
        
        Kochava.Event custom = new Kochava.Event("login");
        custom.SetCustomValue("uid", uid);
        custom.SetCustomValue("server_id", serverid);
        custom.SetCustomValue("role_id", roleid);
        Kochava.Tracker.SendEvent(custom);
        
        // The custom parameters are set before sendEvent so they are in place when the "login"
        // event goes out.
        Partytrack.setCustomEventParameter("uid", uid);
        Partytrack.setCustomEventParameter("serverid", serverid);
        Partytrack.setCustomEventParameter("roleid", roleid);
        Partytrack.sendEvent("login");
        
        if (FB.IsInitialized)
        {
            var eventParam = new Dictionary<string, object>
            {
              { "uid", uid },
              { "server_id", serverid },
              { "role_id", roleid }
            };
            // Facebook receives the login under the name "fb_mobile_activate_app".
            FB.LogAppEvent("fb_mobile_activate_app", null, eventParam);
        }
        
        SNSDataSenseAnalysisCenter.setAccount(uid);
        SNSDataSenseAnalysisCenter.onSignIn(serverid, roleid);
        
        Dictionary<string, string> eventValues = new Dictionary<string, string>();
        eventValues["uid"] = uid;
        eventValues["server_id"] = serverid;
        eventValues["role_id"] = roleid;
        AppsFlyer.trackRichEvent("login", eventValues);
    }
    public static void logSignOut()
	{
		SNSDataSenseAnalysisCenter.onSignOut();
	}
	/// <summary>
	/// Only DataSense records the request, with the payment channel fixed to "google". double.Parse
	/// uses the current culture and throws FormatException on text such as "" or "abc", so
	/// item_price and coinNumber must be plain numbers.
	/// </summary>
	public static void logPurchaseRequest(string transactionID, string itemID, string item_price, string item_price_currency, string coinNumber, string coinID)
	{
        SNSDataSenseAnalysisCenter.onChargeRequest(transactionID, "google", itemID, double.Parse(item_price), item_price_currency, double.Parse(coinNumber), coinID);
	}
	/// <summary>
	/// Firebase logs first, and item_price is parsed only afterwards. A non-numeric price therefore
	/// leaves the purchase in Firebase, while the exception skips Kochava and every later SDK.
	/// Firebase, AppsFlyer and Facebook get the price as text; Kochava, Partytrack and DataSense
	/// get it as a double, so "0.99" becomes 0.99.
	/// </summary>
	public static void logPurchase(string transactionID, string itemID, string item_price, string item_price_currency, string coinNumber, string coinID)
	{
        Parameter[] eventparam =
        {
            new Parameter(FirebaseAnalytics.ParameterItemId, itemID),
			new Parameter(FirebaseAnalytics.ParameterCurrency, item_price_currency),
            new Parameter(FirebaseAnalytics.ParameterPrice, item_price)
        };
        FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventEcommercePurchase, eventparam);
        Kochava.Tracker.SendEvent(new Kochava.Event(
			Kochava.EventType.Purchase)
			{
				contentId = itemID,
				currency = item_price_currency,
				price = double.Parse(item_price),
				});
        string eventName = AFInAppEvents.LEVEL_ACHIEVED;    // af上看到的event name是level_achieved才對
        Dictionary<string, string> eventValues = new Dictionary<string, string>();
        eventValues.Add(AFInAppEvents.CONTENT_ID, itemID);
        eventValues.Add(AFInAppEvents.CONTENT_TYPE, "iap");
        eventValues.Add(AFInAppEvents.REVENUE, item_price);
        eventValues.Add(AFInAppEvents.CURRENCY, item_price_currency);
        AppsFlyer.trackRichEvent(eventName, eventValues);
		Partytrack.sendPayment(itemID, 1, item_price_currency, double.Parse(item_price));
        if (FB.IsInitialized)
        {
            var eventParam = new Dictionary<string, object>
            {
              { "fb_content_id", itemID},
              { "fb_currency", item_price_currency},
              { "item_price", item_price}
            };
            FB.LogAppEvent("fb_mobile_purchase", null, eventParam);
        }
        
        // coinNumber is parsed only here, so a bad coin count throws after every other SDK has
        // already logged the purchase.
        SNSDataSenseAnalysisCenter.onChargeSuccess(transactionID, "google", itemID, double.Parse(item_price), item_price_currency, double.Parse(coinNumber), coinID);
	}
	/// <summary>
	/// The enum name is both the event name and the parameter key. For example, lv 12 sends
	/// EVENT_LEVEL with EVENT_LEVEL = 12 through the int overload, then sets the level in
	/// DataSense.
	/// </summary>
	public static void logLevel(int lv)
	{
		logEventWithParam(EVENT_NAME.EVENT_LEVEL.ToString(), EVENT_NAME.EVENT_LEVEL.ToString(), lv);
		SNSDataSenseAnalysisCenter.setLevel(lv);
	}
    /// <summary>
    /// Follows the same pattern with EVENT_USER_NAME through the string overload, and DataSense
    /// stores the name as the account name.
    /// </summary>
    public static void logUserName(string name)
	{
		logEventWithParam(EVENT_NAME.EVENT_USER_NAME.ToString(), EVENT_NAME.EVENT_USER_NAME.ToString(), name);
 		SNSDataSenseAnalysisCenter.setAccountName(name);
	}
    /// <summary>
    /// logEvent covers Firebase, Kochava, Partytrack and Facebook without parameters. DataSense and
    /// AppsFlyer then each get the event with EVENT_TUTORIAL_COMPLETE = "1".
    /// </summary>
    public static void logTutorialComplete()
	{
		logEvent(EVENT_NAME.EVENT_TUTORIAL_COMPLETE.ToString());
        Dictionary <String, String> param = new Dictionary<String, String>();
        param[EVENT_NAME.EVENT_TUTORIAL_COMPLETE.ToString()] = "1";
 		SNSDataSenseAnalysisCenter.onEvent(EVENT_NAME.EVENT_TUTORIAL_COMPLETE.ToString(), param);
        
        Dictionary<string, string> eventValues = new Dictionary<string, string>();
        eventValues[EVENT_NAME.EVENT_TUTORIAL_COMPLETE.ToString()] = "1";
        AppsFlyer.trackRichEvent(EVENT_NAME.EVENT_TUTORIAL_COMPLETE.ToString(), eventValues);
	}
	/// <summary>
	/// This method and the item, reward and mission methods after it report to DataSense only,
	/// passing their arguments through unchanged.
	/// </summary>
	public static void logConsumeCoin(string coinID, double coinNumber, string item, int itemNumber)
	{
		SNSDataSenseAnalysisCenter.onPurchase(coinID, coinNumber, item, itemNumber);
	}
	public static void logExtraReward(string transactionID, string coinID, double coinNumber, string cause)
	{
		SNSDataSenseAnalysisCenter.onReward(transactionID, coinID, coinNumber, cause);
	}
    public static void logObtain(string item, int itemNumber, string cause)
	{
		SNSDataSenseAnalysisCenter.obtain(item, itemNumber, cause);
	}
	public static void logUseItem(string item, int itemNumber, string cause)
	{
		SNSDataSenseAnalysisCenter.onUse(item, itemNumber, cause);
	}
	public static void logAcceptMission(string missionID)
	{
		SNSDataSenseAnalysisCenter.onBegin(missionID);
	}
	public static void logCompleteMission(string missionID)
	{
		SNSDataSenseAnalysisCenter.onCompleted(missionID);
	}
	public static void logFaildMission(string missionID, string cause)
	{
		SNSDataSenseAnalysisCenter.onFailed(missionID, cause);
	}
    /// <summary>
    /// Sends a bare event name. Facebook is skipped without notice while it is not initialized, so
    /// events logged before FB.Init completes never reach it.
    /// </summary>
    public static void logEvent(string eventname)
	{
        FirebaseAnalytics.LogEvent(eventname);
		Kochava.Tracker.SendEvent(eventname);
		Partytrack.sendEvent(eventname);
		if (FB.IsInitialized)
        {
            FB.LogAppEvent(eventname);
        }
	}
	/// <summary>
	/// The three overloads have the same shape and differ only in how the value is typed for each
	/// SDK.
	/// </summary>
	public static void logEventWithParam(string eventname, string eventparamKey, string eventparamValue)
	{
		Parameter[] eventparam =
		{
            new Parameter(eventparamKey, eventparamValue)
        };
		FirebaseAnalytics.LogEvent(eventname, eventparam);
        Kochava.Event custom = new Kochava.Event(eventname);
        custom.SetCustomValue(eventparamKey, eventparamValue);
		Kochava.Tracker.SendEvent(custom);
		Partytrack.setCustomEventParameter(eventparamKey, eventparamValue);
		Partytrack.sendEvent(eventname);
		if (FB.IsInitialized)
        {
            var eventParam = new Dictionary<string, object>
            {
              { eventparamKey, eventparamValue }
            };
            FB.LogAppEvent(eventname, null, eventParam);
        }
	}
	public static void logEventWithParam(string eventname, string eventparamKey, int eventparamValue)
	{
		Parameter[] eventparam =
        {
            new Parameter(eventparamKey, eventparamValue)
        };
        FirebaseAnalytics.LogEvent(eventname, eventparam);
        Kochava.Event custom = new Kochava.Event(eventname);
		custom.SetCustomValue(eventparamKey, eventparamValue);
		Kochava.Tracker.SendEvent(custom);
		// Partytrack takes string parameters, so 5 is sent as "5"; Firebase, Kochava and Facebook
		// keep the int.
		Partytrack.setCustomEventParameter(eventparamKey, eventparamValue.ToString());
		Partytrack.sendEvent(eventname);
		if (FB.IsInitialized)
        {
            var eventParam = new Dictionary<string, object>
            {
              { eventparamKey, eventparamValue }
            };
            FB.LogAppEvent(eventname, null, eventParam);
        }
	}
    public static void logEventWithParam(string eventname, string eventparamKey, bool eventparamValue)
	{
		// Firebase and Partytrack get the bool as the text "True" or "False", while Kochava and
		// Facebook get the bool itself.
		Parameter[] eventparam =
        {
            new Parameter(eventparamKey, eventparamValue?"True":"False")
        };
        FirebaseAnalytics.LogEvent(eventname, eventparam);
        Kochava.Event custom = new Kochava.Event(eventname);
        custom.SetCustomValue(eventparamKey, eventparamValue);
		Kochava.Tracker.SendEvent(custom);
		Partytrack.setCustomEventParameter(eventparamKey, eventparamValue ? "True" : "False");
		Partytrack.sendEvent(eventname);
		if (FB.IsInitialized)
        {
            var eventParam = new Dictionary<string, object>
            {
              { eventparamKey, eventparamValue }
            };
            FB.LogAppEvent(eventname, null, eventParam);
        }
    }
}
