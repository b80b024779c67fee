/*
 * Bridges a native Android account SDK to the game's scripts. Init, LogIn, LogOut and BindAccount
 * forward to RennoTra, and the SDK answers through SNSActivityListener. Each listener method logs,
 * moves onto the Unity thread through GameManager, parses the result, stores the account fields in
 * static state and raises the matching static event. Scripts subscribe to those events and read
 * the stored values through the getters, and RemoveTriggerEvent drops every subscriber. Init must
 * run before LogIn, LogOut or BindAccount do anything, because it sets the activity reference they
 * check.
 */
using UnityEngine;
using System;

using LitJson;

using LuaInterface;
using LuaFramework;

public class LoginWrap {

#region temp login
    /// <summary>
    /// Account state shared by the listener and scripts. Each field starts empty and changes only
    /// through its setter, which the listener calls after init success or a successful login or
    /// bind.
    /// </summary>
    static string _deviceid = string.Empty;
    static string _token = string.Empty;
    static string _uid = string.Empty;
    static string _username = string.Empty;
    static string _nickname = string.Empty;
    static string _loid = string.Empty;
    /// <summary>
    /// Set false by BindAccount and read through GetBindLogout.
    /// </summary>
    static bool _bindlogout = false;

    /// <summary>
    /// True after a successful SDK init and false after a failed one. It stays false until the init
    /// callback arrives.
    /// </summary>
    public static bool _loginInit = false;

    /// <summary>
    /// Static events, so subscribers stay attached beyond any one caller until they unsubscribe or
    /// RemoveTriggerEvent runs.
    /// </summary>
    public static event LoginResultSuccess loginSuccess_callback;
    public static event LoginResultFail loginFail_callback;
    public static event LogOutResultSuccess logoutSuccess_callback;
    public static event LogOutResultFail logoutFail_callback;
    public static event BindResultSuccess bindSuccess_callback;
    public static event BindResultFail bindFail_callback;

    public delegate void LoginResultSuccess(string uid, string token, string loid, string nickname, string name);
    public delegate void LoginResultFail(string error);

    public delegate void LogOutResultSuccess();
    public delegate void LogOutResultFail(string error);

    public delegate void BindResultSuccess(string uid, string token, string loid, string nickname, string name);
    public delegate void BindResultFail(string error);

    /// <summary>
    /// The listener below calls these triggers after it has moved onto the Unity thread. NoToLua
    /// keeps them out of the script bindings.
    /// </summary>
    [NoToLua]
    internal static void TriggerInitSuccessCallback()
    {
        _loginInit = true;
    }

    [NoToLua]
    internal static void TriggerInitFailCallback(string error)
    {
        // Init failure is not sent to a script event; the raw SDK message is shown to the player
        // as an alert instead.
        _loginInit = false;
        LuaFramework.GameManager gameManager = AppFacade.Instance.GetManager<LuaFramework.GameManager>(ManagerName.Game);
        gameManager.ShowAlert(error, false, null);
    }

    [NoToLua]
    internal static void TriggerLoginSuccessCallback(string uid, string token, string loid, string nickname, string name)
    {
        // The null check skips invocation when nobody has subscribed. With several subscribers,
        // each is called in the order it subscribed.
        if (loginSuccess_callback != null)
        {
            loginSuccess_callback(uid, token, loid, nickname, name);
        }
    }

    [NoToLua]
    internal static void TriggerLoginFailCallback(string error)
    {
        if (loginFail_callback != null)
        {
            loginFail_callback(error);
        }
    }

    [NoToLua]
    internal static void TriggerLogoutSuccessCallback()
    {
        if (logoutSuccess_callback != null)
        {
            logoutSuccess_callback();
        }
    }

    [NoToLua]
    internal static void TriggerLogoutFailCallback(string error)
    {
        if (logoutFail_callback != null)
        {
            logoutFail_callback(error);
        }
    }

    [NoToLua]
    internal static void TriggerBindSuccessCallback(string uid, string token, string loid, string nickname, string name)
    {
        if (bindSuccess_callback != null)
        {
            bindSuccess_callback(uid, token, loid, nickname, name);
        }
    }

    [NoToLua]
    internal static void TriggerBindFailCallback(string error)
    {
        if (bindFail_callback != null)
        {
            bindFail_callback(error);
        }
    }

    /// <summary>
    /// Removes every subscriber from all six events by walking a snapshot array of each invocation
    /// list, so removing entries does not disturb the loop. An event with no subscribers is
    /// skipped.
    /// </summary>
    public static void RemoveTriggerEvent()
    {
        if (loginSuccess_callback != null)
        {
            Delegate[] dels = loginSuccess_callback.GetInvocationList();
            foreach(Delegate del in dels){
                loginSuccess_callback -= del as LoginResultSuccess;
            }
        }
        if(loginFail_callback != null)
        {
            Delegate[] dels = loginFail_callback.GetInvocationList();
            foreach(Delegate del in dels){
                loginFail_callback -= del as LoginResultFail;
            }
        }
        if(logoutSuccess_callback != null)
        {
            Delegate[] dels = logoutSuccess_callback.GetInvocationList();
            foreach(Delegate del in dels){
                logoutSuccess_callback -= del as LogOutResultSuccess;
            }
        }
        if(logoutFail_callback != null)
        {
            Delegate[] dels = logoutFail_callback.GetInvocationList();
            foreach(Delegate del in dels){
                logoutFail_callback -= del as LogOutResultFail;
            }
        }
        if(bindSuccess_callback != null)
        {
            Delegate[] dels = bindSuccess_callback.GetInvocationList();
            foreach(Delegate del in dels){
                bindSuccess_callback -= del as BindResultSuccess;
            }
        }
        if(bindFail_callback != null)
        {
            Delegate[] dels = bindFail_callback.GetInvocationList();
            foreach(Delegate del in dels){
                bindFail_callback -= del as BindResultFail;
            }
        }
    }

    #region call native

    public static void Init()
    {
        // Creates the listener that receives every later SDK result. Only this call sets
        // RennoTra's activity reference, which the other native calls need.
        RennoTra.RennoTra.InitSDK(new SNSActivityListener());
    }

    public static void LogIn()
    {
        RennoTra.RennoTra.openlogin();
    }

    public static void LogOut()
    {
        RennoTra.RennoTra.logout();
    }

    public static void BindAccount()
    {
        _bindlogout = false;
        RennoTra.RennoTra.bindAccount();
    }

    /// <summary>
    /// On Android, SecLogin and ExtendToken reach empty methods in RennoTra, so both do nothing.
    /// </summary>
    public static void SecLogin()
    {
        RennoTra.RennoTra.secLogin();
    }

    public static void ExtendToken()
    {
        RennoTra.RennoTra.extendToken();
    }
    #endregion

    public static string GetDeviceID()
    {
        return _deviceid;
    }
    /// <summary>
    /// Unlike the other setters, this one returns the stored value.
    /// </summary>
    public static string SetDeviceID(string deviceid){
        return _deviceid = deviceid;
    }

    public static string GetToken()
    {
        return _token;
    }
    public static void SetToken(string token)
    {
        _token = token;
    }

    public static string GetUid()
    {
        return _uid;
    }
    public static void SetUid(string uid)
    {
        _uid = uid;
    }

    public static string GetUserName()
    {
        return _username;
    }
    public static void SetUserName(string username)
    {
        _username = username;
    }

    public static string GetNickName()
    {
        return _nickname;
    }
    public static void SetNickName(string nickname)
    {
        _nickname = nickname;
    }

    public static string GetLoid()
    {
        return _loid;
    }
    public static void SetLoid(string loid)
    {
        _loid = loid;
    }

    public static bool GetBindLogout()
    {
        return _bindlogout;
    }

    /// <summary>
    /// Reads the build constant rather than any stored account state.
    /// </summary>
    public static string GetClientVersion()
    {
        return AppConst.ClientVersion;
    }
#endregion

#region java login
    /// <summary>
    /// Implements the Java listener through AndroidJavaProxy. Callbacks may arrive off Unity's main
    /// thread, so each method queues its work with RunActionInUnityThread before touching game
    /// state.
    /// </summary>
    [NoToLua]
    public class SNSActivityListener : RennoTra.ActivityListener
    {
        public void onInitSDK(string errormsg)
        {
            Debug.Log("onInitSDK!!!!!!!!!!!!!" + errormsg);
            LuaFramework.GameManager gameManager = AppFacade.Instance.GetManager<LuaFramework.GameManager>(ManagerName.Game);
            gameManager.RunActionInUnityThread(() => {
                // Success is recognised by the substring init_success, and the same message is
                // then parsed as JSON to read device_id. If it parses to something other than an
                // object, init still succeeds and the device id is left unchanged.
                if(errormsg.Contains("init_success"))
                {
                    JsonData json = JsonMapper.ToObject(errormsg);
                    if(json != null && json.GetJsonType() == JsonType.Object)
                    {
                        LoginWrap.SetDeviceID(json["device_id"].ToString());
                    }
                    LoginWrap.TriggerInitSuccessCallback();
                }
                else
                {
                    LoginWrap.TriggerInitFailCallback(errormsg);
                }
            });
        }

        public void onLogin(int errorcode, string errormsg, string openid, string userid, string nickname, string name, string loid, string token)
        {
            // The token is logged only as empty or hidden, never its value, while the other fields
            // are logged as received.
            Debug.Log("onLogin!!!!!!!!!!!!!" + errorcode.ToString());
            LuaFramework.GameManager gameManager = AppFacade.Instance.GetManager<LuaFramework.GameManager>(ManagerName.Game);
            gameManager.RunActionInUnityThread(()=>{
                Debug.Log("errormsg!!!!!!!!!!!!!" + errormsg);
                Debug.Log("openid!!!!!!!!!!!!!" + openid);
                Debug.Log("userid!!!!!!!!!!!!!" + userid);
                Debug.Log("nickname!!!!!!!!!!!!!" + nickname);
                Debug.Log("name!!!!!!!!!!!!!" + name);
                Debug.Log("loid!!!!!!!!!!!!!" + loid);
                Debug.Log("token!!!!!!!!!!!!!" + (string.IsNullOrEmpty(token) ? "<empty>" : "<hidden>"));

                // Error code -1 means failure, with a JSON message whose msg field goes to the
                // fail event; 1 means success. Any other code is only logged. A failure message
                // that parses to a non-object raises no event.
                if(errorcode == -1)
                {
                    JsonData json = JsonMapper.ToObject(errormsg);
                    if(json != null && json.GetJsonType() == JsonType.Object)
                    {
                        LoginWrap.TriggerLoginFailCallback(json["msg"].ToString());
                    }
                }
                else if(errorcode == 1)
                {
                    // The fields are stored before the event is raised, so subscribers can already
                    // read them back through the getters.
                    LoginWrap.SetUid(userid);
                    LoginWrap.SetToken(token);
                    LoginWrap.SetLoid(loid);
                    LoginWrap.SetNickName(nickname);
                    LoginWrap.SetUserName(name);
                    LoginWrap.TriggerLoginSuccessCallback(userid,token,loid, nickname,name);
                }

            });
        }

        public void onLogout(string errorresult,string errormsg)
        {
            Debug.Log("onLogout!!!!!!!!!!!!!" + errorresult);
            LuaFramework.GameManager gameManager = AppFacade.Instance.GetManager<LuaFramework.GameManager>(ManagerName.Game);
            gameManager.RunActionInUnityThread(()=>{
                Debug.Log("errormsg!!!!!!!!!!!!!" + errormsg);
                // Any result other than these two strings is logged and raises no event.
                if(errorresult == "logut_success")
                {
                    LoginWrap.TriggerLogoutSuccessCallback();
                }
                else if(errorresult == "logout_fail")
                {
                    JsonData json = JsonMapper.ToObject(errormsg);
                    if(json != null && json.GetJsonType() == JsonType.Object)
                    {
                        LoginWrap.TriggerLogoutFailCallback(json["msg"].ToString());
                    } 
                }
            });
        }

        public void onBindAccount(int errorcode,string errormsg,string openid,string userid,string nickname,string name,string loid,string token)
        {
            Debug.Log("onBindAccount!!!!!!!!!!!!!" + errorcode.ToString());
            LuaFramework.GameManager gameManager = AppFacade.Instance.GetManager<LuaFramework.GameManager>(ManagerName.Game);
            gameManager.RunActionInUnityThread(()=>{
                Debug.Log("errormsg!!!!!!!!!!!!!" + errormsg);
                Debug.Log("openid!!!!!!!!!!!!!" + openid);
                Debug.Log("userid!!!!!!!!!!!!!" + userid);
                Debug.Log("nickname!!!!!!!!!!!!!" + nickname);
                Debug.Log("name!!!!!!!!!!!!!" + name);
                Debug.Log("loid!!!!!!!!!!!!!" + loid);
                Debug.Log("token!!!!!!!!!!!!!" + (string.IsNullOrEmpty(token) ? "<empty>" : "<hidden>"));

                if(errorcode == -1)
                {
                    JsonData json = JsonMapper.ToObject(errormsg);
                    if(json != null && json.GetJsonType() == JsonType.Object)
                    {
                        LoginWrap.TriggerBindFailCallback(json["msg"].ToString());
                    }
                }
                else if(errorcode == 1)
                {
                    // Same storage as login: a successful bind replaces the stored uid, token,
                    // loid, nickname and user name before the bind event fires.
                    LoginWrap.SetUid(userid);
                    LoginWrap.SetToken(token);
                    LoginWrap.SetLoid(loid);
                    LoginWrap.SetNickName(nickname);
                    LoginWrap.SetUserName(name);
                    LoginWrap.TriggerBindSuccessCallback(userid, token, loid, nickname, name);
                }
            });
        }
    }
#endregion
}
