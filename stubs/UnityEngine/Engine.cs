// Stand-in for the Unity player loop: the host (example, tests) drives frames through this class.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> _behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> _coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, float>> _pendingDestroy = new List<KeyValuePair<Object, float>>();
        static readonly ConcurrentQueue<Action> _mainThreadQueue = new ConcurrentQueue<Action>();
        static readonly Dictionary<(Type, string), MethodInfo> _messages = new Dictionary<(Type, string), MethodInfo>();
        static readonly Dictionary<string, Action> _scenes = new Dictionary<string, Action>();
        internal static readonly List<KeyValuePair<AsyncOperation, Action>> pendingScenes = new List<KeyValuePair<AsyncOperation, Action>>();
        static bool _inFrame;
        static string _dataFolder;

        // Stand-ins that keep static state register here to be cleared by Reset.
        internal static event Action OnReset;

        public static string DataFolder
        {
            get
            {
                if (_dataFolder == null) _dataFolder = Path.Combine(Path.GetTempPath(), "game-data-" + Environment.ProcessId);
                Directory.CreateDirectory(_dataFolder);
                return _dataFolder;
            }
            set { _dataFolder = value; }
        }

        // Queues work finished on another thread; it runs on the thread that calls Tick.
        public static void Post(Action action) { _mainThreadQueue.Enqueue(action); }

        // Runs one frame: queued work, Start, Update, coroutines, LateUpdate, end of frame, destruction.
        public static void Tick(float seconds)
        {
            _inFrame = true;
            try
            {
                Time.unscaledDeltaTime = seconds;
                // Any step is used whole here, while Unity caps deltaTime at
                // Time.maximumDeltaTime.
                Time.deltaTime = seconds * Time.timeScale;
                Time.unscaledTime += seconds;
                Time.time += Time.deltaTime;
                Time.frameCount++;

                while (_mainThreadQueue.TryDequeue(out Action action)) Guard(action);
                foreach (KeyValuePair<AsyncOperation, Action> p in pendingScenes.ToArray())
                {
                    if (!p.Key.allowSceneActivation) { p.Key.progress = 0.9f; continue; }
                    pendingScenes.Remove(p);
                    Guard(p.Value);
                    p.Key.progress = 1f;
                    p.Key.isDone = true;
                }

                foreach (MonoBehaviour mb in _behaviours.ToArray())
                    if (Runs(mb) && !mb.started) { mb.started = true; RunStart(mb); }
                // Only Update and LateUpdate are sent, while Unity also calls FixedUpdate at its
                // fixed time step.
                foreach (MonoBehaviour mb in _behaviours.ToArray())
                    if (Runs(mb)) Send(mb, "Update");
                StepCoroutines(false);
                foreach (MonoBehaviour mb in _behaviours.ToArray())
                    if (Runs(mb)) Send(mb, "LateUpdate");
                StepCoroutines(true);
            }
            finally
            {
                _inFrame = false;
                Input.keysUp.Clear();
                InputState.touches.Clear();
                InputState.mouseHeldLastFrame = InputState.mouseHeld;
            }
            FlushDestroy();
        }

        // Runs frames of 1/60 s of game time until done() is true or timeoutSeconds of real time have passed.
        public static bool RunUntil(Func<bool> done, float timeoutSeconds)
        {
            DateTime end = DateTime.UtcNow.AddSeconds(timeoutSeconds);
            while (!done())
            {
                if (DateTime.UtcNow > end) return false;
                Tick(1f / 60f);
                Thread.Sleep(1);
            }
            return true;
        }

        // The host's builder of a scene: it creates the objects the scene holds.
        public static void RegisterScene(string name, Action builder) { _scenes[name] = builder; }

        internal static bool HasScene(string name) { return _scenes.ContainsKey(name); }

        // A single load destroys every root object not kept by DontDestroyOnLoad, then builds the scene.
        internal static void LoadScene(string name, LoadSceneMode mode)
        {
            if (!_scenes.TryGetValue(name, out Action builder))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            // The scene is unloaded and built during this call, while Unity completes a LoadScene
            // that is not async in the next frame.
            if (mode == LoadSceneMode.Single)
                foreach (GameObject go in objects.ToArray())
                    if (go && go.transform.parent == null && !go.keptOnLoad) DestroyNow(go);
            builder();
        }

        // The host releasing a key: Input.GetKeyUp sees it during the next frame.
        public static void ReleaseKey(KeyCode key) { Post(() => Input.keysUp.Add(key)); }

        // The host moving the mouse and holding or releasing its button.
        public static void SetMouse(Vector3 position, bool held)
        {
            InputState.mousePosition = position;
            InputState.mouseHeld = held;
        }

        // A finger touching the screen: Input sees the touch began during the next frame.
        public static void Touch(Vector2 position)
        {
            // The touch lasts one frame with phase Began and is then cleared, while Unity keeps a
            // held touch across frames through Moved or Stationary until Ended.
            Post(() => InputState.touches.Add(new Touch { position = position, phase = TouchPhase.Began }));
        }

        // The host pausing or resuming the application.
        public static void Pause(bool paused)
        {
            foreach (MonoBehaviour mb in _behaviours.ToArray())
                if (!mb.destroyed && mb.gameObject.activeInHierarchy) Send(mb, "OnApplicationPause", new object[] { paused });
        }

        // Starts a clean world: every object destroyed, time, PlayerPrefs and the data folder cleared.
        public static void Reset(string dataFolder = null)
        {
            foreach (GameObject go in objects.ToArray())
            {
                foreach (Component c in go.components) c.OnDestroyed();
                go.OnDestroyed();
            }
            objects.Clear();
            _behaviours.Clear();
            _coroutines.Clear();
            _pendingDestroy.Clear();
            _scenes.Clear();
            pendingScenes.Clear();
            while (_mainThreadQueue.TryDequeue(out _)) { }
            Time.Reset();
            PlayerPrefs.Reset();
            Application.openedURLs.Clear();
            Application.targetFrameRate = -1;
            Screen.currentResolution = new Resolution { width = 1334, height = 750, refreshRate = 60 };
            Input.multiTouchEnabled = true;
            InputState.mouseHeld = InputState.mouseHeldLastFrame = false;
            AudioListener.volume = 1f;
            Cursor.visible = true;
            Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
            if (_dataFolder != null && Directory.Exists(_dataFolder)) Directory.Delete(_dataFolder, true);
            _dataFolder = dataFolder;
            OnReset?.Invoke();
        }

        static bool Runs(MonoBehaviour mb) { return mb.awoken && !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy; }

        static void Guard(Action action)
        {
            try { action(); }
            catch (Exception e) { Debug.LogException(e); }
        }

        static void RunStart(MonoBehaviour mb)
        {
            object result = Send(mb, "Start");
            if (result is IEnumerator routine) StartCoroutine(mb, routine);
        }

        // Calls a message by name through reflection, as the engine does; private methods included.
        internal static object Send(MonoBehaviour mb, string name, object[] args = null, bool optionalArgs = false)
        {
            MethodInfo m = FindMessage(mb.GetType(), name);
            if (m == null) return null;
            int count = m.GetParameters().Length;
            if (count != (args == null ? 0 : args.Length) && !(optionalArgs && count == 0)) return null;
            try { return m.Invoke(mb, count == 0 ? null : args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
        }

        static MethodInfo FindMessage(Type type, string name)
        {
            lock (_messages)
            {
                if (_messages.TryGetValue((type, name), out MethodInfo found)) return found;
                for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (m.Name == name && !m.IsGenericMethod) { found = m; break; }
                _messages[(type, name)] = found;
                return found;
            }
        }

        internal static void ComponentAdded(Component c)
        {
            if (!(c is MonoBehaviour mb)) return;
            _behaviours.Add(mb);
            if (mb.gameObject.activeInHierarchy) Awaken(mb);
        }

        static void Awaken(MonoBehaviour mb)
        {
            if (!mb.awoken)
            {
                mb.awoken = true;
                Send(mb, "Awake");
            }
            if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) Send(mb, "OnEnable");
        }

        internal static void ActivationChanged(GameObject go, bool active)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (!(c is MonoBehaviour mb) || mb.destroyed) continue;
                if (active) Awaken(mb);
                else if (mb.awoken && mb.enabled) { StopCoroutines(mb); Send(mb, "OnDisable"); }
            }
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.activeSelf) ActivationChanged(child.gameObject, active);
        }

        internal static void Destroy(Object obj, float delay)
        {
            if (!obj) return;
            // Outside Tick, a call with no delay destroys the object at once. Unity always waits
            // until after the current update loop, as this does only inside a frame.
            if (_inFrame || delay > 0f) _pendingDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
            else DestroyNow(obj);
        }

        static void FlushDestroy()
        {
            foreach (KeyValuePair<Object, float> p in _pendingDestroy.ToArray())
            {
                if (p.Value > Time.time) continue;
                _pendingDestroy.Remove(p);
                DestroyNow(p.Key);
            }
        }

        static void DestroyNow(Object obj)
        {
            if (!obj) return;
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
                foreach (Component c in go.components.ToArray()) DestroyComponent(c);
                go.transform.SetParent(null, false);
                objects.Remove(go);
                go.OnDestroyed();
            }
            else if (obj is Component c)
            {
                if (c is Transform) DestroyNow(c.gameObject);
                else { DestroyComponent(c); c.gameObject.components.Remove(c); }
            }
            else obj.OnDestroyed();
        }

        static void DestroyComponent(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                StopCoroutines(mb);
                if (mb.awoken && mb.enabled && mb.gameObject.activeInHierarchy) Send(mb, "OnDisable");
                if (mb.awoken) Send(mb, "OnDestroy");
                _behaviours.Remove(mb);
            }
            c.OnDestroyed();
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = owner };
            c.stack.Push(routine);
            _coroutines.Add(c);
            Advance(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine c in _coroutines) if (c.owner == (object)owner) c.done = true;
        }

        static void StepCoroutines(bool endOfFrame)
        {
            foreach (Coroutine c in _coroutines.ToArray())
                if (!c.done && Ready(c, endOfFrame)) Advance(c);
            _coroutines.RemoveAll(c => c.done);
        }

        static bool Ready(Coroutine c, bool endOfFrame)
        {
            if (c.owner == null || c.owner.destroyed) { c.done = true; return false; }
            object w = c.waitingFor;
            if (w is WaitForEndOfFrame) return endOfFrame;
            if (endOfFrame) return false;
            if (w is WaitForSeconds) return Time.time >= c.resumeTime;
            if (w is AsyncOperation op) return op.isDone;
            if (w is Coroutine other) return other.done;
            return Time.frameCount > c.yieldFrame;
        }

        // Runs the routine up to its next yield; a nested IEnumerator runs in place.
        static void Advance(Coroutine c)
        {
            while (c.stack.Count > 0)
            {
                IEnumerator top = c.stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); c.done = true; return; }
                if (c.done) return;
                if (!moved) { c.stack.Pop(); continue; }
                object current = top.Current;
                if (current is IEnumerator nested) { c.stack.Push(nested); continue; }
                c.waitingFor = current;
                c.yieldFrame = Time.frameCount;
                if (current is WaitForSeconds wait) c.resumeTime = Time.time + wait.seconds;
                return;
            }
            c.done = true;
        }
    }
}
