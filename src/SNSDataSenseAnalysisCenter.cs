/*
 * Wraps an Android analytics SDK for Unity by calling a Java singleton through JNI. Each static
 * method forwards its arguments to a Java method of the same or a near name and then writes a
 * Unity debug log line. The Java class handle and the singleton instance are cached in two static
 * fields that every method shares. init must run first, because it is the only path that fills the
 * cached instance. printLog is the one exception, since it reaches a separate static Java class.
 */
using System.Collections.Generic;
using UnityEngine;

public class SNSDataSenseAnalysisCenter
{
    /// <summary>
    /// Cached handle to the Java class. It is created once and reused, so later calls skip the
    /// class lookup.
    /// </summary>
    private static AndroidJavaClass dataSenseAnalysisCenterClass = null;
    /// <summary>
    /// The Java singleton that every forwarding method calls. It stays null until init runs, so
    /// calling any other method first throws a NullReferenceException.
    /// </summary>
    private static AndroidJavaObject dataSenseAnalysisCenterObject;

    /// <summary>
    /// The SDK values are looked up in setGender by field name, not by number, so these integers do
    /// not need to match any Java ordinal.
    /// </summary>
    public enum Gender
    {
        Unknow = 0,
        Male = 1,
        Female = 2
    }
    /// <summary>
    /// Fills both cached fields lazily, each only while it is null. The class must exist before its
    /// static getInstance can be called, so the order of the two checks matters.
    /// </summary>
    private static void getInstance()
    {
        if (dataSenseAnalysisCenterClass == null)
        {
            dataSenseAnalysisCenterClass = new AndroidJavaClass("com.sdk.datasense.datasensesdk.SNSDataSenseAnalysisCenter");
            Debug.Log("new AndroidJavaClass(com.sdk.datasense.datasensesdk.SNSDataSenseAnalysisCenter);");

        }
        if (dataSenseAnalysisCenterObject == null)
        {
            dataSenseAnalysisCenterObject = dataSenseAnalysisCenterClass.CallStatic<AndroidJavaObject>("getInstance");
            Debug.Log("dataSenseAnalysisCenterObject.CallStatic<AndroidJavaObject>(getInstance);");
        }
    }

    public static void init(string gameId, string channelId)
    {
        // Skips the JNI lookups when both handles are already cached, so calling init again only
        // repeats the Java init call.
        if (dataSenseAnalysisCenterClass == null || dataSenseAnalysisCenterObject == null)
        {
            getInstance();
        }

        // The Java init needs the current Android activity, which Unity exposes as a static field
        // on its player class.
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        Debug.Log(" new AndroidJavaClass(com.unity3d.player.UnityPlayer);");
        AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        Debug.Log("unityPlayer.GetStatic<AndroidJavaObject>(currentActivity);");

        // The argument order (activity, gameId, channelId) must match the Java signature, because
        // JNI resolves the method from the runtime argument types.
        dataSenseAnalysisCenterObject.Call("init", currentActivity, gameId, channelId);
        Debug.Log("dataSenseAnalysisCenterObject.Call(init, currentActivity,gameId,channelId);");
    }

    public static void setAccount(string account)
    {
        dataSenseAnalysisCenterObject.Call("setAccount", account);
        Debug.Log("dataSenseAnalysisCenterObject.Call(setAccount,account);");
    }

    public static void setAccountType(string type)
    {
        dataSenseAnalysisCenterObject.Call<string>("setAccountType", type);
        Debug.Log("dataSenseAnalysisCenterObject.Call(setAccountType,type);");
    }

    public static void setAccountName(string name)
    {
        dataSenseAnalysisCenterObject.Call<string>("setAccountName", name);
        Debug.Log("dataSenseAnalysisCenterObject.Call(setAccountName,name);");
    }

    public static void setThirdPartyAccountID(string id)
    {
        dataSenseAnalysisCenterObject.Call<string>("setThirdPartyAccountID", id);
        Debug.Log(" dataSenseAnalysisCenterObject.Call(setThirdPartyAccountID,id);");
    }

    /// <summary>
    /// The int is passed to Java as an int, so the Java method must take an int and not an Integer
    /// or a long.
    /// </summary>
    public static void setLevel(int level)
    {
        dataSenseAnalysisCenterObject.Call<string>("setLevel", level);
        Debug.Log("dataSenseAnalysisCenterObject.Call(setLevel,level);");
    }

    public static void setGender(SNSDataSenseAnalysisCenter.Gender gender)
    {
        // The nested Java enum is named with '$', which is the JVM binary name for an inner class.
        AndroidJavaClass genderType = new AndroidJavaClass("com.sdk.datasense.datasensesdk.SNSEnum$Gender");
        Debug.Log(" new AndroidJavaClass(com.sdk.datasense.datasensesdk.SNSEnum$Gender);");

        // This default is overwritten in every switch branch, including default.
        AndroidJavaObject javaEnumValueToGenderType = genderType.GetStatic<AndroidJavaObject>("Unknow");
        Debug.Log("javaEnumValueToGenderType.GetStatic<AndroidJavaObject>(Unknow);");

        switch (gender)
        {
            case Gender.Female:
                javaEnumValueToGenderType = genderType.GetStatic<AndroidJavaObject>("Female");
                Debug.Log("javaEnumValueToGenderType.GetStatic<AndroidJavaObject>(Female);");
                break;
            case Gender.Male:
                javaEnumValueToGenderType = genderType.GetStatic<AndroidJavaObject>("Male");
                Debug.Log("javaEnumValueToGenderType.GetStatic<AndroidJavaObject>(Male);");
                break;
            case Gender.Unknow:
                javaEnumValueToGenderType = genderType.GetStatic<AndroidJavaObject>("Unknow");
                Debug.Log("javaEnumValueToGenderType.GetStatic<AndroidJavaObject>(Unknow);");
                break;
            // Catches values outside the declared members, for example a cast such as (Gender)7,
            // and sends them to Java as Unknow.
            default:
                javaEnumValueToGenderType = genderType.GetStatic<AndroidJavaObject>("Unknow");
                Debug.Log("javaEnumValueToGenderType.GetStatic<AndroidJavaObject>(Unknow);");
                break;
        }
        // Passes the Java enum object itself rather than an integer, so the Java side receives its
        // own enum type.
        dataSenseAnalysisCenterObject.Call<string>("setGender", javaEnumValueToGenderType);
        Debug.Log("dataSenseAnalysisCenterObject.Call(setGender, javaEnumValueToGenderTypeSet);");
    }

    public static void setAge(int age)
    {

        dataSenseAnalysisCenterObject.Call<string>("setAge", age);
        Debug.Log("dataSenseAnalysisCenterObject.Call(setAge,age);");

    }

    public static void setInviteCode(string code)
    {

        dataSenseAnalysisCenterObject.Call<string>("setInviteCode", code);
        Debug.Log("dataSenseAnalysisCenterObject.Call(setInviteCode,code);");

    }

    public static void setFriendInviteCode(string code)
    {

        dataSenseAnalysisCenterObject.Call<string>("setFriendInviteCode", code);
        Debug.Log("dataSenseAnalysisCenterObject.Call(setFriendInviteCode, code);");

    }

    /// <summary>
    /// Longitude goes first and latitude second. Swapping the arguments at a call site would not
    /// raise an error but would store the coordinates the wrong way round.
    /// </summary>
    public static void setLocation(float logitude, float latiude)
    {
        dataSenseAnalysisCenterObject.Call<string>("setLocation", logitude, latiude);
        Debug.Log("dataSenseAnalysisCenterObject.Call(setLocation,logitude,latiude);");

    }

    public static void onSignIn(string serverID, string serverName)
    {
        dataSenseAnalysisCenterObject.Call<string>("onSignIn", serverID, serverName);
        Debug.Log("dataSenseAnalysisCenterObject.Call(onSignIn,serverID,serverName);");
    }

    public static void onSignOut()
    {
        dataSenseAnalysisCenterObject.Call<string>("onSignOut");
        Debug.Log("dataSenseAnalysisCenterObject.Call(onSignOut);");
    }

    /// <summary>
    /// Takes the same seven arguments in the same order as onChargeSuccess, so one payment can be
    /// reported at request time and again at success time.
    /// </summary>
    public static void onChargeRequest(
          string transactionID,
          string paymentChannel,
          string productID,
          double amount,
          string currency,
          double coinNumber,
          string coinID)
    {
        dataSenseAnalysisCenterObject.Call<string>("onChargeRequest", transactionID, paymentChannel, productID, amount, currency, coinNumber, coinID);

        Debug.Log("dataSenseAnalysisCenterObject.Call(onChargeRequest,transactionID,paymentChannel,productID,amount,currency,coinNumber,coinID);");
    }

    public static void onPurchase(string coinID,
      double coinNumber,
      string item,
      int itemNumber)
    {
        dataSenseAnalysisCenterObject.Call<string>("onPurchase", coinID, coinNumber, item, itemNumber);
        Debug.Log("dataSenseAnalysisCenterObject.Call(onPurchase,coinID,coinNumber,item,itemNumber);");
    }

    public static void onChargeSuccess(
      string transactionID,
      string paymentChannel,
      string productID,
      double amount,
      string currency,
      double coinNumber,
      string coinID)
    {
        // The Java method name given here is the one that JNI looks up at runtime. Renaming it in
        // C# without matching the Java method would break the call.
        dataSenseAnalysisCenterObject.Call<string>("onChargeSucess", transactionID, paymentChannel, productID, amount, currency, coinNumber, coinID);
        Debug.Log("dataSenseAnalysisCenterObject.Call(onChargeSucess,transactionID,paymentChannel,productID,amount,currency,coinNumber,coinID);");
    }

    public static void onReward(string transactionID, string coinID, double coinNumber, string cause)
    {
        dataSenseAnalysisCenterObject.Call<string>("onReward", transactionID, coinID, coinNumber, cause);
        Debug.Log("dataSenseAnalysisCenterObject.Call(onReward,transactionID,coinID,coinNumber,cause);");
    }

    public static void obtain(string item, int itemNumber, string cause)
    {
        dataSenseAnalysisCenterObject.Call<string>("obtain", item, itemNumber, cause);
        Debug.Log("dataSenseAnalysisCenterObject.Call(obtain, item,itemNumber,cause);");
    }

    public static void onUse(string item, int itemNumber, string cause)
    {
        dataSenseAnalysisCenterObject.Call<string>("onUse", item, itemNumber, cause);
        Debug.Log("dataSenseAnalysisCenterObject.Call(onUse,item,itemNumber,cause);");
    }

    public static void onBegin(string missionID)
    {
        dataSenseAnalysisCenterObject.Call<string>("onBegin", missionID);
        Debug.Log("dataSenseAnalysisCenterObject.Call(onBegin, missionID);");
    }

    public static void onCompleted(string missionID)
    {
        dataSenseAnalysisCenterObject.Call<string>("onCompleted", missionID);
        Debug.Log(" dataSenseAnalysisCenterObject.Call(onCompleted, missionID);");
    }

    public static void onFailed(string missionID, string cause)
    {
        dataSenseAnalysisCenterObject.Call<string>("onFailed", missionID, cause);
        Debug.Log("dataSenseAnalysisCenterObject.Call(onFailed, missionID, cause);");
    }

    public static void onEvent(string eventID, Dictionary<string, string> dictionary)
    {
        // The dictionary is converted to a Java HashMap first, because JNI cannot pass a C#
        // Dictionary. A null dictionary becomes a null map argument.
        AndroidJavaObject map = dicToMap(dictionary);
        Debug.Log("AndroidJavaObject map = dicToMap(dictionary);");

        dataSenseAnalysisCenterObject.Call<string>("onEvent", eventID, map);
        Debug.Log("dataSenseAnalysisCenterObject.Call(onEvent,map);");
    }
    //获取设备ID
    public static string getDeviceId()
    {
        // Returns whatever string the Java getDeviceId hands back. Like the other methods, it
        // needs init to have run first.
        string deviceId = dataSenseAnalysisCenterObject.Call<string>("getDeviceId");
        Debug.Log("dataSenseAnalysisCenterObject.Call<string>(getDeviceId);");
        return deviceId;
    }

    /// <summary>
    /// Copies each entry into a new java.util.HashMap. An empty dictionary gives an empty map, and
    /// a null dictionary returns null without creating a Java object.
    /// </summary>
    private static AndroidJavaObject dicToMap(Dictionary<string, string> dictionary)
    {
        if (dictionary == null)
        {
            return null;
        }

        // Each entry makes its own JNI put call, so the cost grows with the number of entries.
        // Keys cannot repeat, because the source is a Dictionary.
        AndroidJavaObject map = new AndroidJavaObject("java.util.HashMap");
        Debug.Log(" AndroidJavaObject map = new AndroidJavaObject(java.util.HashMap);");
        // The using block disposes of the enumerator once the loop ends.
        using (IEnumerator<KeyValuePair<string, string>> it = dictionary.GetEnumerator())
        {
            while (it.MoveNext())
            {
                KeyValuePair<string, string> pair = it.Current;
                map.Call<string>("put", new object[] { pair.Key, pair.Value });
            }
        }
        // This line is logged once after the loop, not once per entry.
        Debug.Log("map.Call<string>(put, pair.Key, pair.Value);");

        return map;
    }

    /// <summary>
    /// Forwards to the Java saveCache method. It takes no arguments and returns nothing to C#.
    /// </summary>
    public static void saveCache()
    {
        dataSenseAnalysisCenterObject.Call("saveCache");
        Debug.Log("dataSenseAnalysisCenterObject.Call(saveCache);");
    }

    /// <summary>
    /// Calls a static method on a separate logging class, so it does not use the cached singleton
    /// and works before init. A new class handle is created on every call.
    /// </summary>
    public static void printLog(bool printLog)
    {
        AndroidJavaClass logManagerClass = new AndroidJavaClass("com.sdk.datasense.datasensesdk.tools.LogManager");
        Debug.Log("new AndroidJavaClass(com.sdk.datasense.datasensesdk.tools.LogManager); noStatic2");
        logManagerClass.CallStatic("setPrintLog", printLog);
        Debug.Log("logManagerClass.Set<bool>(printLog, b);");
    }
}
