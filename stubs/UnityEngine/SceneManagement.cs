// Stand-in for the Unity engine: scene loading. The host lays each scene out when sceneLoaded is
// raised, as Unity would load it from its scene file.
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public enum LoadSceneMode { Single }

    public static class SceneManager
    {
        private static Scene active;
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() => active;

        /// <summary>Destroys the root objects that DontDestroyOnLoad does not keep, then raises sceneLoaded.</summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            foreach (GameObject g in Engine.objects.ToArray())
                if (g.transform.parent == null && !g.keep) Object.DestroyImmediate(g);
            active = new Scene { buildIndex = sceneBuildIndex };
            sceneLoaded?.Invoke(active, LoadSceneMode.Single);
        }

        internal static void Reset()
        {
            active = new Scene();
            sceneLoaded = null;
        }
    }
}
