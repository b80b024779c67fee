// Stand-in for Facebook.Unity (an analytics and sign-in service, not rebuilt): plain, it records
// each event; Init calls back on the next frame, after which IsInitialized is true.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Facebook.Unity
{
    public delegate void InitDelegate();

    public static class FB
    {
        public static bool IsInitialized { get; private set; }
        public static int activations { get; private set; }

        // Every app event as "name" or "name(key=value,...)".
        public static readonly List<string> events = new List<string>();

        static FB() { Engine.OnReset += () => { IsInitialized = false; activations = 0; events.Clear(); }; }

        public static void Init(InitDelegate onInitComplete)
        {
            Engine.Post(() =>
            {
                IsInitialized = true;
                if (onInitComplete != null) onInitComplete();
            });
        }

        public static void ActivateApp() { activations++; }

        public static void LogAppEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> parameters = null)
        {
            events.Add(parameters == null ? logEvent : logEvent + "(" + string.Join(",", parameters.Select(p => p.Key + "=" + p.Value)) + ")");
        }
    }
}
