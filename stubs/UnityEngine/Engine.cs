// Stand-in for Unity's player loop: the host entry point Engine (scenes, prefabs, frames), the script lifecycle and Time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>Host entry point of the stand-in engine (not part of Unity). The host registers scene and prefab builders,
    /// loads a scene and runs frames; every frame is exactly Time.deltaTime = 0.02 s (times timeScale).</summary>
    public static class Engine
    {
        // ---- registrations (kept by Reset) ----
        static readonly Dictionary<string, Action> s_SceneBuilders = new Dictionary<string, Action>();
        static readonly List<string> s_SceneOrder = new List<string>();
        static readonly Dictionary<string, Func<GameObject>> s_PrefabBuilders = new Dictionary<string, Func<GameObject>>();

        // ---- world state (cleared by Reset) ----
        static readonly Dictionary<string, GameObject> s_Templates = new Dictionary<string, GameObject>();
        static readonly Dictionary<string, Object> s_Placeholders = new Dictionary<string, Object>();
        internal static readonly List<GameObject> s_Objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> s_Scripts = new List<MonoBehaviour>();
        internal static readonly List<Collider> s_Colliders = new List<Collider>();
        internal static readonly List<Camera> s_Cameras = new List<Camera>();
        static readonly List<MonoBehaviour> s_StartQueue = new List<MonoBehaviour>();
        static readonly List<(Object obj, double due)> s_DestroyQueue = new List<(Object, double)>();
        static readonly List<(string name, int index, LoadSceneMode mode, AsyncOperation op)> s_PendingLoads = new List<(string, int, LoadSceneMode, AsyncOperation)>();
        internal static readonly CoroutineRunner Coroutines = new CoroutineRunner();
        internal static readonly InvokeList Invokes = new InvokeList();
        internal static readonly List<SceneData> s_Scenes = new List<SceneData>();
        internal static SceneData ActiveScene, DdolScene;
        internal static int AssetBuildDepth, SceneBuildDepth;
        static bool s_QuitHandled;

        /// <summary>Set by Application.Quit(); Step runs no more frames once it is set.</summary>
        public static bool QuitRequested { get; internal set; }
        /// <summary>Exceptions thrown by scripts (each is also logged, as Unity does, and the frame goes on).</summary>
        public static readonly List<Exception> Exceptions = new List<Exception>();
        /// <summary>Raised at the end of Reset so other stand-ins can clear their own static state.</summary>
        public static event Action Resetting;

        /// <summary>Data folder (env STANDIN_DATA_DIR, default ~/.standin-data): PlayerPrefs file, persistentDataPath, dataPath, working folder.</summary>
        public static string DataPath
        {
            get
            {
                var p = Environment.GetEnvironmentVariable("STANDIN_DATA_DIR");
                if (string.IsNullOrEmpty(p)) p = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".standin-data");
                Directory.CreateDirectory(p);
                return p;
            }
        }

        static Engine() { Reset(); }

        /// <summary>Drops every object (without lifecycle calls), scenes, coroutines, time and input; keeps the registrations.</summary>
        public static void Reset()
        {
            foreach (var g in s_Objects.Concat(s_Templates.Values).ToArray()) MarkDestroyed(g);
            s_Objects.Clear(); s_Scripts.Clear(); s_Colliders.Clear(); s_Cameras.Clear(); s_StartQueue.Clear();
            s_Templates.Clear(); s_Placeholders.Clear(); s_DestroyQueue.Clear(); s_PendingLoads.Clear();
            Coroutines.Clear(); Invokes.Clear(); Physics.ResetState(); Exceptions.Clear();
            s_Scenes.Clear();
            ActiveScene = new SceneData("", -1) { isLoaded = true }; s_Scenes.Add(ActiveScene);
            DdolScene = new SceneData("DontDestroyOnLoad", -1) { isLoaded = true };
            AssetBuildDepth = SceneBuildDepth = 0;
            QuitRequested = false; s_QuitHandled = false;
            Time.ResetState(); Input.ResetState(); Random.InitState(0); PlayerPrefs.Reload(); Cursor.ResetState(); Debug.ResetState();
            SceneManager.ResetEvents(); Application.ResetState();
            // The player runs in the game's folder: a relative file (SimpleDB's Sprachen.db, through SQLite or System.IO) lands in
            // the data folder, never in the checkout.
            Directory.SetCurrentDirectory(DataPath);
            Resetting?.Invoke();
        }
        static void MarkDestroyed(GameObject g)
        {
            g.m_Destroyed = true;
            foreach (var c in g.m_Components) c.m_Destroyed = true;
            foreach (var ch in g.transform.m_Children) MarkDestroyed(ch.gameObject);
        }

        /// <summary>Registers the builder of a scene; registration order gives the build index.</summary>
        public static void RegisterScene(string name, Action build)
        {
            if (!s_SceneOrder.Contains(name)) s_SceneOrder.Add(name);
            s_SceneBuilders[name] = build;
        }
        /// <summary>Registers a prefab for Resources.Load / PhotonNetwork.Instantiate; its template is built once, outside any scene.</summary>
        public static void RegisterPrefab(string path, Func<GameObject> build) { path = Norm(path); s_PrefabBuilders[path] = build; s_Templates.Remove(path); }
        /// <summary>The template of a registered prefab (built on first use, no lifecycle), or null.</summary>
        public static GameObject GetPrefab(string path)
        {
            path = Norm(path);
            if (s_Templates.TryGetValue(path, out var t) && t != null) return t;
            if (!s_PrefabBuilders.TryGetValue(path, out var build)) return null;
            AssetBuildDepth++;
            try { t = build(); } finally { AssetBuildDepth--; }
            if (t != null && t.m_Name == "New Game Object") t.m_Name = Path.GetFileName(path);
            s_Templates[path] = t;
            return t;
        }
        internal static IEnumerable<string> PrefabPaths => s_PrefabBuilders.Keys;
        static string Norm(string p) => (p ?? "").Replace('\\', '/').Trim('/');
        internal static T Placeholder<T>(string path, Type type) where T : class
        {
            var key = type.FullName + ":" + Norm(path);
            if (!s_Placeholders.TryGetValue(key, out var o) || o == null)
            {
                if (type.IsAbstract || !typeof(Object).IsAssignableFrom(type) || typeof(Component).IsAssignableFrom(type) || type == typeof(GameObject)) return null;
                try { o = (Object)Activator.CreateInstance(type, true); } catch (MissingMethodException) { return null; }
                o.m_Name = Path.GetFileName(Norm(path));
                s_Placeholders[key] = o;
            }
            return o as T;
        }
        internal static IEnumerable<string> SceneNames => s_SceneOrder;
        internal static int SceneIndex(string name) => s_SceneOrder.IndexOf(name);
        internal static string SceneName(int index) => index >= 0 && index < s_SceneOrder.Count ? s_SceneOrder[index] : null;

        /// <summary>Loads a scene at once (as the player does with the first scene), without waiting for the end of a frame.</summary>
        public static void LoadSceneNow(string name) => DoLoad(name, SceneIndex(name), LoadSceneMode.Single, null);

        /// <summary>Runs frames: Start, FixedUpdate + trigger messages, Update, Invoke, coroutines, LateUpdate, OnGUI,
        /// end-of-frame coroutines, pending Destroy, pending scene loads. Stops early once Application.Quit was called.</summary>
        public static void Step(int frames = 1)
        {
            for (int i = 0; i < frames && !QuitRequested; i++) Frame();
            if (QuitRequested) HandleQuit();
        }
        static void HandleQuit()
        {
            if (s_QuitHandled) return;
            s_QuitHandled = true;
            foreach (var mb in s_Scripts.ToArray()) if (!mb.m_Destroyed) CallMsg(mb, Msg.OnApplicationQuit);
        }

        static void Frame()
        {
            Time.BeginFrame();
            Input.BeginFrame();
            RunStarts();
            while (Time.s_FixedTime + Time.fixedDeltaTime <= Time.s_Time + 1e-6)
            {
                Time.s_FixedTime += Time.fixedDeltaTime; Time.s_InFixed = true;
                try
                {
                    foreach (var mb in s_Scripts.ToArray()) if (Live(mb)) CallMsg(mb, Msg.FixedUpdate);
                    Physics.Step();
                    Coroutines.Resume(CoroutineRunner.Phase.Fixed);
                }
                finally { Time.s_InFixed = false; }
            }
            RunStarts();
            foreach (var mb in s_Scripts.ToArray()) if (Live(mb)) CallMsg(mb, Msg.Update);
            Invokes.Run();
            Coroutines.Resume(CoroutineRunner.Phase.Update);
            foreach (var mb in s_Scripts.ToArray()) if (Live(mb)) CallMsg(mb, Msg.LateUpdate);
            // OnGUI is called once per frame with no GUI event, unlike Unity, which calls it once
            // for each GUI event, several times a frame.
            foreach (var mb in s_Scripts.ToArray()) if (Live(mb)) CallMsg(mb, Msg.OnGUI);
            Coroutines.Resume(CoroutineRunner.Phase.EndOfFrame);
            ProcessDestroys();
            ProcessLoads();
            if (QuitRequested) HandleQuit();
            s_Scripts.RemoveAll(m => m.m_Destroyed); s_Colliders.RemoveAll(c => c.m_Destroyed); s_Cameras.RemoveAll(c => c.m_Destroyed);
        }
        static bool Live(MonoBehaviour mb) => !mb.m_Destroyed && mb.m_InEffect && mb.m_Started;

        static void RunStarts()
        {
            while (s_StartQueue.Count > 0)
            {
                var batch = s_StartQueue.ToArray(); s_StartQueue.Clear();
                foreach (var mb in batch)
                {
                    mb.m_StartQueued = false;
                    if (mb.m_Destroyed || !mb.m_InEffect || mb.m_Started) continue;
                    mb.m_Started = true;
                    var r = CallMsg(mb, Msg.Start);
                    if (r is IEnumerator e && mb.gameObject.activeInHierarchy) mb.StartCoroutine(e);
                }
            }
        }

        // ---- registration of objects ----
        internal static void Register(GameObject g)
        {
            if (g.m_Scene == null || g.m_Registered) return;
            g.m_Registered = true; s_Objects.Add(g);
            if (SceneBuildDepth > 0) s_Built.Add(g);
        }
        static readonly List<GameObject> s_Built = new List<GameObject>();
        internal static void RegisterComponent(Component c)
        {
            if (!c.m_GameObject.m_Registered) return;
            if (c is MonoBehaviour mb) s_Scripts.Add(mb);
            else if (c is Collider col) s_Colliders.Add(col);
            else if (c is Camera cam) s_Cameras.Add(cam);
        }
        internal static IEnumerable<GameObject> LiveObjects() => s_Objects;
        internal static int RootIndex(GameObject g) => s_Objects.Where(o => o.transform.m_Parent == null && o.m_Scene == g.m_Scene).ToList().IndexOf(g);

        internal static IEnumerable<Object> FindObjects(Type type, bool includeInactive)
        {
            foreach (var g in s_Objects.ToArray())
            {
                if (g.m_Destroyed || !includeInactive && !g.activeInHierarchy) continue;
                if (type.IsInstanceOfType(g)) { yield return g; continue; }
                foreach (var c in g.m_Components) if (!c.m_Destroyed && type.IsInstanceOfType(c)) yield return c;
            }
        }

        // ---- lifecycle ----
        internal static void Activate(GameObject g)
        {
            if (!g.m_Registered || SceneBuildDepth > 0 || !g.activeInHierarchy) return;
            ActivateTree(g);
        }
        static void ActivateTree(GameObject g)
        {
            if (g.m_Destroyed || !g.m_ActiveSelf) return;
            foreach (var c in g.m_Components.ToArray())
                if (c is MonoBehaviour mb) { AwakeAndEnable(mb); if (!g.activeInHierarchy) return; }
            foreach (var ch in g.transform.m_Children.ToArray()) ActivateTree(ch.gameObject);
        }
        internal static void AwakeAndEnable(MonoBehaviour mb)
        {
            if (mb.m_Destroyed) return;
            if (!mb.m_Awoken)
            {
                mb.m_Awoken = true; CallMsg(mb, Msg.Awake);
                if (mb.m_Destroyed || !mb.m_GameObject.activeInHierarchy) return;
            }
            if (mb.m_Enabled && !mb.m_InEffect) Enable(mb);
        }
        static void Enable(MonoBehaviour mb)
        {
            mb.m_InEffect = true; CallMsg(mb, Msg.OnEnable);
            if (!mb.m_Started && !mb.m_StartQueued) { mb.m_StartQueued = true; s_StartQueue.Add(mb); }
        }
        static void Disable(MonoBehaviour mb) { mb.m_InEffect = false; CallMsg(mb, Msg.OnDisable); }
        internal static void Deactivate(GameObject g) => DeactivateTree(g, true);
        static void DeactivateTree(GameObject g, bool root)
        {
            if (!root && !g.m_ActiveSelf) return;
            foreach (var c in g.m_Components.ToArray()) if (c is MonoBehaviour mb && mb.m_InEffect) Disable(mb);
            Coroutines.StopAllOf(g);
            foreach (var ch in g.transform.m_Children.ToArray()) DeactivateTree(ch.gameObject, false);
        }
        internal static void EnabledChanged(MonoBehaviour mb)
        {
            if (!mb.m_Awoken || mb.m_Destroyed || !mb.m_GameObject.activeInHierarchy || SceneBuildDepth > 0) return;
            if (mb.m_Enabled && !mb.m_InEffect) Enable(mb);
            else if (!mb.m_Enabled && mb.m_InEffect) Disable(mb);
        }

        // ---- destroy ----
        internal static void ScheduleDestroy(Object o, float t) => s_DestroyQueue.Add((o, Time.s_Time + Math.Max(0f, t)));
        static void ProcessDestroys()
        {
            for (int guard = 0; guard < 100; guard++)
            {
                var due = s_DestroyQueue.Where(d => d.due <= Time.s_Time + 1e-6).ToList();
                if (due.Count == 0) return;
                s_DestroyQueue.RemoveAll(d => d.due <= Time.s_Time + 1e-6);
                foreach (var d in due) if (Object.Alive(d.obj)) DestroyNow(d.obj);
            }
        }
        internal static void DestroyNow(Object o)
        {
            switch (o)
            {
                case GameObject g:
                    if (g.m_Registered && g.activeInHierarchy) DeactivateTree(g, true);
                    DestroyTree(g);
                    g.transform.m_Parent?.m_Children.Remove(g.transform);
                    break;
                case Transform _:
                    Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead."); break;
                case Component c:
                    if (c is MonoBehaviour mb) { if (mb.m_InEffect) Disable(mb); if (mb.m_Awoken) CallMsg(mb, Msg.OnDestroy); }
                    DropComponent(c); c.m_GameObject.m_Components.Remove(c);
                    break;
                default: o.m_Destroyed = true; break;
            }
        }
        static void DestroyTree(GameObject g)
        {
            if (g.m_Destroyed) return;
            foreach (var c in g.m_Components.ToArray()) if (c is MonoBehaviour mb && mb.m_Awoken && !mb.m_Destroyed) CallMsg(mb, Msg.OnDestroy);
            foreach (var c in g.m_Components) DropComponent(c);
            foreach (var ch in g.transform.m_Children.ToArray()) DestroyTree(ch.gameObject);
            g.m_Destroyed = true;
            s_Objects.Remove(g);
        }
        static void DropComponent(Component c)
        {
            c.m_Destroyed = true;
            if (c is MonoBehaviour mb) { Coroutines.Stop(mb, _ => true); Invokes.Cancel(mb, null); }
        }

        // ---- scenes ----
        internal static void RequestLoad(string name, int index, LoadSceneMode mode, AsyncOperation op)
        {
            s_PendingLoads.Add((name, index, mode, op));
            if (op != null) { op.m_Progress = 0.9f; }
        }
        static void ProcessLoads()
        {
            if (s_PendingLoads.Count == 0) return;
            var list = s_PendingLoads.ToList(); s_PendingLoads.Clear();
            foreach (var l in list)
            {
                if (l.op != null && !l.op.allowSceneActivation) { s_PendingLoads.Add(l); continue; }
                DoLoad(l.name, l.index, l.mode, l.op);
            }
        }
        static void DoLoad(string name, int index, LoadSceneMode mode, AsyncOperation op)
        {
            if (name == null) name = SceneName(index) ?? "";
            var key = Path.GetFileNameWithoutExtension(name);
            if (index < 0) index = SceneIndex(key);
            if (mode == LoadSceneMode.Single)
            {
                foreach (var g in s_Objects.Where(o => o.transform.m_Parent == null && o.m_Scene != DdolScene).ToArray())
                    if (!g.m_Destroyed) DestroyNow(g);
                foreach (var s in s_Scenes) { if (s.isLoaded) SceneManager.RaiseUnloaded(s); s.isLoaded = false; }
                s_Scenes.Clear();
                s_DestroyQueue.RemoveAll(d => !Object.Alive(d.obj));
            }
            var scene = new SceneData(key, index) { isLoaded = true };
            s_Scenes.Add(scene);
            var previous = ActiveScene;
            ActiveScene = scene;
            Time.s_LevelLoadTime = Time.s_Time;
            SceneBuildDepth++;
            var outer = s_Built.ToList(); s_Built.Clear();
            // A scene name with no registered builder still loads here, as an empty scene. Unity
            // instead logs an error and loads nothing for a scene that is not in the build. An
            // exception thrown by a builder is reported, and the load carries on.
            try { if (s_SceneBuilders.TryGetValue(key, out var build)) build?.Invoke(); }
            catch (Exception e) { Report(e); }
            finally { SceneBuildDepth--; }
            if (mode == LoadSceneMode.Additive && previous != null && previous.isLoaded) ActiveScene = previous;
            var built = s_Built.ToList(); s_Built.Clear(); s_Built.AddRange(outer);
            foreach (var g in built) if (!g.m_Destroyed) Activate(g.transform.root.gameObject);
            SceneManager.RaiseLoaded(new Scene(scene), mode);
            op?.Complete();
        }

        // ---- messages by reflection ----
        internal enum Msg { Awake, OnEnable, Start, FixedUpdate, Update, LateUpdate, OnGUI, OnDisable, OnDestroy, OnApplicationQuit, Count }
        static readonly Dictionary<Type, MethodInfo[]> s_Msgs = new Dictionary<Type, MethodInfo[]>();
        static readonly Dictionary<(Type, string, int), MethodInfo> s_Methods = new Dictionary<(Type, string, int), MethodInfo>();

        internal static object CallMsg(MonoBehaviour mb, Msg m)
        {
            var t = mb.GetType();
            if (!s_Msgs.TryGetValue(t, out var table))
            {
                table = new MethodInfo[(int)Msg.Count];
                for (int i = 0; i < table.Length; i++) table[i] = FindMethod(t, ((Msg)i).ToString(), 0);
                s_Msgs[t] = table;
            }
            var mi = table[(int)m];
            return mi == null ? null : Call(mb, mi, null);
        }

        /// <summary>A method of that name with that many parameters, any visibility, in the type or its bases.</summary>
        internal static MethodInfo FindMethod(Type type, string name, int paramCount)
        {
            var key = (type, name, paramCount);
            if (s_Methods.TryGetValue(key, out var mi)) return mi;
            for (var t = type; t != null && mi == null; t = t.BaseType)
                mi = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                      .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == paramCount && !x.IsGenericMethodDefinition);
            return s_Methods[key] = mi;
        }

        internal static object Call(object target, MethodInfo m, object[] args)
        {
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { Report(e.InnerException ?? e); return null; }
        }

        /// <summary>Logs a script's exception the way Unity does and records it in Exceptions; the frame goes on.</summary>
        internal static void Report(Exception e)
        {
            if (e is TargetInvocationException t && t.InnerException != null) e = t.InnerException;
            Exceptions.Add(e);
            Debug.LogException(e);
        }

        /// <summary>Calls `name` on every script of the object (with `value` if the method takes one parameter).</summary>
        internal static bool SendMessageTo(GameObject g, string name, object value)
        {
            bool found = false;
            foreach (var c in g.m_Components.ToArray())
            {
                if (!(c is MonoBehaviour mb) || mb.m_Destroyed) continue;
                var m1 = FindMethod(mb.GetType(), name, 1);
                if (m1 != null && (value == null ? !m1.GetParameters()[0].ParameterType.IsValueType : m1.GetParameters()[0].ParameterType.IsInstanceOfType(value)))
                { found = true; Call(mb, m1, new[] { value }); continue; }
                var m0 = FindMethod(mb.GetType(), name, 0);
                if (m0 != null) { found = true; Call(mb, m0, null); }
            }
            return found;
        }
    }

    /// <summary>Frame time: fixed 0.02 s per frame (scaled by timeScale); realtime is the unscaled frame time too, so runs repeat.</summary>
    public static class Time
    {
        internal static double s_Time, s_Unscaled, s_FixedTime, s_LevelLoadTime;
        internal static bool s_InFixed;
        static float s_Delta;
        static int s_Frame;
        /// <summary>
        /// Every frame advances by this fixed step times timeScale, unlike Unity, where deltaTime
        /// is the measured length of the last frame.
        /// </summary>
        public const float FrameDelta = 0.02f;
        public static float timeScale { get; set; } = 1f;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        /// <summary>
        /// Stored only, since no frame reads it. Unity uses it to cap how much time a single frame
        /// may add.
        /// </summary>
        public static float maximumDeltaTime { get; set; } = 0.3333333f;
        public static float deltaTime => s_InFixed ? fixedDeltaTime : s_Delta;
        public static float unscaledDeltaTime => s_Frame == 0 ? 0 : FrameDelta;
        /// <summary>
        /// Equal to deltaTime in this stub, while Unity smooths it over recent frames.
        /// </summary>
        public static float smoothDeltaTime => deltaTime;
        public static float fixedUnscaledDeltaTime => fixedDeltaTime;
        public static float time => (float)(s_InFixed ? s_FixedTime : s_Time);
        public static double timeAsDouble => s_InFixed ? s_FixedTime : s_Time;
        public static float fixedTime => (float)s_FixedTime;
        public static float unscaledTime => (float)s_Unscaled;
        /// <summary>
        /// Adds FrameDelta per frame rather than reading the wall clock as Unity does, so waiting
        /// for one real second takes 50 frames at 0.02 s.
        /// </summary>
        public static float realtimeSinceStartup => (float)s_Unscaled;
        public static double realtimeSinceStartupAsDouble => s_Unscaled;
        public static float timeSinceLevelLoad => (float)(s_Time - s_LevelLoadTime);
        public static int frameCount => s_Frame;
        public static bool inFixedTimeStep => s_InFixed;
        /// <summary>
        /// Stored only. Unlike Unity, setting it does not change the frame step.
        /// </summary>
        public static int captureFramerate { get; set; }

        internal static void BeginFrame()
        {
            s_Frame++;
            s_Delta = FrameDelta * Math.Max(0f, timeScale);
            s_Time += s_Delta; s_Unscaled += FrameDelta;
        }
        internal static void ResetState()
        {
            s_Time = s_Unscaled = s_FixedTime = s_LevelLoadTime = 0; s_Delta = FrameDelta; s_Frame = 0; s_InFixed = false;
            timeScale = 1f; fixedDeltaTime = 0.02f; maximumDeltaTime = 0.3333333f; captureFramerate = 0;
        }
    }
}
