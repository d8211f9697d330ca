// Stand-in for UnityEngine.Object: Unity's null semantics, names, Instantiate (deep copy of a hierarchy), Destroy, DontDestroyOnLoad and FindObject(s)OfType.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public partial class Object
    {
        static int s_NextId;
        /// <summary>
        /// Instance IDs here count up from 1 for every object made, whereas Unity gives objects
        /// created at runtime negative IDs.
        /// </summary>
        [NonSerialized] internal int m_InstanceID = ++s_NextId;
        [NonSerialized] internal bool m_Destroyed;
        [NonSerialized] internal string m_Name = "";

        public string name
        {
            get { if (this is Component c) return c.gameObject.m_Name; return m_Name; }
            set { if (this is Component c) c.gameObject.m_Name = value ?? ""; else m_Name = value ?? ""; }
        }
        public int GetInstanceID() => m_InstanceID;
        public override int GetHashCode() => m_InstanceID;
        public override bool Equals(object other) => other is Object o ? this == o : other == null && !Alive(this);
        public override string ToString() => Alive(this) ? name + " (" + GetType().FullName + ")" : "null";

        internal static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.m_Destroyed;
        public static bool operator ==(Object a, Object b)
        {
            bool an = !Alive(a), bn = !Alive(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => Alive(o);

        // ---- Instantiate ----
        public static Object Instantiate(Object original) => Cloner.Instantiate(original, null, false, null, null);
        public static Object Instantiate(Object original, Transform parent) => Cloner.Instantiate(original, parent, false, null, null);
        public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace) => Cloner.Instantiate(original, parent, instantiateInWorldSpace, null, null);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Cloner.Instantiate(original, null, true, position, rotation);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent) => Cloner.Instantiate(original, parent, true, position, rotation);
        public static T Instantiate<T>(T original) where T : Object => (T)Instantiate((Object)original);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Instantiate((Object)original, parent);
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object => (T)Instantiate((Object)original, parent, worldPositionStays);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Instantiate((Object)original, position, rotation);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object => (T)Instantiate((Object)original, position, rotation, parent);

        // ---- Destroy ----
        /// <summary>Destroys at the end of the frame (or after t seconds); the object stays usable until then.</summary>
        public static void Destroy(Object obj) => Destroy(obj, 0f);
        public static void Destroy(Object obj, float t) { if (Alive(obj)) Engine.ScheduleDestroy(obj, t); }
        public static void DestroyImmediate(Object obj) { if (Alive(obj)) Engine.DestroyNow(obj); }
        /// <summary>
        /// allowDestroyingAssets is ignored in this stub, so the call always goes on to
        /// DestroyImmediate(obj); Unity refuses to destroy an asset unless that flag is true.
        /// </summary>
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets) => DestroyImmediate(obj);
        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? (target as Component)?.gameObject;
            if (!Alive(go)) return;
            if (go.transform.parent != null) { Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects."); return; }
            if (go.m_Scene != null) go.SetSceneRecursive(Engine.DdolScene);
        }

        // ---- Find ----
        public static Object FindObjectOfType(Type type) => FindObjectOfType(type, false);
        public static Object FindObjectOfType(Type type, bool includeInactive) => Engine.FindObjects(type, includeInactive).FirstOrDefault();
        public static Object[] FindObjectsOfType(Type type) => Engine.FindObjects(type, false).ToArray();
        public static Object[] FindObjectsOfType(Type type, bool includeInactive) => Engine.FindObjects(type, includeInactive).ToArray();
        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T), false);
        public static T FindObjectOfType<T>(bool includeInactive) where T : Object => (T)FindObjectOfType(typeof(T), includeInactive);
        public static T[] FindObjectsOfType<T>() where T : Object => Engine.FindObjects(typeof(T), false).Cast<T>().ToArray();
        public static T[] FindObjectsOfType<T>(bool includeInactive) where T : Object => Engine.FindObjects(typeof(T), includeInactive).Cast<T>().ToArray();

        internal Object ShallowClone() { var o = (Object)MemberwiseClone(); o.m_InstanceID = ++s_NextId; o.m_Destroyed = false; return o; }
    }

    /// <summary>Instantiate: copies a GameObject hierarchy the way Unity's serializer does. Engine types keep all their
    /// fields; script fields follow Unity's rules (public or [SerializeField], serializable types). References to objects
    /// inside the copied hierarchy point to their copies; arrays, lists and serializable classes are copied.</summary>
    internal static class Cloner
    {
        static readonly Assembly Engine_ = typeof(Object).Assembly;
        static readonly Dictionary<Type, FieldInfo[]> s_Fields = new Dictionary<Type, FieldInfo[]>();

        internal static Object Instantiate(Object original, Transform parent, bool worldStays, Vector3? pos, Quaternion? rot)
        {
            if (!Object.Alive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            if (!(original is GameObject || original is Component))
            {
                var copy = original.ShallowClone(); copy.m_Name = original.m_Name + "(Clone)";
                var map0 = new Dictionary<object, object>(ReferenceEqualityComparer.Instance) { [original] = copy };
                CopyFields(original, copy, map0, 0);
                return copy;
            }
            var srcGo = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var scene = parent != null ? parent.gameObject.m_Scene : Engine.AssetBuildDepth > 0 ? null : Engine.ActiveScene;
            var root = CreateShells(srcGo, map, scene);
            root.m_Name = srcGo.m_Name + "(Clone)";
            foreach (var kv in map.ToArray())
                if (kv.Key is Component c && !(c is Transform)) CopyComponent(c, (Component)kv.Value, map);
            var rt = root.transform; var st = srcGo.transform;
            rt.m_LocalPosition = st.m_LocalPosition; rt.m_LocalRotation = st.m_LocalRotation; rt.m_LocalScale = st.m_LocalScale;
            if (parent != null) { if (pos.HasValue || worldStays) { rt.m_LocalPosition = st.position; rt.m_LocalRotation = st.rotation; } rt.SetParentInternal(parent, worldStays || pos.HasValue, false); }
            if (pos.HasValue) { rt.position = pos.Value; rt.rotation = rot.Value; }
            foreach (var v in map.Values) if (v is GameObject g) Engine.Register(g);
            foreach (var v in map.Values) if (v is Component c) Engine.RegisterComponent(c);
            Engine.Activate(root);
            return map[original] as Object;
        }

        static GameObject CreateShells(GameObject src, Dictionary<object, object> map, SceneData scene)
        {
            var go = new GameObject(src.m_Name, scene, src.transform.GetType()) { m_Tag = src.m_Tag, m_Layer = src.m_Layer, m_ActiveSelf = src.m_ActiveSelf, isStatic = src.isStatic };
            map[src] = go; map[src.transform] = go.transform;
            var t = go.transform; var s = src.transform;
            t.m_LocalPosition = s.m_LocalPosition; t.m_LocalRotation = s.m_LocalRotation; t.m_LocalScale = s.m_LocalScale;
            foreach (var c in src.m_Components)
            {
                if (c is Transform || c.m_Destroyed) continue;
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.m_GameObject = go; go.m_Components.Add(n); map[c] = n;
                if (c is Behaviour b) ((Behaviour)n).m_Enabled = b.m_Enabled;
            }
            foreach (var ch in s.m_Children)
            {
                if (ch.gameObject.m_Destroyed) continue;
                var cg = CreateShells(ch.gameObject, map, scene);
                cg.transform.m_Parent = t; t.m_Children.Add(cg.transform);
            }
            return go;
        }

        static void CopyComponent(Component src, Component dst, Dictionary<object, object> map)
        {
            if (src is Transform) return;
            CopyFields(src, dst, map, 0);
            if (dst is MonoBehaviour mb) Serializer.ApplyDefaults(mb);
        }

        static bool IsBase(Type t) => t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour) || t == typeof(Transform) || t == typeof(object);

        static FieldInfo[] Fields(Type type)
        {
            lock (s_Fields)
            {
                if (s_Fields.TryGetValue(type, out var f)) return f;
                var list = new List<FieldInfo>();
                for (var t = type; t != null && !IsBase(t); t = t.BaseType)
                    foreach (var fi in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (fi.IsDefined(typeof(NonSerializedAttribute))) continue;
                        if (t.Assembly != Engine_ && !Serializer.IsSerializedField(fi)) continue;
                        list.Add(fi);
                    }
                return s_Fields[type] = list.ToArray();
            }
        }

        /// <summary>Copies the serialized fields of src into dst (engine types: all fields).</summary>
        internal static void CopyFields(object src, object dst, Dictionary<object, object> map, int depth)
        {
            foreach (var f in Fields(src.GetType()))
                f.SetValue(dst, CopyValue(f.GetValue(src), map, f.DeclaringType.Assembly == Engine_, depth + 1));
        }

        static object CopyValue(object v, Dictionary<object, object> map, bool engineCtx, int depth)
        {
            if (v == null) return null;
            var t = v.GetType();
            if (t.IsPrimitive || t.IsEnum || v is string || v is decimal || v is Type) return v;
            if (v is Object o) return map.TryGetValue(o, out var m) ? m : o;
            if (map.TryGetValue(v, out var done)) return done;
            if (depth > 12) return engineCtx ? v : null;
            if (v is Delegate d) return Rebind(d, map);
            if (v is Array a)
            {
                var na = Array.CreateInstance(t.GetElementType(), a.Length); map[v] = na;
                for (int i = 0; i < a.Length; i++) na.SetValue(CopyValue(a.GetValue(i), map, engineCtx, depth + 1), i);
                return na;
            }
            if (t.IsGenericType && (t.GetGenericTypeDefinition() == typeof(List<>) || t.GetGenericTypeDefinition() == typeof(HashSet<>) || t.GetGenericTypeDefinition() == typeof(Queue<>)))
            {
                var items = ((IEnumerable)v).Cast<object>().Select(x => CopyValue(x, map, engineCtx, depth + 1)).ToArray();
                var typed = Array.CreateInstance(t.GetGenericArguments()[0], items.Length); Array.Copy(items, typed, items.Length);
                var nl = Activator.CreateInstance(t, new object[] { typed }); map[v] = nl; return nl;
            }
            if (v is IDictionary dict && t.IsGenericType)
            {
                var nd = (IDictionary)Activator.CreateInstance(t); map[v] = nd;
                foreach (DictionaryEntry e in dict) nd[CopyValue(e.Key, map, engineCtx, depth + 1)] = CopyValue(e.Value, map, engineCtx, depth + 1);
                return nd;
            }
            // Unity's own value classes (events, option lists...) are serialized with the object; other libraries' objects keep their identity.
            bool deep = t.Assembly == Engine_ ? (t.Namespace ?? "").StartsWith("UnityEngine") || t.IsSerializable : Serializer.IsSerializableClass(t);
            if (!deep) return v;
            if (t.IsValueType && !HasRefs(t)) return v;
            object copy = RuntimeHelpers.GetUninitializedObject(t);
            if (!t.IsValueType) map[v] = copy;
            CopyFields(v, copy, map, depth);
            return copy;
        }

        static readonly Dictionary<Type, bool> s_HasRefs = new Dictionary<Type, bool>();
        static bool HasRefs(Type t)
        {
            lock (s_HasRefs)
            {
                if (s_HasRefs.TryGetValue(t, out var r)) return r;
                s_HasRefs[t] = false;
                r = t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Any(f => !f.FieldType.IsPrimitive && !f.FieldType.IsEnum && (!f.FieldType.IsValueType || HasRefs(f.FieldType)));
                return s_HasRefs[t] = r;
            }
        }

        static Delegate Rebind(Delegate d, Dictionary<object, object> map)
        {
            Delegate result = null;
            foreach (var part in d.GetInvocationList())
            {
                var n = part;
                if (part.Target != null && map.TryGetValue(part.Target, out var nt) && !ReferenceEquals(nt, part.Target))
                    n = Delegate.CreateDelegate(part.GetType(), nt, part.Method);
                result = Delegate.Combine(result, n);
            }
            return result;
        }
    }

    /// <summary>Unity's serializer rules: which fields a script serializes, and the defaults it gives them.</summary>
    internal static class Serializer
    {
        static readonly Assembly Engine_ = typeof(Object).Assembly;
        static readonly Dictionary<Type, FieldInfo[]> s_Defaults = new Dictionary<Type, FieldInfo[]>();

        internal static bool IsSerializedField(FieldInfo f)
        {
            if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute))) return false;
            if (!f.IsPublic && !f.IsDefined(typeof(SerializeField))) return false;
            return IsSerializableType(f.FieldType);
        }

        internal static bool IsSerializableType(Type t)
        {
            if (t.IsArray) return t.GetArrayRank() == 1 && IsElement(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return IsElement(t.GetGenericArguments()[0]);
            return IsElement(t);
        }
        static bool IsElement(Type t) =>
            t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || t.Assembly == Engine_ && !t.IsArray && !typeof(Delegate).IsAssignableFrom(t)
            || IsSerializableClass(t);
        internal static bool IsSerializableClass(Type t) =>
            !t.IsArray && !t.IsAbstract && !t.IsInterface && !t.IsGenericTypeDefinition && t.IsSerializable && !t.IsPrimitive && !t.IsEnum && t != typeof(string)
            && !typeof(Delegate).IsAssignableFrom(t) && t.Assembly != typeof(object).Assembly && !t.FullName.StartsWith("System.");

        /// <summary>Fills a script's still-null serialized fields: strings "", arrays empty, lists empty, serializable classes new (filled the same way).</summary>
        internal static void ApplyDefaults(MonoBehaviour mb)
        {
            if (mb.GetType().Assembly != Engine_) Fill(mb, 0);
        }
        static void Fill(object obj, int depth)
        {
            var type = obj.GetType();
            FieldInfo[] fields;
            lock (s_Defaults)
                if (!s_Defaults.TryGetValue(type, out fields))
                {
                    var l = new List<FieldInfo>();
                    for (var t = type; t != null && t.Assembly != Engine_; t = t.BaseType)
                        foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                            if (IsSerializedField(f) && !typeof(Object).IsAssignableFrom(f.FieldType) && !f.FieldType.IsValueType) l.Add(f);
                    s_Defaults[type] = fields = l.ToArray();
                }
            foreach (var f in fields)
            {
                var ft = f.FieldType; var v = f.GetValue(obj);
                if (v == null)
                {
                    if (ft == typeof(string)) f.SetValue(obj, "");
                    else if (ft.IsArray) f.SetValue(obj, Array.CreateInstance(ft.GetElementType(), 0));
                    else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(obj, Activator.CreateInstance(ft));
                    else if (depth < 7 && IsSerializableClass(ft) && ft.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
                        f.SetValue(obj, v = Activator.CreateInstance(ft, true));
                }
                if (v != null && depth < 7 && IsSerializableClass(ft) && ft.Assembly != Engine_) Fill(v, depth + 1);
            }
        }
    }
}
