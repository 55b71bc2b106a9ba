// The engine stand-in's scenes and UI (see Engine.cs).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    // A load takes place at the end of the frame: the scene's objects go, and the host builds the next.
    public static class SceneManager
    {
        internal static Dictionary<int, (string name, Action build)> scenes = new();
        internal static int? pending;
        internal static int active;

        // host: the scene at that build index, and how to build its objects.
        public static void Add(int buildIndex, string name, Action build) => scenes[buildIndex] = (name, build);

        public static void LoadScene(int buildIndex) => pending = buildIndex;
        public static void LoadScene(string name) => pending = scenes.First(s => s.Value.name == name).Key;
        public static Scene GetActiveScene() => new Scene { name = scenes[active].name, buildIndex = active };
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Button : Behaviour
    {
        public Action onClick;

        // host: a tap on the button; it answers only while enabled and active.
        public void Press()
        {
            if (enabled && gameObject.activeInHierarchy) onClick?.Invoke();
        }
    }
}
