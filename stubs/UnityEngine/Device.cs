// Stand-in for UnityEngine's device classes (Screen, Input, audio): plain, they keep state.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Resolution
    {
        public int width, height, refreshRate;
    }

    public static class Screen
    {
        public static Resolution currentResolution = new Resolution { width = 1334, height = 750, refreshRate = 60 };
        public static int width { get { return currentResolution.width; } }
        public static int height { get { return currentResolution.height; } }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            // The fullscreen argument is ignored here, while Unity also switches the fullscreen
            // mode.
            currentResolution = new Resolution { width = width, height = height, refreshRate = currentResolution.refreshRate };
        }
    }

    public enum KeyCode { None = 0, Escape = 27 }

    public static class Input
    {
        public static bool multiTouchEnabled = true;
        internal static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();

        // True in the frame after the host released the key (Engine.ReleaseKey).
        public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }

        public static Vector3 mousePosition { get { return InputState.mousePosition; } }
        /// <summary>
        /// Only button 0 can be held here, while Unity also reports the other mouse buttons.
        /// </summary>
        public static bool GetMouseButton(int button) { return button == 0 && InputState.mouseHeld; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && InputState.mouseHeld && !InputState.mouseHeldLastFrame; }
        public static int touchCount { get { return InputState.touches.Count; } }
        public static Touch GetTouch(int index) { return InputState.touches[index]; }
    }

    public enum TextureFormat { DXT1 = 10, PVRTC_RGB2 = 30, ETC_RGB4 = 34, ATC_RGB4 = 35, ETC2_RGB = 45, ASTC_RGB_4x4 = 48 }

    // A desktop device: of the compressed texture formats it has DXT only.
    public static class SystemInfo
    {
        public static bool SupportsTextureFormat(TextureFormat format) { return format == TextureFormat.DXT1; }
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        public bool ignoreListenerVolume;
        public AudioClip clip;
        public bool loop;
        public bool isPlaying { get; private set; }

        /// <summary>
        /// isPlaying stays true until Stop or Pause, while in Unity it turns false when a clip that
        /// does not loop ends.
        /// </summary>
        public void Play() { isPlaying = clip != null; }
        public void Stop() { isPlaying = false; }
        public void Pause() { isPlaying = false; }
        public void UnPause() { isPlaying = clip != null; }
        public void PlayOneShot(AudioClip clip) { isPlaying = clip != null; }

        // A temporary object at the position plays the clip.
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            GameObject go = new GameObject("One shot audio");
            go.transform.position = position;
            AudioSource source = go.AddComponent<AudioSource>();
            source.clip = clip;
            // The temporary object is never destroyed here, while Unity removes it once the clip
            // has played.
            source.Play();
        }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }
}

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    // The pointer the host moves (Engine.SetMouse, Engine.Touch); read by the game through Input.
    public static class InputState
    {
        internal static Vector3 mousePosition;
        internal static bool mouseHeld, mouseHeldLastFrame;
        internal static readonly System.Collections.Generic.List<Touch> touches = new System.Collections.Generic.List<Touch>();
    }
}
