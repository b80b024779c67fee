// Stand-in for Firebase.Analytics (an analytics service, not rebuilt): plain, it records each event.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Firebase.Analytics
{
    public sealed class Parameter
    {
        readonly string _name;
        readonly object _value;

        public Parameter(string parameterName, string parameterValue) { _name = parameterName; _value = parameterValue; }
        public Parameter(string parameterName, long parameterValue) { _name = parameterName; _value = parameterValue; }

        public override string ToString() { return _name + "=" + _value; }
    }

    public static class FirebaseAnalytics
    {
        public const string EventAppOpen = "app_open";
        public const string EventLogin = "login";
        public const string EventEcommercePurchase = "ecommerce_purchase";
        public const string ParameterItemId = "item_id";
        public const string ParameterCurrency = "currency";
        public const string ParameterPrice = "price";

        // Every event as "name" or "name(param=value,...)".
        public static readonly List<string> events = new List<string>();

        static FirebaseAnalytics() { Engine.OnReset += () => events.Clear(); }

        /// <summary>
        /// Like the overload below, this only appends to events, and nothing is sent to Google
        /// Analytics for Firebase.
        /// </summary>
        public static void LogEvent(string name) { events.Add(name); }

        public static void LogEvent(string name, params Parameter[] parameters)
        {
            events.Add(name + "(" + string.Join(",", parameters.Select(p => p.ToString())) + ")");
        }
    }
}
