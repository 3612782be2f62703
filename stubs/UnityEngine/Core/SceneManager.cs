// Stand-in for UnityEngine.SceneManagement (Unity engine, not available here): scenes built from StandIn's scene table.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        internal string sceneName;
        internal int index;
        public string name => sceneName;
        public int buildIndex => index;
    }

    public static class SceneManager
    {
        internal static readonly Dictionary<string, Type[]> table = new Dictionary<string, Type[]>();
        private static readonly List<string> order = new List<string>();
        private static readonly Queue<string> pending = new Queue<string>();
        private static bool building;
        private static Scene active = new Scene { sceneName = "", index = -1 };

        public static Scene GetActiveScene() => active;
        public static void LoadScene(string sceneName) => LoadScene(sceneName, LoadSceneMode.Single);
        /// <summary>
        /// The mode is ignored, so Additive also destroys every object, unlike Unity, which keeps
        /// loaded scenes; called outside a frame the scene is built at once, where Unity loads it
        /// in the next frame.
        /// </summary>
        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            if (!table.ContainsKey(sceneName))
                Debug.LogError($"Scene '{sceneName}' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
            else
            {
                pending.Enqueue(sceneName);
                if (!StandIn.inFrame && !building) ProcessPending();
            }
        }

        internal static void Register(string sceneName, Type[] roots)
        {
            if (!order.Contains(sceneName)) order.Add(sceneName);
            table[sceneName] = roots;
        }

        internal static void ProcessPending()
        {
            building = true;
            try { while (pending.Count > 0) Build(pending.Dequeue()); }
            finally { building = false; }
        }

        private static void Build(string sceneName)
        {
            Engine.DestroyAll(true);
            active = new Scene { sceneName = sceneName, index = order.IndexOf(sceneName) };
            var go = new GameObject(sceneName, true, false) { activeSelfFlag = false, isPlaceholder = true };
            var types = table[sceneName];
            var root = go.AddComponent(types[0]);
            Placeholders.Fill(root, go.transform);
            foreach (var extra in types.Skip(1)) Placeholders.Add(extra, go.transform);
            go.SetActive(true);
        }

        internal static void Reset()
        {
            pending.Clear();
            active = new Scene { sceneName = "", index = -1 };
        }
    }
}
