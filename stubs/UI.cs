// Stands in for the Unity engine: UI widgets, scene loading and the events namespace.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Button : Behaviour { }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static Scene active;

        /// <summary>The current scene's objects are gone, and sceneName is the active scene, whose
        /// objects the host then builds.</summary>
        public static void LoadScene(string sceneName)
        {
            foreach (var go in objects.ToArray())
                Object.Destroy(go);
            objects.Clear();
            active.name = sceneName;
        }

        public static Scene GetActiveScene() => active;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
}
