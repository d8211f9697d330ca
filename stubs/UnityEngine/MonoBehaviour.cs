// Stand-in for UnityEngine.MonoBehaviour with coroutines, Invoke and the yield instructions (WaitForSeconds, WaitUntil, AsyncOperation...).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public partial class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool m_Awoken, m_InEffect, m_Started, m_StartQueued;
        public bool useGUILayout = true;

        public static void print(object message) => Debug.Log(message);

        // ---- coroutines ----
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (m_Destroyed || !gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            return Engine.Coroutines.Start(this, routine, null);
        }
        public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);
        public Coroutine StartCoroutine(string methodName, object value)
        {
            var m = Engine.FindMethod(GetType(), methodName, value == null ? 0 : 1);
            if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType)) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
            var e = (IEnumerator)Engine.Call(this, m, value == null ? null : new[] { value });
            if (e == null) return null;
            var c = StartCoroutine(e);
            if (c != null) c.m_MethodName = methodName;
            return c;
        }
        public void StopCoroutine(Coroutine routine) { if (routine != null && routine.m_Owner == this) routine.m_Done = true; }
        public void StopCoroutine(IEnumerator routine) { if (routine != null) Engine.Coroutines.Stop(this, c => c.m_Root == routine); }
        public void StopCoroutine(string methodName) => Engine.Coroutines.Stop(this, c => c.m_MethodName == methodName);
        public void StopAllCoroutines() => Engine.Coroutines.Stop(this, c => true);

        // ---- Invoke ----
        public void Invoke(string methodName, float time) => Engine.Invokes.Add(this, methodName, time, -1f);
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            // This stub throws on a rate of exactly zero. Unity throws only for a nonzero rate of
            // at most 0.00001, negatives included, and treats a zero rate as a single Invoke.
            // Positive rates below 0.00001 pass this check and are raised to 0.00001 when
            // rescheduled.
            if (repeatRate <= 0f) throw new UnityException("Invoke repeat rate has to be larger than 0.00001F");
            Engine.Invokes.Add(this, methodName, time, repeatRate);
        }
        public void CancelInvoke() => Engine.Invokes.Cancel(this, null);
        public void CancelInvoke(string methodName) => Engine.Invokes.Cancel(this, methodName);
        public bool IsInvoking() => Engine.Invokes.Has(this, null);
        public bool IsInvoking(string methodName) => Engine.Invokes.Has(this, methodName);
    }

    public class YieldInstruction { }
    /// <summary>A running coroutine; `yield return` it to wait until it ends.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_Owner;
        internal IEnumerator m_Root;
        internal string m_MethodName;
        internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        internal object m_Wait;
        internal double m_Until;
        internal int m_LastFrame = -1;
        internal bool m_Done;
    }
    public sealed class WaitForSeconds : YieldInstruction { internal float m_Seconds; public WaitForSeconds(float seconds) { m_Seconds = seconds; } }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }

    /// <summary>Base of yield instructions that wait while keepWaiting is true (checked once per frame, after Update).</summary>
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public virtual void Reset() { }
    }
    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> m_Predicate;
        public WaitUntil(Func<bool> predicate) { m_Predicate = predicate; }
        public override bool keepWaiting => !m_Predicate();
    }
    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> m_Predicate;
        public WaitWhile(Func<bool> predicate) { m_Predicate = predicate; }
        public override bool keepWaiting => m_Predicate();
    }
    /// <summary>Waits in unscaled time (Time.realtimeSinceStartup).</summary>
    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        double m_Until = -1;
        public float waitTime { get; set; }
        public WaitForSecondsRealtime(float time) { waitTime = time; }
        public override bool keepWaiting
        {
            get
            {
                if (m_Until < 0) m_Until = Time.s_Unscaled + waitTime;
                if (Time.s_Unscaled + 1e-6 < m_Until) return true;
                m_Until = -1; return false;
            }
        }
        public override void Reset() { m_Until = -1; }
    }

    /// <summary>An asynchronous operation; coroutines that yield it wait until isDone.</summary>
    public class AsyncOperation : YieldInstruction
    {
        internal bool m_Done;
        internal float m_Progress;
        bool m_Allow = true;
        public virtual bool isDone => m_Done;
        public float progress => isDone ? 1f : m_Progress;
        public int priority { get; set; }
        public bool allowSceneActivation { get => m_Allow; set => m_Allow = value; }
        public event Action<AsyncOperation> completed { add { if (isDone) value(this); else m_Completed += value; } remove => m_Completed -= value; }
        Action<AsyncOperation> m_Completed;
        internal void Complete() { if (m_Done) return; m_Done = true; m_Progress = 1f; var c = m_Completed; m_Completed = null; c?.Invoke(this); }
    }

    /// <summary>The running coroutines of all scripts.</summary>
    internal sealed class CoroutineRunner
    {
        internal enum Phase { Update, Fixed, EndOfFrame }
        readonly List<Coroutine> m_All = new List<Coroutine>();

        internal Coroutine Start(MonoBehaviour owner, IEnumerator routine, string method)
        {
            var c = new Coroutine { m_Owner = owner, m_Root = routine, m_MethodName = method, m_LastFrame = Time.frameCount };
            c.m_Stack.Push(routine);
            m_All.Add(c);
            Run(c);
            return c;
        }

        internal void Stop(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            foreach (var c in m_All) if (ReferenceEquals(c.m_Owner, owner) && which(c)) c.m_Done = true;
        }
        internal void StopAllOf(GameObject go) { foreach (var c in m_All) if (ReferenceEquals(c.m_Owner.m_GameObject, go)) c.m_Done = true; }
        internal void Clear() => m_All.Clear();

        /// <summary>Steps the coroutine until it yields something to wait for, or ends.</summary>
        void Run(Coroutine c)
        {
            c.m_Wait = null;
            while (!c.m_Done)
            {
                if (!Object.Alive(c.m_Owner)) { c.m_Done = true; break; }
                var top = c.m_Stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { Engine.Report(e); c.m_Done = true; break; }
                if (!moved)
                {
                    c.m_Stack.Pop();
                    if (c.m_Stack.Count == 0) c.m_Done = true;
                    continue;
                }
                if (top is CustomYieldInstruction) { c.m_Wait = null; return; }
                var cur = top.Current;
                switch (cur)
                {
                    case IEnumerator nested: c.m_Stack.Push(nested); continue;
                    case Coroutine co: if (co.m_Done) continue; c.m_Wait = co; return;
                    case AsyncOperation op: if (op.isDone) continue; c.m_Wait = op; return;
                    case WaitForSeconds w: c.m_Wait = w; c.m_Until = Time.s_Time + w.m_Seconds; return;
                    case WaitForFixedUpdate f: c.m_Wait = f; return;
                    case WaitForEndOfFrame f: c.m_Wait = f; return;
                    default: c.m_Wait = null; return;
                }
            }
            m_All.Remove(c);
        }

        internal void Resume(Phase phase)
        {
            int frame = Time.frameCount;
            foreach (var c in m_All.ToArray())
            {
                if (c.m_Done) { m_All.Remove(c); continue; }
                if (!Object.Alive(c.m_Owner) || !c.m_Owner.m_GameObject.activeInHierarchy) { c.m_Done = true; m_All.Remove(c); continue; }
                bool ready;
                switch (c.m_Wait)
                {
                    case WaitForFixedUpdate _: ready = phase == Phase.Fixed; break;
                    case WaitForEndOfFrame _: ready = phase == Phase.EndOfFrame; break;
                    default:
                        if (phase != Phase.Update || c.m_LastFrame == frame) { ready = false; break; }
                        switch (c.m_Wait)
                        {
                            case null: ready = true; break;
                            case WaitForSeconds _: ready = Time.s_Time + 1e-6 >= c.m_Until; break;
                            case Coroutine co: ready = co.m_Done; break;
                            case AsyncOperation op: ready = op.isDone; break;
                            default: ready = true; break;
                        }
                        break;
                }
                if (!ready) continue;
                c.m_LastFrame = frame;
                Run(c);
            }
        }
    }

    /// <summary>Pending Invoke / InvokeRepeating calls.</summary>
    internal sealed class InvokeList
    {
        sealed class Entry { public MonoBehaviour owner; public string name; public double due; public float rate; public bool dead; }
        readonly List<Entry> m_All = new List<Entry>();

        internal void Add(MonoBehaviour mb, string name, float time, float rate)
        {
            if (Engine.FindMethod(mb.GetType(), name, 0) == null) { Debug.LogError("Trying to Invoke method: " + mb.GetType().Name + "." + name + " couldn't be called."); return; }
            m_All.Add(new Entry { owner = mb, name = name, due = Time.s_Time + Math.Max(0, time), rate = rate });
        }
        internal void Cancel(MonoBehaviour mb, string name) { foreach (var e in m_All) if (ReferenceEquals(e.owner, mb) && (name == null || e.name == name)) e.dead = true; m_All.RemoveAll(e => e.dead); }
        internal bool Has(MonoBehaviour mb, string name) => m_All.Exists(e => !e.dead && ReferenceEquals(e.owner, mb) && (name == null || e.name == name));
        internal void Clear() => m_All.Clear();

        internal void Run()
        {
            foreach (var e in m_All.ToArray())
            {
                if (e.dead) continue;
                if (!Object.Alive(e.owner)) { e.dead = true; continue; }
                if (Time.s_Time + 1e-6 < e.due) continue;
                if (e.rate > 0) e.due += Math.Max(e.rate, 1e-5f); else e.dead = true;
                Engine.Call(e.owner, Engine.FindMethod(e.owner.GetType(), e.name, 0), null);
            }
            m_All.RemoveAll(e => e.dead);
        }
    }
}
