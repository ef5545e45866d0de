// The host's scenes: for each scene that the game loads by name, the objects whose scripts run
// there, with the inspector fields those scripts read. No art.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        public const string First = "Start";
        /// <summary>The height the game lays its interface out for (ResizeManager's), which NGUI's root fits to the screen.</summary>
        public const float UIHeight = 1080;
        static readonly List<GameObject> roots = new List<GameObject>();

        public static void Build(string name)
        {
            // Each scene is built by the method Build<name>, in a file of its own.
            MethodInfo build = typeof(Scenes).GetMethod("Build" + name, BindingFlags.NonPublic | BindingFlags.Static);
            if (build == null) { Debug.LogWarning("The host has no scene " + name); return; }
            roots.Clear();
            build.Invoke(null, null);
            // Parts that other screens add to the scene: every method Extend<name>_<part>.
            foreach (MethodInfo part in typeof(Scenes).GetMethods(BindingFlags.NonPublic | BindingFlags.Static)
                .Where(m => m.Name.StartsWith("Extend" + name + "_")).OrderBy(m => m.Name))
                part.Invoke(null, null);
            // As a loaded scene does: every field is set before the first Awake runs.
            GameObject[] built = roots.ToArray();
            roots.Clear();
            foreach (GameObject root in built) root.SetActive(true);
        }

        /// <summary>A scene root, inactive until the whole scene is built.</summary>
        static GameObject Root(string name)
        {
            GameObject g = new GameObject(name);
            g.SetActive(false);
            roots.Add(g);
            return g;
        }

        static GameObject Child(GameObject parent, string name)
        {
            GameObject g = new GameObject(name);
            g.transform.SetParent(parent.transform, false);
            return g;
        }

        /// <summary>A child that shows the widget T.</summary>
        static T Widget<T>(GameObject parent, string name) where T : UIWidget { return Child(parent, name).Add<T>(); }

        static T Add<T>(this GameObject g, Action<T> set = null) where T : Component
        {
            T c = g.AddComponent<T>();
            if (set != null) set(c);
            return c;
        }

        /// <summary>The assets at the paths, in order.</summary>
        static T[] Load<T>(params string[] paths) where T : UnityEngine.Object
        {
            return Array.ConvertAll(paths, p => Resources.Load<T>(p));
        }

        static string Http(string path) { return "http://" + Game.ServerUrl + path; }
    }
}
