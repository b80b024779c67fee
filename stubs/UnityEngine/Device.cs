// Stand-in for UnityEngine's device classes (Screen, Input, audio): plain, they keep state.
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
            currentResolution = new Resolution { width = width, height = height, refreshRate = currentResolution.refreshRate };
        }
    }

    public static class Input
    {
        public static bool multiTouchEnabled = true;
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        public bool ignoreListenerVolume;
        public AudioClip clip;
        public bool loop;
        public bool isPlaying { get; private set; }
        public AudioClip lastOneShot { get; private set; }

        public void Play() { isPlaying = clip != null; }
        public void Stop() { isPlaying = false; }
        public void Pause() { isPlaying = false; }
        public void UnPause() { isPlaying = clip != null; }
        public void PlayOneShot(AudioClip clip) { lastOneShot = clip; isPlaying = clip != null; }

        // A temporary object at the position plays the clip.
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            GameObject go = new GameObject("One shot audio");
            go.transform.position = position;
            AudioSource source = go.AddComponent<AudioSource>();
            source.clip = clip;
            source.Play();
        }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }
}
