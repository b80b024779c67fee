// Stand-in for Kochava's tracker (an analytics service, not rebuilt): plain, it records each event.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Kochava
{
    public enum EventType { Purchase }

    public sealed class Event
    {
        readonly string _name;
        readonly SortedDictionary<string, object> _values = new SortedDictionary<string, object>();

        public string contentId;
        public string currency;
        public double price;

        public Event(string eventName) { _name = eventName; }
        public Event(EventType standardEventType) { _name = standardEventType.ToString(); }

        public void SetCustomValue(string key, string value) { _values[key] = value; }
        public void SetCustomValue(string key, int value) { _values[key] = value; }
        public void SetCustomValue(string key, bool value) { _values[key] = value; }

        public override string ToString()
        {
            IEnumerable<string> fields = _values.Select(p => p.Key + "=" + p.Value);
            if (contentId != null) fields = fields.Concat(new[] { "contentId=" + contentId, "currency=" + currency, "price=" + price });
            return _name + "(" + string.Join(",", fields) + ")";
        }
    }

    public static class Tracker
    {
        /// <summary>
        /// Kochava's SDK sends each event to its service; this stub only stores the event's name or
        /// text here, and Engine.OnReset empties the list.
        /// </summary>
        public static readonly List<string> events = new List<string>();

        static Tracker() { Engine.OnReset += () => events.Clear(); }

        public static void SendEvent(string eventName) { events.Add(eventName); }
        public static void SendEvent(Event kochavaEvent) { events.Add(kochavaEvent.ToString()); }
    }
}
