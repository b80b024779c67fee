/*
 * Acts as the Unity-side hub for the Lua game: on Awake it scales the screen resolution, caches
 * the shared alert and loading-indicator UI, requests the advertising identifier and initializes
 * DOTween, and StartGame then hands control to the Lua script. Any thread can schedule work
 * through the Run* methods, which add tasks to a locked list that Update drains each frame. Update
 * runs Task actions on the main thread and BackgroundTask actions on the thread pool. The alert
 * and the loading indicator share one canvas, so showing either hides the other. The login,
 * logout, bind and seclogin handlers parse JSON results, store the user fields in LoginWrap and
 * fire its success or failure callbacks.
 */
using System;
using System.Threading;
using System.Security.Cryptography.X509Certificates;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using DG.Tweening;
using LuaInterface;
using LitJson;

namespace LuaFramework {
    public class GameManager : Manager {
    
        /// <summary>
        /// Signature of the purchaseReceipt event; cancelPurchase passes its string through
        /// unchanged.
        /// </summary>
        public delegate void VoidDelegate(string results);
        public event VoidDelegate purchaseReceipt;
        
        /// <summary>
        /// Invoked when the alert's confirm button is clicked; see ShowAlert.
        /// </summary>
        public delegate void AlertConfirmCallback();

        /// <summary>
        /// Set only by a successful advertising-identifier request and stays false if that request
        /// reports an error.
        /// </summary>
        private bool _advertisingTrackingEnabled = false;
        protected Canvas _canvas = null;
        protected Text _alertText = null;
        protected Button _alertBtn = null;
        protected Text _alertBtnText = null;
        protected Image _loadingIndicator = null;
        /// <summary>
        /// Lifecycle of a queued task as Update sees it: NotRunning until its delay has elapsed,
        /// Running for one pass, InBackground while a pool thread runs a BackgroundTask, and
        /// Complete or Canceled once it can be removed.
        /// </summary>
        protected enum TaskState {
            NotRunning,
            Running,
            InBackground,
            Canceled,
            Complete,
        }
        /// <summary>
        /// Base of the scheduled work items; Update drives each instance through taskStarted, tick
        /// and taskCompleted in that order.
        /// </summary>
        protected abstract class AbstractTask
        {
            public TaskState state;
            /// <summary>
            /// Seconds left before the task may start, counted down by frame time in taskStarted.
            /// </summary>
            protected float delay;
            public Action<AbstractTask> completionHandler;
            /// <summary>
            /// Optional follow-up, always a main-thread Task, added to the GameManager's list when
            /// this task finishes without being canceled.
            /// </summary>
            public Task nextTask;
            public AbstractTask(float delay)
            {
                this.delay = delay;
                state = TaskState.NotRunning;
            }
            public AbstractTask()
            {
                this.delay = 0;
                state = TaskState.NotRunning;
            }
            /// <summary>
            /// Called once per Update while NotRunning; it subtracts the frame time and switches to
            /// Running once the delay reaches zero. A task with delay 0 starts on its first Update,
            /// and one with delay 0.5 at 60 frames per second waits about 30 frames.
            /// </summary>
            internal virtual void taskStarted()
            {
                delay -= Time.deltaTime;
                if(delay <= 0){
                    state = TaskState.Running;
                }
            }
            /// <summary>
            /// Called by Update on the main thread while it holds the task-list lock; AddTask takes
            /// the same lock again, which Monitor allows on the same thread. The handler runs for
            /// canceled tasks too, and a chained task is first processed on the next Update.
            /// </summary>
            internal virtual void taskCompleted()
            {
                if(completionHandler != null){
                    completionHandler(this);
                }
                if(nextTask != null && state != TaskState.Canceled){
                    // The manager is looked up through AppFacade, so chaining does nothing if no
                    // GameManager is registered.
                    GameManager manager = AppFacade.Instance.GetManager<GameManager>("GameManager");
                    if(manager != null){
                        manager.AddTask(nextTask);
                    }
                }
            }
            /// <summary>
            /// Runs the work and marks the task Complete; Update decides which thread calls it.
            /// </summary>
            internal abstract void tick();
            public virtual void cancel()
            {
                state = TaskState.Canceled;
            }
        }    

        /// <summary>
        /// Work that Update runs synchronously on the main thread in the same pass in which it
        /// becomes Running.
        /// </summary>
        protected class Task : AbstractTask
        {
            protected Action action;
            public Task(float delay, Action action) : base(delay)
            {
                this.action = action;
            }
            /// <summary>
            /// Uses the parameterless base constructor, so the delay is zero and the action runs on
            /// the first Update after it is added.
            /// </summary>
            public Task(Action action)
            {
                this.action = action;
            }
            internal override void tick()
            {
                action();
                state = TaskState.Complete;
            }
        }

        /// <summary>
        /// Work that Update hands to the thread pool; its state is written under a lock on the
        /// instance because both the pool thread and cancel can change it.
        /// </summary>
        protected class BackgroundTask : AbstractTask
        {
            protected Action action;
            public BackgroundTask(float delay, Action action) : base(delay)
            {
                this.action = action;
            }
            public BackgroundTask(Action action)
            {
                this.action = action;
            }
            /// <summary>
            /// Runs on a pool thread; Complete is set only after the action returns, so Update
            /// keeps the task in the list until then.
            /// </summary>
            internal override void tick()
            {
                action();
                lock(this)
                {
                    state = TaskState.Complete;
                }
            }
            /// <summary>
            /// Canceling does not interrupt an action already running on a pool thread; it only
            /// lets Update remove the task.
            /// </summary>
            public override void cancel()
            {
                lock(this)
                {
                    state = TaskState.Canceled;
                }
            }
        }

        /// <summary>
        /// All pending and running tasks; shared with calling threads and guarded by locking the
        /// list itself.
        /// </summary>
        protected List<AbstractTask> _taskList = new List<AbstractTask>();
        /// <summary>
        /// Used only inside Update, under the list lock, so that finished tasks are removed after
        /// the scan and the list is never changed while being indexed.
        /// </summary>
        protected Queue<AbstractTask> _completedTaskQueue = new Queue<AbstractTask>();

        private WaitForEndOfFrame _waitForEndOfFrame = new WaitForEndOfFrame();
        private String _advertisingIdentifier = String.Empty;

        void Awake()
        {
            Init();
        }

        void Init()
        {
            ScreenSetup();
            Input.multiTouchEnabled = false; // Disable Input.GetTouch multi-touch feature

            InitGUI();

            StartRequestAdvertisingIdentifier();
            // Preallocates room for 200 tweeners and 40 sequences.
            DG.Tweening.DOTween.Init().SetCapacity(200, 40);
        }
        
		/// <summary>
		/// Runs the Lua entry script first, then calls ctor on the Game table it provides.
		/// </summary>
		public void StartGame()
        {
            LuaManager.DoFile("Logic/Game");
            Util.CallMethod("Game", "ctor");
        }

        /// <summary>
        /// Destroys the shared canvas and clears the UI references, so the alert and indicator
        /// methods must not be called afterwards.
        /// </summary>
        public void ExitGame()
        {
            DestroyGUI();
        }

        public String advertisingIdentifier{
            get{return _advertisingIdentifier;}
        }

        public bool advertisingTrackingEnabled{
            get{return _advertisingTrackingEnabled;}
        }

        /// <summary>
        /// The callback may arrive later; until it reports success, advertisingIdentifier stays
        /// empty.
        /// </summary>
        public void StartRequestAdvertisingIdentifier()
        {
            Application.RequestAdvertisingIdentifierAsync((advertisingId, trackingEnabled, error) => {
                if(error != null){
                    Debug.LogError("Request AdvertisingIdentifier Error:" + error);
                    return;
                } else {
                    _advertisingIdentifier = advertisingId;
                    _advertisingTrackingEnabled = trackingEnabled;
                }
            });
        }
        
        /// <summary>
        /// Managed heap size in bytes as estimated by the GC, without forcing a collection first.
        /// </summary>
        public long GetTotalMemoryUsed()
        {
            return GC.GetTotalMemory(false);
        }

        public void PrintTotalMemoryUsed(){
            // Integer division truncates, so 1,500,000 bytes prints as 1464KB.
            Debug.Log("TotalMemoryUsed: " + GetTotalMemoryUsed()/1024 + "KB");
        }

        /// <summary>
        /// Caps wide displays: a width above 1334 keeps 1334 plus half of the excess, and the
        /// height is scaled by the same factor to keep the aspect ratio. For 1920x1080 the excess
        /// 586 gives a width of 1627, and 1080 × 1627/1920 truncates to 915, so fullscreen becomes
        /// 1627x915. Narrower screens keep their resolution.
        /// </summary>
        protected void ScreenSetup()
        {
            int w = Screen.currentResolution.width;
            int h = Screen.currentResolution.height;
            if(w > 1334) {
                int g = w - 1334;
                int nw = (int)(1334 + g * 0.5F);
                int nh = (int)(h * (nw / (float)(w)));
                Screen.SetResolution(nw, nh, true);
                Debug.Log("Set Screen Resolution From:" + w + "x" + h + " To:" + nw + "x" + nh);
            }
            Application.targetFrameRate = 60;
        }
        
        /// <summary>
        /// Finds the UI by fixed paths under CommonGUI, so renaming or moving those objects makes
        /// startup throw; CloseAlert then hides everything.
        /// </summary>
        private void InitGUI()
        {
            _canvas = GameObject.Find("CommonGUI").GetComponent<Canvas>();
            _alertText = GameObject.Find("CommonGUI/Alert/MessageText").GetComponent<Text>();
            _alertBtn = GameObject.Find("CommonGUI/Alert/ConfirmBtn").GetComponent<Button>();
            _alertBtnText = GameObject.Find("CommonGUI/Alert/ConfirmBtn/BtnText").GetComponent<Text>();
            _loadingIndicator = GameObject.Find("CommonGUI/LoadingIndicator").GetComponent<Image>();
            CloseAlert();
        }

        private void DestroyGUI()
        {
            CloseAlert();
            CloseLoadingIndicator();
            UnityEngine.Object.Destroy(_canvas.gameObject);
            _canvas = null;
            _alertText = null;
            _alertBtn = null;
            _loadingIndicator = null;
        }

        /// <summary>
        /// The loading indicator is closed first, which also disables the shared canvas, so the
        /// alert takes its place. Old click listeners are removed so that only this call's callback
        /// runs; with autoClose the alert is hidden before the callback is invoked.
        /// </summary>
        public void ShowAlert(string message, bool autoClose, AlertConfirmCallback callback)
        {
            CloseLoadingIndicator();
            if(!_canvas.enabled){
                // The MessageText's parent is the Alert panel, which CloseAlert hides.
                _alertText.transform.parent.gameObject.SetActive(true);
                _alertText.text = message;
                _alertBtn.onClick.RemoveAllListeners();
                _alertBtn.onClick.AddListener(()=> {
                    if(autoClose){
                        CloseAlert();
                    }
                    if(callback != null){
                        callback();
                    }
                });
                _canvas.enabled = true;
                _canvas.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Hides the alert panel and the whole shared canvas, which hides the loading indicator as
        /// well.
        /// </summary>
        public void CloseAlert()
        {
            _alertText.text = string.Empty;
            _alertBtn.onClick.RemoveAllListeners();
            _alertText.transform.parent.gameObject.SetActive(false);
            _canvas.enabled = false;
            _canvas.gameObject.SetActive(false);
        }

        /// <summary>
        /// Applies one font to both the message and the button label.
        /// </summary>
        public void SetAlertTextFont(Font font)
        {
            _alertText.font = font;
            _alertBtnText.font = font;
        }

        /// <summary>
        /// Closing the alert first disables the canvas, so the indicator replaces any visible
        /// alert.
        /// </summary>
        public void ShowLoadingIndicator()
        {
            CloseAlert();
            if(!_canvas.enabled){
                _loadingIndicator.enabled = true;
                // Resets the rotation so each show starts from the same angle; the tween then adds
                // -360 degrees every 1.25 s, looping forever at constant speed.
                _loadingIndicator.transform.localRotation = Quaternion.Euler(0, 0, 0);
                _loadingIndicator.transform.DOLocalRotate(new Vector3(0, 0, -360), 1.25f, RotateMode.LocalAxisAdd).SetLoops(-1).SetEase(Ease.Linear);
                // Starts fully transparent and fades in over 1.25 s after 2 s, so waits under two
                // seconds show nothing and the indicator is fully visible at 3.25 s.
                _loadingIndicator.color = new Color(1, 1, 1, 0);
                _loadingIndicator.DOColor(new Color(1, 1, 1, 1), 1.25f).SetDelay(2.0f); // 延时显示转圈
                _canvas.enabled = true;
                _canvas.gameObject.SetActive(true);
            }
        }

        public void CloseLoadingIndicator()
        {
            // Kills the tweens on the indicator's transform, which stops the endless rotation.
            _loadingIndicator.transform.DOKill();
            _loadingIndicator.enabled = false;
            _canvas.enabled = false;
            _canvas.gameObject.SetActive(false);
        }
        
        /// <summary>
        /// Locks the list because tasks may be added from any thread while Update walks the same
        /// list.
        /// </summary>
        protected void AddTask(AbstractTask task){
            lock (_taskList){
                _taskList.Add(task);
            }
        }

        // Task
        public void RunActionInUnityThread(Action action){
            AddTask(new Task(action));
        }
        
        /// <summary>
        /// The delay is in seconds of frame time, counted down only while Update runs.
        /// </summary>
        public void RunActionInUnityThreadWithDelay(float delay, Action action){
            AddTask(new Task(delay, action));
        }
        
        /// <summary>
        /// Update still starts the work, so it begins no sooner than the next frame even when
        /// called from another thread.
        /// </summary>
        public void RunActionInBackgroundThread(Action action){
            AddTask(new BackgroundTask(action));
        }
        
        public void RunActionInBackgroundThreadWithDelay(float delay, Action action){
            AddTask(new BackgroundTask(delay, action));
        }

        /// <summary>
        /// Kept out of the generated Lua bindings; raises purchaseReceipt with the given string
        /// when anyone is subscribed.
        /// </summary>
        [NoToLua]
		public void cancelPurchase(string results) {
            if(purchaseReceipt != null) purchaseReceipt(results);
        }

        /// <summary>
        /// Per frame: advance delays, run main-thread tasks inline, hand due background tasks to
        /// the pool and collect finished or canceled ones, then run their completion handlers and
        /// remove them. Completion handlers run while the list lock is held.
        /// </summary>
        void Update()
        {
            // Other threads add tasks, so the list is walked and changed under its lock.
            lock (_taskList){
                for (int i = 0; i < _taskList.Count; i++){
                    AbstractTask task = _taskList[i];
                    if (task.state == TaskState.NotRunning){
                        task.taskStarted();
                    }
                    if(task.state == TaskState.Running){
                        if(task is Task){
                            task.tick();
                        } else {
                            // Marked InBackground before queuing so that later frames neither
                            // start nor queue it again while the pool thread runs.
                            task.state = TaskState.InBackground;
                            // task is declared inside the loop body, so each lambda captures its
                            // own task.
                            ThreadPool.QueueUserWorkItem(obj=> {
                                task.tick();
                            });
                        }
                    }
                    // A main-thread task ticked just above is collected in the same pass; a
                    // background task is collected only after its pool thread has set Complete.
                    if(task.state == TaskState.Complete || task.state == TaskState.Canceled){
                        _completedTaskQueue.Enqueue(task);
                    }
                }
                if(_completedTaskQueue.Count > 0){
                    do {
                        AbstractTask task = _completedTaskQueue.Dequeue();
                        task.taskCompleted();
                        _taskList.Remove(task);
                    } while (_completedTaskQueue.Count > 0);
                }
            }
        }

        /// <summary>
        /// Remote logging is on only when a RemoteLogUrl is configured.
        /// </summary>
        public bool isRemoteLogEnabled{
            get{return !string.IsNullOrEmpty(AppConst.RemoteLogUrl);}
        }

        /// <summary>
        /// Encrypts the text with RC4 under a fixed key and posts the raw bytes to RemoteLogUrl;
        /// the request is sent without waiting for or checking the response.
        /// </summary>
        public void RemoteLog(string log)
        {
            if(isRemoteLogEnabled){
                byte[] buffer = RC4.Encrypt("REMOTE_LOG_KEY", log);
                UnityWebRequest www = new UnityWebRequest(AppConst.RemoteLogUrl, "POST", new DownloadHandlerBuffer(), new UploadHandlerRaw(buffer));
                www.Send();
            }
        }


        [NoToLua]
        public void SwitchUUID(string uuid){
            // Persists the id in PlayerPrefs under the key uuid, where it survives restarts.
            PlayerPrefs.SetString("uuid", uuid);
            Debug.Log("SWITCH UUID TO:" + uuid);
        }


        [NoToLua]
        public void SNSCB_login(string param)
        {
            Debug.Log("SNSCB_login !");
            // Only the empty string is rejected here; JSON that is not an object, such as an
            // array, is ignored below.
            if (string.Empty == param)
            {
                return;
            }
            Debug.LogFormat("param : {0}", param);
            LitJson.JsonData data = LitJson.JsonMapper.ToObject(param);
            if (null == data || LitJson.JsonType.Object != data.GetJsonType())
            {
                return;
            }
            bool msgCorrect = (bool)data["msgcode"];
            string status = (string)data["data"]["status"];
            string msg = (string)data["data"]["msg"];
            if (msgCorrect)
            {
                LoginWrap.SetUid(data["data"]["data"]["UserID"].ToString());
                LoginWrap.SetToken(data["data"]["data"]["Token"].ToString());
                LoginWrap.SetLoid(data["data"]["data"]["LOID"].ToString());
                LoginWrap.SetNickName(data["data"]["data"]["Nickname"].ToString());
                // A missing or null Name falls back to Nickname, written back into the parsed data
                // so the single read below works in both cases.
                if (!data["data"]["data"].ContainsKey("Name") || null == data["data"]["data"]["Name"])
                {
                    data["data"]["data"]["Name"] = data["data"]["data"]["Nickname"];
                }
                LoginWrap.SetUserName(data["data"]["data"]["Name"].ToString());
                LoginWrap.TriggerLoginSuccessCallback(LoginWrap.GetUid(), LoginWrap.GetToken(), LoginWrap.GetLoid(), LoginWrap.GetNickName(), LoginWrap.GetUserName());
            }
            else
            {
                // Status 3 extends the token before the failure callback runs.
                if ("3" == status)
                {
                    LoginWrap.ExtendToken();
                }
                LoginWrap.TriggerLoginFailCallback(msg);
            }
        }

        [NoToLua]
        public void SNSCB_logout(string param)
        {
            Debug.Log("SNSCB_logout !");
            if (string.Empty == param)
            {
                return;
            }
            Debug.LogFormat("param : {0}", param);
            LitJson.JsonData data = LitJson.JsonMapper.ToObject(param);
            if (null == data || LitJson.JsonType.Object != data.GetJsonType())
            {
                return;
            }
            bool msgCorrect = (bool)data["msgcode"];
            // Read before the branch, so msgerror must be a string even on success.
            string msgError = (string)data["msgerror"];
            if (msgCorrect)
            {
                string status = (string)data["data"]["status"];
                string msg = (string)data["data"]["msg"];
                if ("0" == status)
                {
                    LoginWrap.TriggerLogoutSuccessCallback();
                }
                else
                {
                    LoginWrap.TriggerLogoutFailCallback(msg);
                }
            }
            else
            {
                LoginWrap.TriggerLogoutFailCallback(msgError);
            }
        }

        [NoToLua]
        public void SNSCB_bindaccount(string param)
        {
            Debug.Log("SNSCB_bindaccount !");
            if (string.Empty == param)
            {
                return;
            }
            Debug.LogFormat("param : {0}", param);
            LitJson.JsonData data = LitJson.JsonMapper.ToObject(param);
            if (null == data || LitJson.JsonType.Object != data.GetJsonType())
            {
                return;
            }
            bool msgCorrect = (bool)data["msgcode"];
            string status = (string)data["data"]["status"];
            string msg = (string)data["data"]["msg"];
            if (msgCorrect)
            {
                LoginWrap.SetUid(data["data"]["data"]["UserID"].ToString());
                LoginWrap.SetToken(data["data"]["data"]["Token"].ToString());
                LoginWrap.SetLoid(data["data"]["data"]["LOID"].ToString());
                LoginWrap.SetNickName(data["data"]["data"]["Nickname"].ToString());
                if (!data["data"]["data"].ContainsKey("Name") || null == data["data"]["data"]["Name"])
                {
                    data["data"]["data"]["Name"] = data["data"]["data"]["Nickname"];
                }
                LoginWrap.SetUserName(data["data"]["data"]["Name"].ToString());
                LoginWrap.TriggerBindSuccessCallback(LoginWrap.GetUid(), LoginWrap.GetToken(), LoginWrap.GetLoid(), LoginWrap.GetNickName(), LoginWrap.GetUserName());
            }
            else
            {
                if ("3" == status)
                {
                    LoginWrap.ExtendToken();
                }
                LoginWrap.TriggerBindFailCallback(msg);
            }
        }

        [NoToLua]
        public void SNSCB_seclogin(string param)
        {
            Debug.Log("SNSCB_seclogin !");
            if (string.Empty == param)
            {
                return;
            }
            Debug.LogFormat("param : {0}", param);
            LitJson.JsonData data = LitJson.JsonMapper.ToObject(param);
            if (null == data || LitJson.JsonType.Object != data.GetJsonType())
            {
                return;
            }
            bool msgCorrect = (bool)data["msgcode"];
            string msgError = (string)data["msgerror"];
            if (msgCorrect)
            {
                string status = (string)data["data"]["status"];
                string msg = (string)data["data"]["msg"];
                if ("0" == status)
                {
                    LoginWrap.SetUid(data["data"]["data"]["UserID"].ToString());
                    LoginWrap.SetToken(data["data"]["data"]["Token"].ToString());
                    LoginWrap.SetLoid(data["data"]["data"]["LOID"].ToString());
                    LoginWrap.SetNickName(data["data"]["data"]["Nickname"].ToString());
                    if (!data["data"]["data"].ContainsKey("Name") || null == data["data"]["data"]["Name"])
                    {
                        data["data"]["data"]["Name"] = data["data"]["data"]["Nickname"];
                    }
                    LoginWrap.SetUserName(data["data"]["data"]["Name"].ToString());
                    LoginWrap.TriggerLoginSuccessCallback(LoginWrap.GetUid(), LoginWrap.GetToken(), LoginWrap.GetLoid(), LoginWrap.GetNickName(), LoginWrap.GetUserName());
                }
                else
                {
                    if ("3" == status)
                    {
                        LoginWrap.ExtendToken();
                    }
                    LoginWrap.TriggerLoginFailCallback(msg); 
                }
            }
            else
            {
                 LoginWrap.TriggerLoginFailCallback(msgError);
            }
        }

        /// <summary>
        /// Writes the raw parameter to the Unity log without parsing.
        /// </summary>
        public void SNSCB_log(string param)
        {
            Debug.Log(param);
        }

       #region IAP
        [NoToLua]
        public void APPLE_IAP_SaveReceiptInfo(String applicationUsername)
        {
            UnityEngine.Debug.Log("APPLE_IAP_PushReceiptInfo:" + applicationUsername);
            applicationUsername = applicationUsername.Replace("#", "|");
            UnityEngine.Debug.Log("applicationUsername=" + applicationUsername);
        }
       #endregion IAP
    } 
}
