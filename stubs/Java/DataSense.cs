// Stand-in for the data-sense analytics Java SDK, java.util.HashMap and the game's exit alert (no
// Java VM here): plain, each records what it is asked.
using System.Collections.Generic;
using UnityEngine;

namespace JavaStandIns
{
    [JavaClass("com.sdk.datasense.datasensesdk.SNSDataSenseAnalysisCenter")]
    public sealed class DataSenseAnalysisCenter
    {
        static readonly DataSenseAnalysisCenter _instance = new DataSenseAnalysisCenter();

        // Every call as "method(arg,arg)".
        public static readonly List<string> calls = new List<string>();

        static DataSenseAnalysisCenter() { Engine.OnReset += () => calls.Clear(); }

        public static DataSenseAnalysisCenter getInstance() { return _instance; }

        static string Record(string method, params object[] args)
        {
            string call = method + "(" + string.Join(",", args) + ")";
            calls.Add(call);
            Debug.Log("[Java] data sense " + call);
            return null;
        }

        public void init(object activity, object gameId, object channelId) { Record("init", gameId, channelId); }
        public void setAccount(object account) { Record("setAccount", account); }
        public string setAccountType(object type) { return Record("setAccountType", type); }
        public string setAccountName(object name) { return Record("setAccountName", name); }
        public string setThirdPartyAccountID(object id) { return Record("setThirdPartyAccountID", id); }
        public string setLevel(object level) { return Record("setLevel", level); }
        public string setGender(object gender) { return Record("setGender", gender); }
        public string setAge(object age) { return Record("setAge", age); }
        public string setInviteCode(object code) { return Record("setInviteCode", code); }
        public string setFriendInviteCode(object code) { return Record("setFriendInviteCode", code); }
        public string setLocation(object longitude, object latitude) { return Record("setLocation", longitude, latitude); }
        public string onSignIn(object serverId, object serverName) { return Record("onSignIn", serverId, serverName); }
        public string onSignOut() { return Record("onSignOut"); }
        public string onChargeRequest(object a, object b, object c, object d, object e, object f, object g) { return Record("onChargeRequest", a, b, c, d, e, f, g); }
        public string onPurchase(object coinId, object coinNumber, object item, object itemNumber) { return Record("onPurchase", coinId, coinNumber, item, itemNumber); }
        public string onChargeSucess(object a, object b, object c, object d, object e, object f, object g) { return Record("onChargeSucess", a, b, c, d, e, f, g); }
        public string onReward(object transactionId, object coinId, object coinNumber, object cause) { return Record("onReward", transactionId, coinId, coinNumber, cause); }
        public string obtain(object item, object itemNumber, object cause) { return Record("obtain", item, itemNumber, cause); }
        public string onUse(object item, object itemNumber, object cause) { return Record("onUse", item, itemNumber, cause); }
        public string onBegin(object missionId) { return Record("onBegin", missionId); }
        public string onCompleted(object missionId) { return Record("onCompleted", missionId); }
        public string onFailed(object missionId, object cause) { return Record("onFailed", missionId, cause); }
        public string onEvent(object eventId, object map) { return Record("onEvent", eventId, map); }
        public string getDeviceId() { Record("getDeviceId"); return GameActivity.deviceId; }
        public void saveCache() { Record("saveCache"); }
    }

    [JavaClass("com.sdk.datasense.datasensesdk.SNSEnum$Gender")]
    public sealed class Gender
    {
        public static readonly Gender Unknow = new Gender("Unknow");
        public static readonly Gender Male = new Gender("Male");
        public static readonly Gender Female = new Gender("Female");

        readonly string _name;
        Gender(string name) { _name = name; }
        public override string ToString() { return _name; }
    }

    [JavaClass("com.sdk.datasense.datasensesdk.tools.LogManager")]
    public static class LogManager
    {
        public static bool printLog;
        public static void setPrintLog(bool value) { printLog = value; }
    }

    [JavaClass("java.util.HashMap")]
    public sealed class HashMap
    {
        readonly SortedDictionary<string, object> _map = new SortedDictionary<string, object>();

        /// <summary>
        /// Keys are stored by their string form, so 1 and "1" share one entry, and a null key
        /// throws, whereas java.util.HashMap keeps keys as objects and takes null. The old value
        /// comes back only when it is a string and is null otherwise, where Java returns it
        /// whatever its type.
        /// </summary>
        public string put(object key, object value)
        {
            object old;
            _map.TryGetValue(key.ToString(), out old);
            _map[key.ToString()] = value;
            return old as string;
        }

        /// <summary>
        /// Pairs print in key order, matching Java's {k=v, k=v} format but not java.util.HashMap's
        /// order, which follows the hashes.
        /// </summary>
        public override string ToString()
        {
            List<string> pairs = new List<string>();
            foreach (KeyValuePair<string, object> p in _map) pairs.Add(p.Key + "=" + p.Value);
            return "{" + string.Join(", ", pairs) + "}";
        }
    }

    // The game's application class: showAppExitAlert asks the user whether to leave.
    [JavaClass("MainApplication")]
    public static class MainApplication
    {
        public static int exitAlertsShown;

        static MainApplication() { Engine.OnReset += () => exitAlertsShown = 0; }

        public static void showAppExitAlert() { exitAlertsShown++; Debug.Log("[Java] showAppExitAlert"); }
    }
}
