// Stand-in for UnityEngine.SceneManagement (Unity is not available here): scenes are builders
// that the host registers by name with Engine.RegisterScene.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }

    public static class SceneManager
    {
        // The scene loads at the start of the next frame, as the engine does.
        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            Engine.Post(() => Engine.LoadScene(sceneName, mode));
        }

        // Holds at 0.9 progress while allowSceneActivation is false, then loads on a later frame.
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            if (!Engine.HasScene(sceneName))
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
                return null;
            }
            AsyncOperation op = new AsyncOperation();
            Engine.pendingScenes.Add(new KeyValuePair<AsyncOperation, Action>(op, () => Engine.LoadScene(sceneName, mode)));
            return op;
        }
    }
}
