// Stand-in for the Partytrack SDK (an analytics service, not rebuilt): plain, it records each event
// with the custom parameters set before it.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Partytrack
{
    public static readonly List<string> events = new List<string>();
    static readonly SortedDictionary<string, string> _parameters = new SortedDictionary<string, string>();

    static Partytrack() { Engine.OnReset += () => { events.Clear(); _parameters.Clear(); }; }

    public static void start(int appId, string appKey) { events.Add("start"); }

    public static void setCustomEventParameter(string name, string value) { _parameters[name] = value; }

    public static void sendEvent(string eventName)
    {
        events.Add(_parameters.Count == 0 ? eventName : eventName + "(" + string.Join(",", _parameters.Select(p => p.Key + "=" + p.Value)) + ")");
        _parameters.Clear();
    }

    public static void sendPayment(string itemName, int quantity, string currency, double price)
    {
        events.Add("payment(" + itemName + "," + quantity + "," + currency + "," + price + ")");
    }
}
