/*
 * Runs app start-up as a chain of steps: wait for the splash screen, initialize analytics and
 * login once per process, fetch router settings, set up the resource manager, load the Lua bundle,
 * then start the game. Each step starts from the success callback or the coroutine end of the step
 * before it. Each failure shows an alert whose button re-runs only that step. Router data is
 * written into static AppConst fields that later steps read, such as resource URL and versions for
 * ResourceInit, and language for choosing variants and which inspector-set message texts the
 * alerts use.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using LuaInterface;
using LitJson;
using UnityEngine.Networking;

namespace LuaFramework
{
    public class Main : MonoBehaviour
    {
        public SplashScreen splashScreen;
        ResourceManager _resMgr;
        LuaManager _luaMgr;
        GameManager _gameMgr;

        public LocalizedMessageSetting traditionalChineseLanguage;
        public LocalizedMessageSetting japaneseLanguage;

        /// <summary>
        /// Because this flag is static, it survives scene reloads within the same process. Once it
        /// is set, a new Main skips login and analytics initialization and goes straight to the
        /// router.
        /// </summary>
        static bool _appInitialized = false;

        IEnumerator Start()
        {
            yield return null;

            AndroidJNIHelper.debug = Debug.isDebugBuild;
            splashScreen.gameObject.SetActive(true);

            yield return null;

            // Every later step uses _resMgr, _luaMgr and _gameMgr, so none of them can run before
            // this point.
            AppFacade.Instance.StartUp();
            _resMgr = AppFacade.Instance.GetManager<ResourceManager>("ResourceManager");
            _luaMgr = AppFacade.Instance.GetManager<LuaManager>("LuaManager");
            _gameMgr = AppFacade.Instance.GetManager<GameManager>("GameManager");

            yield return null;

            // The splash is polled once per frame until it reports finished, and the reference is
            // then cleared.
            while (!splashScreen.isFinish)
            {
                yield return null;
            }
            splashScreen = null;

            if (_appInitialized)
            {
                StartCoroutine(LoadRouter());
            }
            else
            {
                StartCoroutine(AppStartUp());
            }
        }

        void Update()
        {
            // On Escape, which Android delivers for the back button, a static Java method on the
            // app's main application class is called to show the exit prompt.
            if (Input.GetKeyUp(KeyCode.Escape))
            {
                AndroidJavaClass mainApplication = new AndroidJavaClass("com.teltetro.zwj2app.MainApplication");
                if (mainApplication != null)
                {
                    mainApplication.CallStatic("showAppExitAlert");
                    mainApplication.Dispose();
                }
                else
                {
                    Debug.LogError("Could not find \"com.teltetro.zwj2app.MainApplication\" class");
                }
            }
        }

        void OnApplicationPause(bool pauseStatus)
        {
            // Only a resume (pauseStatus false) is reported, as another app start.
            if (!pauseStatus)
            {
                AnalyticMgr.appStart();
            }
        }

        /// <summary>
        /// Builds the bundle variant list from the language, the fixed "rennotra" tag and every
        /// texture format the device supports, then sets up the resource manager for the
        /// router-supplied version and URL.
        /// </summary>
        void ResourceInit()
        {
            // The manifest name depends on AppConst.ResourceVersion, which LoadRouter may have
            // just set from the router response.
            string manifestName = ResourceManager.GetAssetBundleManifestName("rennotra", ResourceManager.GetPlatformName(), AppConst.ResourceVersion.ToString());

            // The list is cleared first because a failed setup re-runs ResourceInit from the
            // alert, and the list would otherwise gain duplicates.
            _resMgr.activeVariants.Clear();
            _resMgr.activeVariants.Add(AppConst.AppLanguage);
            _resMgr.activeVariants.Add("rennotra");

            // Every supported format is added, not only the first. For example, a device
            // supporting both ASTC and ETC2 gets 'astc' and 'etc2' after the language and
            // 'rennotra'.
            if (SystemInfo.SupportsTextureFormat(TextureFormat.PVRTC_RGB2))
            {
                _resMgr.activeVariants.Add("pvrtc");
            }
            if (SystemInfo.SupportsTextureFormat(TextureFormat.ASTC_RGB_4x4))
            {
                _resMgr.activeVariants.Add("astc");
            }
            if (SystemInfo.SupportsTextureFormat(TextureFormat.ATC_RGB4))
            {
                _resMgr.activeVariants.Add("atitc");
            }
            if (SystemInfo.SupportsTextureFormat(TextureFormat.DXT1))
            {
                _resMgr.activeVariants.Add("dxt");
            }
            if (SystemInfo.SupportsTextureFormat(TextureFormat.ETC2_RGB))
            {
                _resMgr.activeVariants.Add("etc2");
            }
            if (SystemInfo.SupportsTextureFormat(TextureFormat.ETC_RGB4))
            {
                _resMgr.activeVariants.Add("etc");
            }

            // The loading indicator stays up until the Setup callback closes it, on either success
            // or failure.
            _gameMgr.ShowLoadingIndicator();
            StartCoroutine(_resMgr.Setup(AppConst.ClientVersion, AppConst.ResUrl, manifestName, (bool success, string error) =>
            {
                _gameMgr.CloseLoadingIndicator();
                if (success)
                {
                    LuaInit();
                }
                else
                {
                    // Retry re-runs all of ResourceInit, rebuilding the variant list and the
                    // manifest name.
                    _gameMgr.ShowAlert(resourceManagerSetupFailMessage, true, () =>
                    {
                        ResourceInit();
                    });
                }
            }));
        }

        void LuaInit()
        {
            _gameMgr.ShowLoadingIndicator();
            string bundleName = "lua.unity3d";
            // The bundle info must reach the Lua manager before its Setup, and Setup runs before
            // the game starts.
            _resMgr.LoadBundle(bundleName, true, (bool success, string error) =>
            {
                _gameMgr.CloseLoadingIndicator();
                if (success)
                {
                    ResourceManager.BundleInfo bundleInfo = _resMgr.GetLoadedBundleInfo(bundleName);
                    _luaMgr.AddBundle(bundleInfo);
                    _luaMgr.Setup();
                    GameStart();
                }
                else
                {
                    // Retry loads the Lua bundle again without repeating resource setup.
                    _gameMgr.ShowAlert(luaManagerSetupFailMessage, true, () =>
                    {
                        LuaInit();
                    });
                }
            }, null);
        }

        void GameStart()
        {
            Debug.Log("GAME START");
            _gameMgr.StartGame();
        }

        IEnumerator LoadRouter()
        {
            string routerURL = GetRouterUrl();
            Debug.Log("LOAD ROUTER:" + routerURL);

            // The using block disposes the request when this coroutine ends. A retry starts a
            // fresh coroutine with a new request.
            using (UnityWebRequest www = UnityWebRequest.Get(routerURL))
            {
                _gameMgr.ShowLoadingIndicator();
                yield return www.Send();
                _gameMgr.CloseLoadingIndicator();

                // Any status outside 200–299 counts as a failure here, including 0.
                if (www.isError || www.responseCode < 200 || www.responseCode >= 300)
                {
                    if (www.error != null)
                    {
                        Debug.LogError(www.error);
                    }
                    _gameMgr.ShowAlert(loadRouterErrorMessage, true, () =>
                    {
                        StartCoroutine(LoadRouter());
                    });
                }
                else
                {
                    string text = www.downloadHandler.text;
                    // An empty body, a body that is not JSON, and JSON that is not an object all
                    // lead to the same retry alert.
                    if (string.IsNullOrEmpty(text))
                    {
                        _gameMgr.ShowAlert(loadRouterErrorMessage, true, () =>
                        {
                            StartCoroutine(LoadRouter());
                        });
                    }
                    else
                    {
                        JsonData jsonData = null;
                        try
                        {
                            jsonData = JsonMapper.ToObject(text);
                        }
                        catch (JsonException)
                        {
                            // not JSON: left null, so the alert below asks again
                        }
                        if (jsonData == null || jsonData.GetJsonType() != JsonType.Object)
                        {
                            _gameMgr.ShowAlert(loadRouterErrorMessage, true, () =>
                            {
                                StartCoroutine(LoadRouter());
                            });
                        }
                        else
                        {
                            // A non-empty data.message takes priority over everything else: it is
                            // shown, and the router is fetched again when the alert is dismissed.
                            string message = (string)jsonData["data"]["message"];
                            if (!string.IsNullOrEmpty(message))
                            {
                                _gameMgr.ShowAlert(message, true, () =>
                                {
                                    StartCoroutine(LoadRouter());
                                });
                            }
                            else if (jsonData["data"].ContainsKey("force_update") && (bool)jsonData["data"]["force_update"]["update"])
                            {
                                // A forced update stops the chain. The alert's button only opens
                                // data.force_update.update_url, and no retry or ResourceInit
                                // follows.
                                _gameMgr.ShowAlert(clientVersionFailMessage, false, () =>
                                {
                                    Application.OpenURL((string)jsonData["data"]["force_update"]["update_url"]);
                                });
                            }
                            else
                            {
                                // LitJson's JsonData is used as an IDictionary here, so Contains
                                // checks whether each optional key is present. A missing key
                                // leaves the current AppConst value unchanged.
                                IDictionary data = jsonData["data"];
                                if (data.Contains("url"))
                                {
                                    AppConst.AccountUrl = (string)jsonData["data"]["url"];
                                }
                                if (data.Contains("resource_url"))
                                {
                                    AppConst.ResUrl = (string)jsonData["data"]["resource_url"];
                                }
                                if (data.Contains("force_update"))
                                {
                                    // Whenever force_update is present, its version becomes the
                                    // client version passed to the resource manager, even when
                                    // update is false.
                                    AppConst.ClientVersion = (string)jsonData["data"]["force_update"]["version"];
                                }
                                if (data.Contains("resource_version"))
                                {
                                    AppConst.ResourceVersion = (int)jsonData["data"]["resource_version"];
                                }
                                if (data.Contains("r18"))
                                {
                                    AppConst.EnableH = (bool)jsonData["data"]["r18"];
                                }
                                if (data.Contains("login_type"))
                                {
                                    AppConst.LoginType = (int)jsonData["data"]["login_type"];
                                }
                                if (data.Contains("in_review"))
                                {
                                    AppConst.InReview = (bool)jsonData["data"]["in_review"];
                                }
                                if (data.Contains("language"))
                                {
                                    AppConst.AppLanguage = (string)jsonData["data"]["language"];
                                }
                                // logs_url is the only field that is reset when absent, set to an
                                // empty string so that a value from an earlier router load does
                                // not carry over.
                                if (data.Contains("logs_url"))
                                {
                                    AppConst.RemoteLogUrl = (string)jsonData["data"]["logs_url"];
                                }
                                else
                                {
                                    AppConst.RemoteLogUrl = string.Empty;
                                }

                                Debug.Log("    ACCOUNT URL:" + AppConst.AccountUrl);
                                Debug.Log("    RESOURCE URL:" + AppConst.ResUrl);
                                Debug.Log("    CLIENT VER:" + AppConst.ClientVersion);
                                Debug.Log("    RESOURCE VER:" + AppConst.ResourceVersion);
                                Debug.Log("    ENABLE R18:" + AppConst.EnableH);
                                Debug.Log("    LOGIN TYPE:" + AppConst.LoginType);
                                Debug.Log("    IN REVIEW:" + AppConst.InReview);
                                Debug.Log("    REMOTE LOG URL:" + AppConst.RemoteLogUrl);

                                // Only a fully parsed router response continues on to resource
                                // setup.
                                ResourceInit();
                            }
                        }
                    }
                }
            }
        }

        public string GetRouterUrl()
        {
            // The client version is sent as the only query parameter: a router URL 'R' with
            // version '1.2' gives 'R?v=1.2'.
            return string.Format("{0}?v={1}", AppConst.RouterUrl, LoginWrap.GetClientVersion());
        }

        public string loadRouterErrorMessage
        {
            get
            {
                // Only the exact code 'tc' selects traditional Chinese. Any other language,
                // including one the router has not set yet, gets the Japanese text.
                if (AppConst.AppLanguage == "tc")
                {
                    return traditionalChineseLanguage.loadRouterErrorMessage;
                }
                return japaneseLanguage.loadRouterErrorMessage;
            }
        }

        public string resourceManagerSetupFailMessage
        {
            get
            {
                if (AppConst.AppLanguage == "tc")
                {
                    return traditionalChineseLanguage.resourceManagerSetupFailMessage;
                }
                return japaneseLanguage.resourceManagerSetupFailMessage;
            }
        }

        public string luaManagerSetupFailMessage
        {
            get
            {
                if (AppConst.AppLanguage == "tc")
                {
                    return traditionalChineseLanguage.luaManagerSetupFailMessage;
                }
                return japaneseLanguage.luaManagerSetupFailMessage;
            }
        }

        public string clientVersionFailMessage
        {
            get
            {
                if (AppConst.AppLanguage == "tc")
                {
                    return traditionalChineseLanguage.clientVersionFailMessage;
                }
                return japaneseLanguage.clientVersionFailMessage;
            }
        }

        IEnumerator AppStartUp()
        {
            AnalyticMgr.init();
            LoginWrap.Init();

            // The loop waits frame by frame until login reports it is initialized, and the static
            // flag is set only after that.
            while (!LoginWrap._loginInit)
            {
                yield return null;
            }

            _appInitialized = true;
            Debug.Log("APP START UP");
            // App start is reported once here; later resumes are reported from OnApplicationPause.
            AnalyticMgr.appStart();
            StartCoroutine(LoadRouter());
        }

        public void testRecipt()
        {
            Debug.Log("1111");
            // Clears the stored receipt string, then queues six hard-coded receipts through
            // PurchaseWrap.
            PlayerPrefs.SetString("google_reiceipt", string.Empty);
            PurchaseWrap.pushReceiptInfo(new PurchaseWrap.ReceiptInfo("a|a|xx|1"));
            PurchaseWrap.pushReceiptInfo(new PurchaseWrap.ReceiptInfo("a|a|xx|2"));
            PurchaseWrap.pushReceiptInfo(new PurchaseWrap.ReceiptInfo("a|a|xx|3"));
            PurchaseWrap.pushReceiptInfo(new PurchaseWrap.ReceiptInfo("b|b|yy|2"));
            PurchaseWrap.pushReceiptInfo(new PurchaseWrap.ReceiptInfo("b|b|ww|3"));
            PurchaseWrap.pushReceiptInfo(new PurchaseWrap.ReceiptInfo("c|c|zz|4"));
        }

        [Serializable]
        public class LocalizedMessageSetting
        {
            /// <summary>
            /// Each message is edited as a two-line text field in the inspector, with one instance
            /// per language.
            /// </summary>
            [Multiline(2)]
            public string loadRouterErrorMessage;
            [Multiline(2)]
            public string resourceManagerSetupFailMessage;
            [Multiline(2)]
            public string luaManagerSetupFailMessage;
            [Multiline(2)]
            public string clientVersionFailMessage;
        }
    }
}
