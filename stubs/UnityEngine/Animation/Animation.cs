// Stand-in for Unity's animation system: Animator (parameters, current state, controller), its controllers, state info and StateMachineBehaviour, and Animation Rigging's TwoBoneIKConstraint; it animates nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Animation asset placeholder.</summary>
    public class AnimationClip : Object { }

    /// <summary>Controller asset. `behaviours` (stand-in only) are the StateMachineBehaviours of its states.</summary>
    public class RuntimeAnimatorController : Object { public List<StateMachineBehaviour> behaviours = new List<StateMachineBehaviour>(); }
    public class AnimatorOverrideController : RuntimeAnimatorController { }

    /// <summary>Script attached to controller states; the Animator calls it when a state is left.</summary>
    public abstract class StateMachineBehaviour : Object
    {
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    public struct AnimatorStateInfo
    {
        readonly string state;
        internal AnimatorStateInfo(string state) { this.state = state; }
        /// <summary>True for the state's name or its "Base Layer." path.</summary>
        public bool IsName(string name) => name == state || name == "Base Layer." + state;
    }

    public struct AnimatorClipInfo { public AnimationClip clip; public float weight; }

    /// <summary>Holds its parameters (bools and triggers) and the state last played; a new controller starts both afresh.</summary>
    public class Animator : Behaviour
    {
        [SerializeField] RuntimeAnimatorController controller;
        [System.NonSerialized] State st;
        /// <summary>Runtime state, not copied by Instantiate: a copy starts afresh, as in Unity.</summary>
        class State { public string name = ""; public Dictionary<string, bool> values = new Dictionary<string, bool>(); }
        State St => st ??= new State();
        Dictionary<string, bool> Values => St.values;

        public RuntimeAnimatorController runtimeAnimatorController
        {
            get => controller;
            set { if (value == controller) return; controller = value; st = null; }
        }

        public void SetBool(string name, bool value) => Values[name] = value;
        public bool GetBool(string name) => Values.TryGetValue(name, out var v) && v;
        public void SetTrigger(string name) => Values[name] = true;
        public void ResetTrigger(string name) => Values[name] = false;

        /// <summary>Switches to the state; leaving the old one calls the controller's OnStateExit.</summary>
        public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity)
        {
            if (stateName == St.name) return;
            var left = new AnimatorStateInfo(St.name);
            St.name = stateName;
            if (controller != null) foreach (var b in controller.behaviours.ToArray()) b.OnStateExit(this, left, 0);
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo(St.name);
        /// <summary>The current state plays one clip of the state's name.</summary>
        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex) => new[] { new AnimatorClipInfo { clip = new AnimationClip { name = St.name }, weight = 1f } };
    }
}

namespace UnityEngine.Animations.Rigging
{
    /// <summary>Two-bone IK constraint: holds its blend weight.</summary>
    public class TwoBoneIKConstraint : MonoBehaviour { public float weight = 1f; }
}
