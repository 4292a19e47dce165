// Engine stand-in: scenes and prefabs. The start program registers what each scene and each
// Resources path builds; loading runs that build as the engine would load the asset.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        private static string active;
        private static string pending;
        internal static bool inFrame;

        public static void Register(string name, Action build)
        {
            scenes[name] = build;
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = active };
        }

        /// <summary>
        /// Asked for during a frame, the load happens at the frame's end; otherwise at once.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            pending = sceneName;
            if (!inFrame)
                LoadPending();
        }

        internal static void LoadPending()
        {
            if (pending == null)
                return;
            string name = pending;
            pending = null;
            Engine.Unload();
            active = name;
            Engine.Build(scenes[name]);
        }

        internal static void Clear()
        {
            pending = null;
            active = null;
        }
    }
}

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly Dictionary<string, Func<GameObject>> builds = new Dictionary<string, Func<GameObject>>();
        private static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

        public static void Register(string path, Func<GameObject> build)
        {
            builds[path] = build;
            prefabs.Remove(path);
        }

        /// <summary>
        /// The prefab registered under the path, or null when none is.
        /// </summary>
        public static Object Load(string path)
        {
            if (!builds.ContainsKey(path))
                return null;
            if (!prefabs.ContainsKey(path))
                prefabs[path] = new GameObject(builds[path], path);
            return prefabs[path];
        }

        internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
        {
            if (!(original is GameObject prefab) || prefab.prefabBuild == null)
                throw new NotSupportedException("Only prefabs from Resources.Load can be instantiated: " + original);
            GameObject copy = null;
            Engine.Build(() =>
            {
                copy = prefab.prefabBuild();
                if (position.HasValue)
                    copy.transform.position = position.Value;
                if (rotation.HasValue)
                    copy.transform.rotation = rotation.Value;
            });
            return copy;
        }
    }
}
