/*
 * Thin static wrapper over the Android activity. InitSDK fetches UnityPlayer's current activity,
 * keeps it and passes it the listener. The login, logout and bind calls invoke methods on that
 * activity and do nothing until InitSDK has run. The remaining methods do nothing or return empty
 * strings.
 */
using UnityEngine;

namespace RennoTra
{
	public class RennoTra
	{
		private static AndroidJavaClass unityPlayer;
		private static AndroidJavaObject currentActivity;

		public static void InitSDK(ActivityListener listener)
		{
			unityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			currentActivity = unityPlayer.GetStatic<AndroidJavaObject> ("currentActivity");
			currentActivity.Call ("initSDK",listener);
		}

		//open login
		public static void openlogin(){
			if (currentActivity != null) {
				currentActivity.Call ("loginPlatform");
			}
		}

		//logout
		public static void logout(){
			if (currentActivity != null) {
				currentActivity.Call ("logoutPlatform");
			}
		}

		public static void bindAccount(){
			if (currentActivity != null) {
				currentActivity.Call ("bindAccount");
			}
		}

		public static void secLogin()
		{
			//no logic in android
		}

		public static void extendToken()
		{
			//no logic in android
		}

		public static string getFileObject(string key)
		{
			return string.Empty;
		}

		public static string getDeviceId()
		{
			return string.Empty;
		}
	}
}
