// Stand-in for the Android local-notification plug-in (a device service, not rebuilt): plain, it
// records what is scheduled and cancelled.
using System.Collections.Generic;
using UnityEngine;

public static class UnityAndroidNotification
{
    public static string mainActivityClassName = "com.unity3d.player.UnityPlayerNativeActivity";

    // Scheduled notifications by id: "delay,repeat,title,message" (repeat 0 for a single one).
    public static readonly Dictionary<int, string> scheduled = new Dictionary<int, string>();

    static UnityAndroidNotification() { Engine.OnReset += () => scheduled.Clear(); }

    public static void SendNotification(int id, long delay, string title, string message, Color32 bgColor, bool sound, bool vibrate, bool lights, string bigIcon)
    {
        scheduled[id] = delay + ",0," + title + "," + message;
    }

    public static void SendRepeatingNotification(int id, long delay, long timeout, string title, string message, Color32 bgColor, bool sound, bool vibrate, bool lights, string bigIcon)
    {
        scheduled[id] = delay + "," + timeout + "," + title + "," + message;
    }

    public static void CancelNotification(int id) { scheduled.Remove(id); }
}
