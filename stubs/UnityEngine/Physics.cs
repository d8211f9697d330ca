// Stand-in for Unity's physics queries and trigger messages over collider bounds (box, sphere, capsule, mesh, character controller), Rigidbody state, LayerMask and Camera.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum QueryTriggerInteraction { UseGlobal, Ignore, Collide }
    public enum ForceMode { Force = 0, Acceleration = 5, Impulse = 1, VelocityChange = 2 }
    [Flags] public enum RigidbodyConstraints { None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64, FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126 }
    public enum RigidbodyInterpolation { None, Interpolate, Extrapolate }
    public enum CollisionDetectionMode { Discrete, Continuous, ContinuousDynamic, ContinuousSpeculative }
    [Flags] public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

    public struct RaycastHit
    {
        internal Collider m_Collider;
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public Collider collider => m_Collider;
        public Transform transform => m_Collider != null ? m_Collider.transform : null;
        public Rigidbody rigidbody => m_Collider != null ? m_Collider.attachedRigidbody : null;
    }

    /// <summary>Layer masks; names come from one table of the layers the scripts use.</summary>
    [Serializable]
    public struct LayerMask
    {
        int m_Mask;
        public int value { get => m_Mask; set => m_Mask = value; }
        public static implicit operator int(LayerMask mask) => mask.m_Mask;
        public static implicit operator LayerMask(int intVal) => new LayerMask { m_Mask = intVal };
        static readonly string[] s_Names = BuildNames();
        static string[] BuildNames()
        {
            var n = new string[32];
            // Layer names come from this fixed table, unlike Unity, which reads them from the
            // project's layer settings. A name missing from the table gets -1 from NameToLayer and
            // adds no bit in GetMask.
            n[0] = "Default"; n[1] = "TransparentFX"; n[2] = "Ignore Raycast"; n[4] = "Water"; n[5] = "UI"; n[8] = "Fallschutz";
            for (int i = 1; i <= 6; i++) { n[19 + i] = "Spieler" + i; n[25 + i] = "Spieler" + i + "H"; }
            return n;
        }
        public static string LayerToName(int layer) => layer >= 0 && layer < 32 ? s_Names[layer] ?? "" : "";
        public static int NameToLayer(string layerName) => Array.IndexOf(s_Names, layerName);
        public static int GetMask(params string[] layerNames)
        {
            int m = 0; foreach (var n in layerNames) { int l = NameToLayer(n); if (l >= 0) m |= 1 << l; }
            return m;
        }
    }

    /// <summary>Base of the colliders: answers queries from its shape in the transform's space.</summary>
    public class Collider : Component
    {
        [SerializeField] bool m_Enabled = true;
        public bool enabled { get => m_Enabled; set => m_Enabled = value; }
        public bool isTrigger;
        public float contactOffset = 0.01f;
        public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();
        internal bool Usable => !m_Destroyed && m_Enabled && m_GameObject.activeInHierarchy;
        /// <summary>Shape as a box in local space (sphere colliders override the tests).</summary>
        internal virtual Bounds LocalBox => new Bounds(Vector3.zero, Vector3.one);
        internal virtual bool IsSphere => false;
        internal virtual void Sphere(out Vector3 c, out float r) { c = transform.position; r = 0; }

        public Bounds bounds
        {
            get
            {
                if (IsSphere) { Sphere(out var c, out var r); return new Bounds(c, Vector3.one * (2 * r)); }
                var lb = LocalBox; var t = transform; var b = new Bounds(t.TransformPoint(lb.center), Vector3.zero);
                var e = lb.extents;
                for (int i = 0; i < 8; i++) b.Encapsulate(t.TransformPoint(lb.center + new Vector3((i & 1) == 0 ? -e.x : e.x, (i & 2) == 0 ? -e.y : e.y, (i & 4) == 0 ? -e.z : e.z)));
                return b;
            }
        }
        public Vector3 ClosestPoint(Vector3 p)
        {
            if (IsSphere) { Sphere(out var c, out var r); var d = p - c; return d.magnitude <= r ? p : c + d.normalized * r; }
            // Box, capsule and mesh colliders answer from their world axis-aligned bounds, unlike
            // Unity, which measures against the rotated shape. So a rotated box can give points
            // off its surface.
            return bounds.ClosestPoint(p);
        }
        public Vector3 ClosestPointOnBounds(Vector3 p) => bounds.ClosestPoint(p);
        internal float SqrDistanceTo(Vector3 p) { if (IsSphere) { Sphere(out var c, out var r); float d = Math.Max(0, (p - c).magnitude - r); return d * d; } return bounds.SqrDistance(p); }

        public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            if (!RayTest(ray, out var dist, out var n) || dist > maxDistance) return false;
            hitInfo = new RaycastHit { m_Collider = this, distance = dist, point = ray.GetPoint(dist), normal = n };
            return true;
        }

        /// <summary>Ray from outside the shape; a ray starting inside does not hit it (as in Unity).</summary>
        internal bool RayTest(Ray ray, out float dist, out Vector3 normal)
        {
            dist = 0; normal = Vector3.up;
            if (IsSphere)
            {
                Sphere(out var c, out var r);
                var m = ray.origin - c; float b = Vector3.Dot(m, ray.direction), cc = Vector3.Dot(m, m) - r * r;
                if (cc <= 0 || b > 0) return false;
                float disc = b * b - cc; if (disc < 0) return false;
                dist = -b - (float)Math.Sqrt(disc); normal = (ray.GetPoint(dist) - c).normalized; return true;
            }
            var t = transform; var lb = LocalBox; var o = t.InverseTransformPoint(ray.origin); var d = t.InverseTransformVector(ray.direction);
            float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity; int axis = -1; float sign = 1;
            var mn = lb.min; var mx = lb.max;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-9f) { if (o[i] < mn[i] || o[i] > mx[i]) return false; continue; }
                float t1 = (mn[i] - o[i]) / d[i], t2 = (mx[i] - o[i]) / d[i]; float s = -1;
                if (t1 > t2) { var x = t1; t1 = t2; t2 = x; s = 1; }
                if (t1 > tmin) { tmin = t1; axis = i; sign = s; }
                tmax = Math.Min(tmax, t2); if (tmin > tmax) return false;
            }
            if (tmin < 0 || axis < 0) return false;
            var ln = Vector3.zero; ln[axis] = sign; normal = t.TransformDirection(ln).normalized; dist = tmin;
            return true;
        }

        internal bool Overlaps(Collider o)
        {
            if (IsSphere) { Sphere(out var c, out var r); return o.SqrDistanceTo(c) <= r * r; }
            if (o.IsSphere) { o.Sphere(out var c, out var r); return SqrDistanceTo(c) <= r * r; }
            // Two non-sphere colliders count as overlapping when their world axis-aligned boxes
            // meet, unlike Unity, which tests the real shapes. Trigger messages in Step rely on
            // this test.
            return bounds.Intersects(o.bounds);
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
        internal override Bounds LocalBox => new Bounds(center, size);
    }

    public class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        internal override bool IsSphere => true;
        internal override void Sphere(out Vector3 c, out float r)
        {
            var s = transform.lossyScale; c = transform.TransformPoint(center);
            r = radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
        }
    }

    public class CapsuleCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f, height = 2f;
        /// <summary>0 = X, 1 = Y, 2 = Z.</summary>
        public int direction = 1;
        /// <summary>
        /// The capsule is tested as a box, unlike Unity, which uses the rounded capsule. For
        /// example, radius 0.5, height 2 and direction 1 give a box of size (1, 2, 1), so rays can
        /// hit its corners.
        /// </summary>
        internal override Bounds LocalBox { get { var s = Vector3.one * (2 * radius); s[direction] = Math.Max(height, 2 * radius); return new Bounds(center, s); } }
    }

    /// <summary>Without meshes the shape is the unit cube of the transform (the cube primitive).</summary>
    public class MeshCollider : Collider { public bool convex; }

    /// <summary>Moves its transform by the motion given, stopping a downward move on the solid collider below (no sideways collision); grounded after a move that did not go up.</summary>
    public class CharacterController : Collider
    {
        public Vector3 center;
        /// <summary>
        /// Move reads none of slopeLimit, stepOffset, skinWidth, minMoveDistance, detectCollisions
        /// and enableOverlapRecovery, unlike Unity's controller.
        /// </summary>
        public float radius = 0.5f, height = 2f, slopeLimit = 45f, stepOffset = 0.3f, skinWidth = 0.08f, minMoveDistance = 0.001f;
        public bool detectCollisions = true, enableOverlapRecovery = true;
        public bool isGrounded { get; private set; }
        public Vector3 velocity { get; private set; }
        public CollisionFlags collisionFlags { get; private set; }
        internal override Bounds LocalBox => new Bounds(center, new Vector3(2 * radius, Math.Max(height, 2 * radius), 2 * radius));

        public CollisionFlags Move(Vector3 motion)
        {
            if (!enabled || !gameObject.activeInHierarchy) return CollisionFlags.None;
            float unten = bounds.min.y; var start = transform.position;
            transform.position += motion;
            // Moving down it stands on the highest solid collider top it would pass (the floor), as the engine's controller does.
            if (motion.y < 0f)
            {
                var b = bounds; float boden = float.NegativeInfinity;
                foreach (var c in Engine.s_Colliders)
                {
                    if (ReferenceEquals(c, this) || !c.Usable || c.isTrigger || c.transform.IsChildOf(transform)) continue;
                    var cb = c.bounds;
                    if (cb.max.y <= unten + 0.01f && cb.max.y > b.min.y && cb.min.x < b.max.x && cb.max.x > b.min.x && cb.min.z < b.max.z && cb.max.z > b.min.z) boden = Math.Max(boden, cb.max.y);
                }
                if (boden > float.NegativeInfinity) transform.position += new Vector3(0, boden - b.min.y, 0);
            }
            motion = transform.position - start;
            float dt = Time.deltaTime; velocity = dt > 0 ? motion / dt : Vector3.zero;
            isGrounded = motion.y <= 0f;
            // Only Below or None is returned, unlike Unity, which also reports Sides and Above
            // contacts.
            return collisionFlags = isGrounded ? CollisionFlags.Below : CollisionFlags.None;
        }
        /// <summary>Moves at `speed` (y ignored) plus gravity for one frame; returns isGrounded.</summary>
        public bool SimpleMove(Vector3 speed)
        {
            var v = new Vector3(speed.x, 0, speed.z) * Time.deltaTime + Physics.gravity * (Time.deltaTime * Time.deltaTime);
            Move(v); return isGrounded;
        }
    }

    /// <summary>Holds the body's state; forces change its velocity. It does not integrate motion.</summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity, centerOfMass;
        public float mass = 1f, drag, angularDrag = 0.05f, maxAngularVelocity = 7f;
        public bool isKinematic, useGravity = true, freezeRotation, detectCollisions = true;
        public RigidbodyConstraints constraints;
        public RigidbodyInterpolation interpolation;
        public CollisionDetectionMode collisionDetectionMode;
        bool m_Sleeping;
        public Vector3 position { get => transform.position; set => transform.position = value; }
        public Quaternion rotation { get => transform.rotation; set => transform.rotation = value; }
        /// <summary>
        /// This moves the transform at once, unlike Unity, which moves the body during the next
        /// physics step.
        /// </summary>
        public void MovePosition(Vector3 p) => transform.position = p;
        public void MoveRotation(Quaternion r) => transform.rotation = r;
        public void AddForce(Vector3 force) => AddForce(force, ForceMode.Force);
        public void AddForce(float x, float y, float z, ForceMode mode = ForceMode.Force) => AddForce(new Vector3(x, y, z), mode);
        public void AddForce(Vector3 force, ForceMode mode)
        {
            if (isKinematic) return;
            float dt = Time.fixedDeltaTime;
            switch (mode)
            {
                case ForceMode.Force: velocity += force / mass * dt; break;
                case ForceMode.Acceleration: velocity += force * dt; break;
                case ForceMode.Impulse: velocity += force / mass; break;
                default: velocity += force; break;
            }
            if ((constraints & RigidbodyConstraints.FreezePositionX) != 0) velocity = new Vector3(0, velocity.y, velocity.z);
            if ((constraints & RigidbodyConstraints.FreezePositionY) != 0) velocity = new Vector3(velocity.x, 0, velocity.z);
            if ((constraints & RigidbodyConstraints.FreezePositionZ) != 0) velocity = new Vector3(velocity.x, velocity.y, 0);
            m_Sleeping = false;
        }
        /// <summary>
        /// Torque is not divided by the inertia tensor, unlike Unity in Force and Impulse mode.
        /// freezeRotation and the rotation constraints are not applied here.
        /// </summary>
        public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force) { if (!isKinematic) angularVelocity += mode == ForceMode.Impulse || mode == ForceMode.VelocityChange ? torque : torque * Time.fixedDeltaTime; }
        public void Sleep() { m_Sleeping = true; velocity = angularVelocity = Vector3.zero; }
        public void WakeUp() => m_Sleeping = false;
        public bool IsSleeping() => m_Sleeping;
    }

    public static class Physics
    {
        public const int IgnoreRaycastLayer = 4, DefaultRaycastLayers = -5, AllLayers = -1;
        public static Vector3 gravity { get; set; } = new Vector3(0, -9.81f, 0);
        public static bool queriesHitTriggers { get; set; } = true;
        public static bool autoSyncTransforms { get; set; }

        static IEnumerable<Collider> Candidates(int mask, QueryTriggerInteraction q)
        {
            bool triggers = q == QueryTriggerInteraction.Collide || q == QueryTriggerInteraction.UseGlobal && queriesHitTriggers;
            foreach (var c in Engine.s_Colliders)
                if (c.Usable && (mask & (1 << c.m_GameObject.m_Layer)) != 0 && (triggers || !c.isTrigger)) yield return c;
        }

        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            var hits = new List<RaycastHit>();
            foreach (var c in Candidates(layerMask, queryTriggerInteraction).ToArray())
                if (c.Raycast(ray, out var h, maxDistance)) hits.Add(h);
            // Hits are sorted nearest first, unlike Unity, whose RaycastAll gives no set order.
            // Raycast below relies on this order to take the closest hit.
            return hits.OrderBy(h => h.distance).ToArray();
        }
        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
            => RaycastAll(new Ray(origin, direction), maxDistance, layerMask, queryTriggerInteraction);

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            var all = RaycastAll(ray, maxDistance, layerMask, queryTriggerInteraction);
            hitInfo = all.Length > 0 ? all[0] : default;
            return all.Length > 0;
        }
        public static bool Raycast(Ray ray, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
            => Raycast(ray, out _, maxDistance, layerMask, queryTriggerInteraction);
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
            => Raycast(new Ray(origin, direction), out hitInfo, maxDistance, layerMask, queryTriggerInteraction);
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
            => Raycast(new Ray(origin, direction), out _, maxDistance, layerMask, queryTriggerInteraction);
        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
            => Raycast(start, end - start, out hitInfo, (end - start).magnitude, layerMask, queryTriggerInteraction);
        public static bool Linecast(Vector3 start, Vector3 end, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
            => Linecast(start, end, out _, layerMask, queryTriggerInteraction);

        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = AllLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
            => Candidates(layerMask, queryTriggerInteraction).Where(c => c.SqrDistanceTo(position) <= radius * radius).ToArray();
        public static bool CheckSphere(Vector3 position, float radius, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
            => Candidates(layerMask, queryTriggerInteraction).Any(c => c.SqrDistanceTo(position) <= radius * radius);

        // ---- trigger messages ----
        static readonly Dictionary<long, (Collider a, Collider b)> s_Pairs = new Dictionary<long, (Collider, Collider)>();
        internal static void ResetState() { s_Pairs.Clear(); gravity = new Vector3(0, -9.81f, 0); queriesHitTriggers = true; }

        /// <summary>After each FixedUpdate: OnTriggerEnter/Stay/Exit(Collider) to both objects (and a Rigidbody's object above them)
        /// for every trigger whose bounds start, keep or stop overlapping another collider's.</summary>
        internal static void Step()
        {
            var live = Engine.s_Colliders.Where(c => c.Usable).ToArray();
            var box = live.Select(c => c.bounds).ToArray();   // world boxes once per step: pairs whose boxes miss can't overlap
            var now = new Dictionary<long, (Collider, Collider)>();
            for (int i = 0; i < live.Length; i++)
                for (int j = i + 1; j < live.Length; j++)
                {
                    Collider a = live[i], b = live[j];
                    // One trigger in the pair is enough here. Unity also needs a Rigidbody or
                    // CharacterController on one side, so static pairs get messages here that
                    // Unity would not send.
                    if (!a.isTrigger && !b.isTrigger || ReferenceEquals(a.m_GameObject, b.m_GameObject) || !box[i].Intersects(box[j])) continue;
                    if (a.m_InstanceID > b.m_InstanceID) { var x = a; a = b; b = x; }
                    if (a.Overlaps(b)) now[((long)a.m_InstanceID << 32) | (uint)b.m_InstanceID] = (a, b);
                }
            foreach (var kv in now) Send(kv.Value.Item1, kv.Value.Item2, s_Pairs.ContainsKey(kv.Key) ? "OnTriggerStay" : "OnTriggerEnter");
            foreach (var kv in s_Pairs)
                if (!now.ContainsKey(kv.Key) && kv.Value.a.Usable && kv.Value.b.Usable) Send(kv.Value.a, kv.Value.b, "OnTriggerExit");
            s_Pairs.Clear();
            foreach (var kv in now) s_Pairs[kv.Key] = kv.Value;
        }
        static void Send(Collider a, Collider b, string msg)
        {
            To(a, b, msg); To(b, a, msg);
        }
        static void To(Collider self, Collider other, string msg)
        {
            if (!self.Usable) return;
            Engine.SendMessageTo(self.m_GameObject, msg, other);
            var rb = self.attachedRigidbody;
            if (rb != null && !ReferenceEquals(rb.m_GameObject, self.m_GameObject)) Engine.SendMessageTo(rb.m_GameObject, msg, other);
        }
    }

    public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }

    /// <summary>A perspective (or orthographic) camera over the screen size; draws nothing.</summary>
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f, nearClipPlane = 0.3f, farClipPlane = 1000f, depth, orthographicSize = 5f;
        public bool orthographic;
        public int cullingMask = -1;
        public RenderTexture targetTexture;
        public Color backgroundColor = new Color(0.19f, 0.3f, 0.47f, 0f);
        public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
        public bool allowHDR = true, allowMSAA = true, useOcclusionCulling = true;

        /// <summary>The first enabled camera on an active object tagged "MainCamera".</summary>
        public static Camera main => Engine.s_Cameras.FirstOrDefault(c => c.isActiveAndEnabled && !c.m_Destroyed && c.m_GameObject.m_Tag == "MainCamera");
        /// <summary>
        /// This always gives main, unlike Unity, where current is the camera being rendered and is
        /// null outside rendering.
        /// </summary>
        public static Camera current => main;
        public static Camera[] allCameras => Engine.s_Cameras.Where(c => c.isActiveAndEnabled && !c.m_Destroyed).ToArray();
        public static int allCamerasCount => allCameras.Length;
        /// <summary>
        /// Both sizes come from the screen resolution and ignore targetTexture and the viewport
        /// rect, unlike Unity, which uses the camera's pixel rect.
        /// </summary>
        public int pixelWidth => Screen.currentResolution.width;
        public int pixelHeight => Screen.currentResolution.height;
        public float aspect => pixelHeight == 0 ? 1 : (float)pixelWidth / pixelHeight;
        /// <summary>
        /// Nothing is drawn, unlike Unity, which renders the camera immediately.
        /// </summary>
        public void Render() { }

        Vector3 ViewDir(float vx, float vy)
        {
            float th = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            return new Vector3((vx * 2 - 1) * th * aspect, (vy * 2 - 1) * th, 1);
        }
        public Ray ViewportPointToRay(Vector3 p)
        {
            var t = transform;
            if (orthographic)
            {
                var off = new Vector3((p.x * 2 - 1) * orthographicSize * aspect, (p.y * 2 - 1) * orthographicSize, nearClipPlane);
                return new Ray(t.position + t.rotation * off, t.forward);
            }
            var d = ViewDir(p.x, p.y);
            return new Ray(t.position + t.rotation * (d * nearClipPlane), t.rotation * d);
        }
        public Ray ScreenPointToRay(Vector3 p) => ViewportPointToRay(ScreenToViewportPoint(p));
        public Vector3 ScreenToViewportPoint(Vector3 p) => new Vector3(p.x / pixelWidth, p.y / pixelHeight, p.z);
        public Vector3 ViewportToScreenPoint(Vector3 p) => new Vector3(p.x * pixelWidth, p.y * pixelHeight, p.z);
        public Vector3 WorldToViewportPoint(Vector3 w)
        {
            var l = Quaternion.Inverse(transform.rotation) * (w - transform.position);
            if (orthographic) return new Vector3(l.x / (orthographicSize * aspect) * 0.5f + 0.5f, l.y / orthographicSize * 0.5f + 0.5f, l.z);
            float th = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad), z = Math.Abs(l.z) < 1e-6f ? 1e-6f : l.z;
            return new Vector3(l.x / (z * th * aspect) * 0.5f + 0.5f, l.y / (z * th) * 0.5f + 0.5f, l.z);
        }
        public Vector3 WorldToScreenPoint(Vector3 w) => ViewportToScreenPoint(WorldToViewportPoint(w));
        /// <summary>The point at distance z (along the view axis) in front of the camera under the viewport point.</summary>
        public Vector3 ViewportToWorldPoint(Vector3 p)
        {
            var t = transform;
            if (orthographic) return t.position + t.rotation * new Vector3((p.x * 2 - 1) * orthographicSize * aspect, (p.y * 2 - 1) * orthographicSize, p.z);
            return t.position + t.rotation * (ViewDir(p.x, p.y) * p.z);
        }
        public Vector3 ScreenToWorldPoint(Vector3 p) => ViewportToWorldPoint(ScreenToViewportPoint(p));
    }
}
