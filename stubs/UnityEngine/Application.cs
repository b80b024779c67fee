// Stand-in for UnityEngine.Application and PlayerPrefs (Unity is not available here).
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17 }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        /// <summary>
        /// Fixed to a local network in this stub; Unity reports the device's current reachability.
        /// </summary>
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
        public static string persistentDataPath { get { return Folder("persistent"); } }
        public static string temporaryCachePath { get { return Folder("cache"); } }
        /// <summary>
        /// Fixed to LinuxPlayer here, whatever machine runs it; Unity gives the platform actually
        /// running.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
        public static int targetFrameRate = -1;

        // The URLs the game asked the device to open, in order.
        public static readonly List<string> openedURLs = new List<string>();

        /// <summary>
        /// Only records and logs the URL; Unity hands it to the system to open.
        /// </summary>
        public static void OpenURL(string url) { openedURLs.Add(url); Debug.Log("OpenURL " + url); }

        public delegate void AdvertisingIdentifierCallback(string advertisingId, bool trackingEnabled, string errorMsg);

        // A device without an advertising id: the all-zero id, tracking off, on the next frame.
        public static bool RequestAdvertisingIdentifierAsync(AdvertisingIdentifierCallback delegateMethod)
        {
            Engine.Post(() => delegateMethod("00000000-0000-0000-0000-000000000000", false, null));
            return true;
        }

        static string Folder(string name)
        {
            string path = Path.Combine(Engine.DataFolder, name);
            Directory.CreateDirectory(path);
            return path;
        }
    }

    // Kept in memory.
    public static class PlayerPrefs
    {
        static Dictionary<string, JsonElement> _values;

        static Dictionary<string, JsonElement> Values
        {
            get
            {
                if (_values == null) _values = new Dictionary<string, JsonElement>();
                return _values;
            }
        }

        static void Set(string key, object value) { Values[key] = JsonSerializer.SerializeToElement(value); }

        public static void SetFloat(string key, float value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value); }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            return Values.TryGetValue(key, out JsonElement e) && e.ValueKind == JsonValueKind.Number ? e.GetSingle() : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Values.TryGetValue(key, out JsonElement e) && e.ValueKind == JsonValueKind.String ? e.GetString() : defaultValue;
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteAll() { Values.Clear(); }

        internal static void Reset() { _values = null; }
    }
}
