// Stand-in for the Android side of the game (no Java VM here): UnityPlayer and the game's activity
// with its sign-in calls. The activity answers through the listener proxy from another thread, as
// Java does. Plain: it keeps state and logs what it is asked.
using System;
using System.Threading.Tasks;
using UnityEngine;

namespace JavaStandIns
{
    [JavaClass("com.unity3d.player.UnityPlayer")]
    public sealed class UnityPlayer
    {
        public static GameActivity currentActivity = new GameActivity();
    }

    [JavaClass("GameActivity")]
    public sealed class GameActivity
    {
        // Set by a test to make the next answers fail: init answers this text, the others -1 with {"msg": ...}.
        public static string initFailure;
        public static string failure;

        static GameActivity() { Engine.OnReset += () => { initFailure = null; failure = null; }; }

        public static readonly string deviceId = Guid.NewGuid().ToString("N");
        AndroidJavaProxy _listener;

        public void initSDK(AndroidJavaProxy listener)
        {
            Debug.Log("[Java] initSDK");
            _listener = listener;
            string answer = initFailure ?? "{\"result\":\"init_success\",\"device_id\":\"" + deviceId + "\"}";
            Answer("onInitSDK", answer);
        }

        public void loginPlatform() { Debug.Log("[Java] loginPlatform"); AnswerAccount("onLogin"); }

        public void bindAccount() { Debug.Log("[Java] bindAccount"); AnswerAccount("onBindAccount"); }

        public void logoutPlatform()
        {
            Debug.Log("[Java] logoutPlatform");
            if (failure != null) { Answer("onLogout", "logout_fail", Msg(failure)); return; }
            Answer("onLogout", "logut_success", string.Empty);
        }

        void AnswerAccount(string method)
        {
            if (failure != null) { Answer(method, -1, Msg(failure), "", "", "", "", "", ""); return; }
            Answer(method, 1, string.Empty, "open-" + deviceId, "10001", "Player", "Player Name", "loid-10001", Guid.NewGuid().ToString("N"));
        }

        static string Msg(string text) { return "{\"msg\":\"" + text.Replace("\"", "\\\"") + "\"}"; }

        Task _answers = Task.CompletedTask;

        // The answers go out one after another on another thread, as from the Java side.
        void Answer(string method, params object[] args)
        {
            AndroidJavaProxy listener = _listener;
            if (listener == null) return;
            lock (this) _answers = _answers.ContinueWith(t => listener.Invoke(method, args));
        }
    }
}
