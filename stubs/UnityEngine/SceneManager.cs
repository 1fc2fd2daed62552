// Stand-in for UnityEngine.SceneManagement: loading a scene clears it at the end of the frame.
using System;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// How a scene was loaded.
    /// </summary>
    public enum LoadSceneMode
    {
        Single
    }

    /// <summary>
    /// A loaded scene, known by its name.
    /// </summary>
    public struct Scene
    {
        public string name { get; internal set; }

        /// <summary>
        /// The objects of the scene without a parent, less those DontDestroyOnLoad keeps.
        /// </summary>
        public GameObject[] GetRootGameObjects() => Engine.roots.Where(o => !Engine.kept.Contains(o)).ToArray();
    }

    /// <summary>
    /// Loads scenes by name; the host builds their objects.
    /// </summary>
    public static class SceneManager
    {
        static string pending;
        static Scene active;

        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static void LoadScene(string sceneName)
        {
            pending = sceneName;
        }

        public static Scene GetActiveScene() => active;

        /// <summary>
        /// At the end of the frame, removes every object DontDestroyOnLoad does not keep.
        /// </summary>
        internal static void Apply()
        {
            if (pending == null)
                return;
            Engine.ClearScene();
            active = new Scene { name = pending };
            pending = null;
            sceneLoaded?.Invoke(active, LoadSceneMode.Single);
        }
    }
}
