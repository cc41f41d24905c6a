// Stand-in for the UI and scene modules of the Unity engine.
using System;

namespace UnityEngine.UI
{
    public class Text : Component { public string text; }
    public class Image : Component { public Sprite sprite; }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Scenes are not written: the player builds the one that is named here.
        public static Action<string> sceneLoaded;
        public static void LoadScene(string sceneName)
        {
            GameObject.scene.Clear();
            sceneLoaded?.Invoke(sceneName);
        }
    }
}
