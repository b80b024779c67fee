// Stand-in for the AppsFlyer SDK (an analytics service, not rebuilt): plain, it records each event.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class AppsFlyer
{
    public static readonly List<string> events = new List<string>();

    static AppsFlyer() { Engine.OnReset += () => events.Clear(); }

    public static void setAppsFlyerKey(string key) { }
    public static void setAppID(string appleAppId) { }
    public static void init(string devKey, string callbackObject) { events.Add("init"); }

    public static void trackRichEvent(string eventName, Dictionary<string, string> eventValues)
    {
        // Only appends name(key=value,...) to events; unlike the AppsFlyer SDK, nothing is sent to
        // its servers.
        events.Add(eventName + "(" + string.Join(",", eventValues.Select(p => p.Key + "=" + p.Value)) + ")");
    }
}

public static class AFInAppEvents
{
    public const string LEVEL_ACHIEVED = "af_level_achieved";
    public const string CONTENT_ID = "af_content_id";
    public const string CONTENT_TYPE = "af_content_type";
    public const string REVENUE = "af_revenue";
    public const string CURRENCY = "af_currency";
}
