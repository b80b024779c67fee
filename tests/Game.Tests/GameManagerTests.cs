/*
 * Each test builds the example's common GUI and then adds a GameManager through AppFacade, in that
 * order, so the manager works on this GUI's canvas, alert and loading indicator. The tests cover
 * the alert, the tweened loading indicator, and actions passed from other threads to the frame
 * loop. They also cover remote logging, device setup with the native message targets, AudioManager
 * volumes, and the Lua binding. Time passes only through Frames and Engine.Tick at 60 frames a
 * second, so delays are counted in frames.
 */
using System;
using System.Threading;
using DG.Tweening;
using LuaFramework;
using LuaInterface;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class GameManagerTests : ServerWorld
    {
        readonly GameObject _gui;
        readonly GameManager _game;

        public GameManagerTests()
        {
            _gui = Example.Scenes.CommonGUI();
            _game = AppFacade.Instance.AddManager<GameManager>("GameManager");
        }

        /// <summary>
        /// The path is relative to the GUI root. A wrong path makes transform.Find return null, and
        /// the GetComponent call then throws.
        /// </summary>
        T Find<T>(string path) { return _gui.transform.Find(path).GetComponent<T>(); }

        [Fact]
        public void TheAlertShowsAndItsButtonRunsTheCallback()
        {
            Canvas canvas = _gui.GetComponent<Canvas>();
            // The canvas stays disabled until something is shown.
            Assert.False(canvas.enabled);
            int confirmed = 0;
            _game.ShowAlert("Server is busy", true, () => confirmed++);
            Assert.True(canvas.enabled);
            Assert.Equal("Server is busy", Find<Text>("Alert/MessageText").text);
            Assert.True(_gui.transform.Find("Alert").gameObject.activeSelf);

            // With true as the second argument, the button runs the callback once, disables the
            // canvas and empties the message.
            Find<Button>("Alert/ConfirmBtn").onClick.Invoke();
            Assert.Equal(1, confirmed);
            Assert.False(canvas.enabled);
            Assert.Equal(string.Empty, Find<Text>("Alert/MessageText").text);

            _game.ShowAlert("Stay", false, null);
            // With false, the button does nothing to close the alert. CloseAlert then deactivates
            // the whole GUI object, not only its canvas.
            Find<Button>("Alert/ConfirmBtn").onClick.Invoke();
            Assert.True(canvas.enabled);
            _game.CloseAlert();
            Assert.False(_gui.activeSelf);

            Font font = new Font("Title");
            _game.SetAlertTextFont(font);
            Assert.Same(font, Find<Text>("Alert/ConfirmBtn/BtnText").font);

            _game.ExitGame();
            // ExitGame destroys the GUI, which Unity's == reports as null.
            Assert.True(_gui == null);
        }

        [Fact]
        public void TheLoadingIndicatorTurnsAndFadesInThroughTweens()
        {
            Image spinner = Find<Image>("LoadingIndicator");
            _game.ShowLoadingIndicator();
            Assert.True(spinner.enabled);
            Assert.Equal(0f, spinner.color.a);
            Frames(30);                                          // 0.5 s: turning, not yet showing
            // The check uses a precision of one decimal place.
            Assert.Equal(360f - 144f, spinner.transform.localEulerAngles.z, 1);
            Assert.Equal(0f, spinner.color.a);
            Frames(200);                                         // 3.8 s: faded in after the 2 s delay
            // The 200 frames take the total to about 3.83 s, so the fade has up to 1.8 s after the
            // 2 s delay to reach full alpha.
            Assert.Equal(1f, spinner.color.a);

            _game.CloseLoadingIndicator();
            Vector3 stopped = spinner.transform.localEulerAngles;
            Frames(10);
            // Closing stops the turning tween: the angles stay the same over 10 frames.
            Assert.Equal(stopped, spinner.transform.localEulerAngles);
            Assert.False(spinner.enabled);
            Assert.False(_gui.GetComponent<Canvas>().enabled);
        }

        [Fact]
        public void TasksRunOnTheMainThreadAfterTheirDelayOrInTheBackground()
        {
            int mainThread = Thread.CurrentThread.ManagedThreadId;
            int ranOn = 0, background = 0;
            bool delayed = false;
            new Thread(() => _game.RunActionInUnityThread(() => ranOn = Thread.CurrentThread.ManagedThreadId)).Start();
            Assert.True(Engine.RunUntil(() => ranOn != 0, 5f));
            // The action queued from another thread runs on the thread that ticks the frames.
            Assert.Equal(mainThread, ranOn);

            // Actions queued from another thread while frames run are all kept.
            int counted = 0;
            Thread adder = new Thread(() =>
            {
                for (int i = 0; i < 20000; i++)
                {
                    // Each counted++ runs on the frame thread, so the counter itself is never
                    // raced.
                    _game.RunActionInUnityThread(() => counted++);
                    Thread.SpinWait(20);
                }
            });
            adder.Start();
            while (adder.IsAlive) Engine.Tick(1f / 60f);
            Frames(1);
            Assert.Equal(20000, counted);

            _game.RunActionInUnityThreadWithDelay(1f, () => delayed = true);
            // With a delay of 1 s, 30 frames (0.5 s) is too soon; 61 frames in all (about 1.02 s)
            // is enough.
            Frames(30);
            Assert.False(delayed);
            Frames(31);
            Assert.True(delayed);

            _game.RunActionInBackgroundThreadWithDelay(0.1f, () => background = Thread.CurrentThread.ManagedThreadId);
            Assert.True(Engine.RunUntil(() => background != 0, 5f));
            // The background action must run off the frame thread.
            Assert.NotEqual(mainThread, background);
        }

        [Fact]
        public void RemoteLogPostsTheEncryptedTextOnlyWithAUrl()
        {
            _game.RemoteLog("not sent");
            // With no RemoteLogUrl, nothing is posted and logging reports itself disabled. The
            // earlier text is not kept for later either, since the server receives only the second
            // line.
            Assert.False(_game.isRemoteLogEnabled);
            AppConst.RemoteLogUrl = Server.Url + "log";
            // The server's log list holds the plain text, so it decodes whatever the client posts.
            _game.RemoteLog("boot failed: 3");
            Assert.True(Engine.RunUntil(() => Server.Logs.Count > 0, 10f));
            Assert.Equal(new[] { "boot failed: 3" }, Server.Logs.ToArray());
        }

        [Fact]
        public void DeviceSetupAndTheNativeMessageTargets()
        {
            Screen.SetResolution(2000, 1000, true);
            // The manager is removed and the GUI rebuilt so that the device setup runs again after
            // the resolution change.
            AppFacade.Instance.RemoveManager("GameManager");
            UnityEngine.Object.Destroy(_gui);
            Example.Scenes.CommonGUI();
            GameManager game = AppFacade.Instance.AddManager<GameManager>("GameManager");
            // Both sides shrink by the same factor of about 0.833: 2000 becomes 1667 and 1000
            // becomes 833.
            Assert.Equal(1667, Screen.currentResolution.width);
            Assert.Equal(833, Screen.currentResolution.height);
            Assert.Equal(60, Application.targetFrameRate);
            Assert.False(Input.multiTouchEnabled);
            Assert.True(game.GetTotalMemoryUsed() > 0);

            game.SwitchUUID("u-1");
            Assert.Equal("u-1", PlayerPrefs.GetString("uuid"));
            string receipt = null;
            game.purchaseReceipt += r => receipt = r;
            // cancelPurchase raises purchaseReceipt with the order id it was given.
            game.cancelPurchase("order-9");
            Assert.Equal("order-9", receipt);
        }

        [Fact]
        public void AudioVolumesAreRestoredAndSavedAndSourcesPlay()
        {
            PlayerPrefs.SetFloat("audio_bgm_volume", 0.25f);
            AudioManager audio = AppFacade.Instance.AddManager<AudioManager>("AudioManager");
            // The saved BGM volume is read back only after a frame has run. The SFX volume falls
            // back to 1.
            Frames(1);
            Assert.Equal(0.25f, audio.globalBGMVolume);
            Assert.Equal(1f, audio.globalSFXVolume);
            // The BGM source ignores the listener volume, so the SFX volume, which sets
            // AudioListener.volume, leaves the music unchanged.
            Assert.True(audio.bgmAudioSource.ignoreListenerVolume);
            audio.globalSFXVolume = 0.5f;
            Assert.Equal(0.5f, AudioListener.volume);
            Assert.Equal(0.5f, PlayerPrefs.GetFloat("audio_sfx_volume"));

            AudioClip song = new AudioClip { name = "song" };
            audio.playBGM(song, true);
            Assert.True(audio.bgmAudioSource.isPlaying);
            Assert.True(audio.bgmAudioSource.loop);
            audio.pauseBGM();
            Assert.False(audio.bgmAudioSource.isPlaying);
            audio.unpauseBGM();
            Assert.True(audio.bgmAudioSource.isPlaying);
            audio.stopBGM();
            Assert.False(audio.bgmAudioSource.isPlaying);

            audio.playSFX(song);
            Assert.True(audio.sfxAudioSource.isPlaying);
            audio.stopSFX();
            Assert.False(audio.sfxAudioSource.isPlaying);
            audio.playSFX(song, new Vector3(1, 2, 3));
            // The positional form plays through a temporary "One shot audio" object.
            Assert.NotNull(GameObject.Find("One shot audio"));
        }

        [Fact]
        public void TheGameManagerBindingTakesLuaCallbacks()
        {
            using (LuaState lua = new LuaState())
            {
                // Bind must run before the script calls game methods from Lua.
                LuaBinder.Bind(lua);
                lua.DoString(@"got = {}
                function run(game)
                    game:ShowAlert('from lua', true, function() got.confirmed = true end)
                    game:RunActionInUnityThread(function() got.ran = true end)
                    game.purchaseReceipt = game.purchaseReceipt + function(r) got.receipt = r end
                end
                function result() return got.confirmed, got.ran, got.receipt end");
                lua.GetFunction("run").Call(_game);
                Find<Button>("Alert/ConfirmBtn").onClick.Invoke();
                // The Lua action queued with RunActionInUnityThread runs only on the next frame,
                // hence Frames(1).
                Frames(1);
                _game.cancelPurchase("r-1");
                // The result holds the three values set by the Lua callbacks. The + in the script
                // added a handler to the C# event.
                Assert.Equal(new object[] { true, true, "r-1" }, lua.GetFunction("result").Call());
            }
        }
    }
}
