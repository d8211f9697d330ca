// Stand-in for UnityEngine.SceneManagement (SceneManager, Scene, LoadSceneMode) and Resources, over the scenes and prefabs the host registered with Engine.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>A loaded scene (the Scene struct is a handle to it).</summary>
    internal sealed class SceneData
    {
        static int s_Next;
        internal readonly int handle = ++s_Next;
        internal readonly string name;
        internal readonly int buildIndex;
        internal bool isLoaded;
        internal SceneData(string name, int buildIndex) { this.name = name; this.buildIndex = buildIndex; }
    }

    /// <summary>Prefabs registered with Engine.RegisterPrefab; other asset types load as blank placeholders.</summary>
    public static class Resources
    {
        public static Object Load(string path) => Engine.GetPrefab(path);
        public static Object Load(string path, Type systemTypeInstance)
        {
            var t = Engine.GetPrefab(path);
            if (t != null)
            {
                if (systemTypeInstance.IsInstanceOfType(t)) return t;
                if (typeof(Component).IsAssignableFrom(systemTypeInstance)) return t.GetComponent(systemTypeInstance);
            }
            return Engine.Placeholder<Object>(path, systemTypeInstance);
        }
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
        public static Object[] LoadAll(string path) => LoadAll(path, typeof(Object));
        public static Object[] LoadAll(string path, Type type)
        {
            var p = (path ?? "").Replace('\\', '/').Trim('/');
            return Engine.PrefabPaths.Where(k => p == "" || k == p || k.StartsWith(p + "/")).OrderBy(k => k, StringComparer.Ordinal)
                .Select(k => Load(k, type)).Where(o => o != null && type.IsInstanceOfType(o)).ToArray();
        }
        public static T[] LoadAll<T>(string path) where T : Object => LoadAll(path, typeof(T)).Cast<T>().ToArray();
        /// <summary>
        /// Finishes at once, so the returned operation is already done when the caller gets it;
        /// Unity unloads over later frames and completes the operation then.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() { var op = new AsyncOperation(); op.Complete(); return op; }
        /// <summary>
        /// Does nothing here; Unity unloads the given asset from memory.
        /// </summary>
        public static void UnloadAsset(Object assetToUnload) { }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene : IEquatable<Scene>
    {
        readonly SceneData m_Data;
        internal Scene(SceneData d) { m_Data = d; }
        public int handle => m_Data?.handle ?? 0;
        public string name => m_Data?.name;
        /// <summary>
        /// Always built as Assets/Scenes/ plus the name plus .unity, so a scene kept in any other
        /// folder reports a wrong path; Unity gives the scene's real asset path.
        /// </summary>
        public string path => m_Data == null ? null : "Assets/Scenes/" + m_Data.name + ".unity";
        public int buildIndex => m_Data?.buildIndex ?? -1;
        public bool isLoaded => m_Data != null && m_Data.isLoaded;
        public bool IsValid() => m_Data != null;
        public int rootCount => GetRootGameObjects().Length;
        public GameObject[] GetRootGameObjects()
        {
            var d = m_Data;
            // An invalid scene gives an empty array, and a scene that is not loaded still lists
            // its objects; Unity throws an ArgumentException for a scene that is not loaded.
            return d == null ? new GameObject[0] : Engine.s_Objects.Where(g => g.m_Scene == d && g.transform.m_Parent == null && !g.m_Destroyed).ToArray();
        }
        public void GetRootGameObjects(List<GameObject> roots) { roots.Clear(); roots.AddRange(GetRootGameObjects()); }
        public static bool operator ==(Scene a, Scene b) => a.handle == b.handle;
        public static bool operator !=(Scene a, Scene b) => a.handle != b.handle;
        public bool Equals(Scene o) => handle == o.handle;
        public override bool Equals(object o) => o is Scene s && Equals(s);
        public override int GetHashCode() => handle;
    }

    /// <summary>Loads happen at the end of the frame: roots not marked DontDestroyOnLoad are destroyed, the registered builder
    /// of the scene runs (none: the scene stays empty), its objects get Awake/OnEnable, then sceneLoaded is raised.</summary>
    public static class SceneManager
    {
        public static event Action<Scene, LoadSceneMode> sceneLoaded;
        public static event Action<Scene> sceneUnloaded;
        public static event Action<Scene, Scene> activeSceneChanged;

        public static int sceneCount => Engine.s_Scenes.Count;
        public static int sceneCountInBuildSettings => Engine.SceneNames.Count();
        public static Scene GetActiveScene() => new Scene(Engine.ActiveScene);
        public static Scene GetSceneAt(int index) => new Scene(Engine.s_Scenes[index]);
        public static Scene GetSceneByName(string name) => new Scene(Engine.s_Scenes.FirstOrDefault(s => s.name == name));
        public static Scene GetSceneByBuildIndex(int index) => new Scene(Engine.s_Scenes.FirstOrDefault(s => s.buildIndex == index));
        public static bool SetActiveScene(Scene scene)
        {
            var d = Engine.s_Scenes.FirstOrDefault(s => s.handle == scene.handle);
            if (d == null || !d.isLoaded) return false;
            var old = GetActiveScene(); Engine.ActiveScene = d; activeSceneChanged?.Invoke(old, scene); return true;
        }

        public static void LoadScene(string sceneName) => LoadScene(sceneName, LoadSceneMode.Single);
        public static void LoadScene(string sceneName, LoadSceneMode mode) => Engine.RequestLoad(sceneName, -1, mode, null);
        public static void LoadScene(int sceneBuildIndex) => LoadScene(sceneBuildIndex, LoadSceneMode.Single);
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode) => Engine.RequestLoad(Engine.SceneName(sceneBuildIndex), sceneBuildIndex, mode, null);
        public static AsyncOperation LoadSceneAsync(string sceneName) => LoadSceneAsync(sceneName, LoadSceneMode.Single);
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode) { var op = new AsyncOperation(); Engine.RequestLoad(sceneName, -1, mode, op); return op; }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) => LoadSceneAsync(sceneBuildIndex, LoadSceneMode.Single);
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode) { var op = new AsyncOperation(); Engine.RequestLoad(Engine.SceneName(sceneBuildIndex), sceneBuildIndex, mode, op); return op; }

        internal static void RaiseLoaded(Scene s, LoadSceneMode mode)
        {
            var h = sceneLoaded; if (h == null) return;
            foreach (Action<Scene, LoadSceneMode> d in h.GetInvocationList())
                try { d(s, mode); } catch (Exception e) { Engine.Report(e); }
        }
        internal static void RaiseUnloaded(SceneData s)
        {
            var h = sceneUnloaded; if (h == null) return;
            foreach (Action<Scene> d in h.GetInvocationList())
                try { d(new Scene(s)); } catch (Exception e) { Engine.Report(e); }
        }
        internal static void ResetEvents() { sceneLoaded = null; sceneUnloaded = null; activeSceneChanged = null; }
    }
}
