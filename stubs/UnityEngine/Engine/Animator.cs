// Stand-in for the Unity engine: Animator, its controller and StateMachineBehaviour. No animation is played; the controller
// is a state machine whose states, behaviours and transitions the start program or tests register, as the engine's
// controller asset would hold them. Each Animator gets its own copies of the states' behaviours (as the engine does) and,
// once a frame after Update, enters its default state, takes the first transition whose trigger or condition holds
// (OnStateEnter of the next state, then OnStateExit of the last, as the engine calls them) or calls OnStateUpdate.
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// Registers each Animator that becomes active and enabled in a shared list, which one
    /// per-frame callback steps. A step enters the requested or first state when none is current.
    /// Otherwise it advances timeInState by deltaTime times speed, takes a Play request or else the
    /// first matching transition (consuming its trigger), and when neither applies calls
    /// OnStateUpdate on the state's behaviour copies. Copies are made lazily per controller and
    /// dropped when the controller changes or the Animator is disabled or destroyed. Exceptions
    /// thrown by behaviours are logged and do not stop the step.
    /// </summary>
    public class RuntimeAnimatorController : Object
    {
        internal class State
        {
            public string name;
            public float length;
            public List<StateMachineBehaviour> behaviours;
        }

        internal class Transition
        {
            public string from, to, trigger;
            public Func<Animator, bool> condition;
        }

        internal List<State> states = new List<State>();
        internal List<Transition> transitions = new List<Transition>();

        // Adds a state of the base layer; the first added is the default state.
        public void AddState(string stateName, params StateMachineBehaviour[] behaviours) { AddState(stateName, 1f, behaviours); }
        public void AddState(string stateName, float length, params StateMachineBehaviour[] behaviours)
        {
            states.Add(new State { name = stateName, length = length, behaviours = new List<StateMachineBehaviour>(behaviours) });
        }

        // A transition taken when the trigger is set (from == null: from any state).
        public void AddTransition(string from, string to, string trigger) { transitions.Add(new Transition { from = from, to = to, trigger = trigger }); }
        // A transition taken when the condition holds (parameters, or the state's normalizedTime for an exit time).
        public void AddTransition(string from, string to, Func<Animator, bool> condition) { transitions.Add(new Transition { from = from, to = to, condition = condition }); }

        internal State Find(string stateName)
        {
            int hash = Animator.StringToHash(stateName);
            return states.Find(s => s.name == stateName || Animator.StringToHash(s.name) == hash || "Base Layer." + s.name == stateName);
        }
    }

    public struct AnimatorStateInfo
    {
        internal string name;
        public float length { get; internal set; }
        public float normalizedTime { get; internal set; }
        public float speed { get; internal set; }
        /// <summary>
        /// Always false here, whatever the state. The engine reports the clip's loop setting.
        /// </summary>
        public bool loop { get { return false; } }
        public int shortNameHash { get { return Animator.StringToHash(name ?? ""); } }
        public int fullPathHash { get { return Animator.StringToHash("Base Layer." + name); } }
        public bool IsName(string stateName) { return name != null && (stateName == name || stateName == "Base Layer." + name); }
    }

    public abstract class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateMachineEnter(Animator animator, int stateMachinePathHash) { }
        public virtual void OnStateMachineExit(Animator animator, int stateMachinePathHash) { }
    }

    public class Animator : Behaviour
    {
        static readonly List<Animator> animators = new List<Animator>();

        RuntimeAnimatorController controller;
        [NonSerialized]
        Dictionary<RuntimeAnimatorController.State, List<StateMachineBehaviour>> instances;
        readonly Dictionary<int, object> parameters = new Dictionary<int, object>();
        readonly HashSet<int> triggers = new HashSet<int>();
        [NonSerialized]
        RuntimeAnimatorController.State current;
        [NonSerialized]
        string requestedState;
        [NonSerialized]
        float timeInState;

        public float speed { get; set; } = 1f;

        public RuntimeAnimatorController runtimeAnimatorController
        {
            get { return controller; }
            set
            {
                controller = value;
                instances = null;
                current = null;
            }
        }

        internal override void RefreshState()
        {
            if (!isActiveAndEnabled)
            {
                current = null;
                DestroyBehaviours();
                return;
            }
            if (!animators.Contains(this))
            {
                if (animators.Count == 0)
                    PlayerLoop.AddPerFrame(UpdateAll);
                animators.Add(this);
            }
        }

        static void UpdateAll()
        {
            animators.RemoveAll(a => a.destroyed);
            foreach (Animator a in animators.ToArray())
                if (!a.destroyed && a.isActiveAndEnabled && a.controller != null)
                    a.Step();
        }

        // The behaviours of each state of this Animator (copies of the controller's).
        Dictionary<RuntimeAnimatorController.State, List<StateMachineBehaviour>> Instances
        {
            get
            {
                if (instances == null)
                {
                    instances = new Dictionary<RuntimeAnimatorController.State, List<StateMachineBehaviour>>();
                    if (controller != null)
                        foreach (RuntimeAnimatorController.State s in controller.states)
                            instances[s] = s.behaviours.ConvertAll(b => Instantiate(b));
                }
                return instances;
            }
        }

        void Step()
        {
            if (current == null)
            {
                RuntimeAnimatorController.State first = requestedState != null ? controller.Find(requestedState) : null;
                requestedState = null;
                if (first == null && controller.states.Count > 0)
                    first = controller.states[0];
                if (first != null)
                    Switch(first);
                return;
            }
            timeInState += Time.deltaTime * speed;
            RuntimeAnimatorController.State next = null;
            if (requestedState != null)
            {
                next = controller.Find(requestedState);
                requestedState = null;
            }
            if (next == null)
                foreach (RuntimeAnimatorController.Transition t in controller.transitions)
                {
                    if (t.from != null && t.from != current.name)
                        continue;
                    bool take = t.trigger != null ? triggers.Contains(StringToHash(t.trigger)) : t.condition(this);
                    if (!take)
                        continue;
                    if (t.trigger != null)
                        triggers.Remove(StringToHash(t.trigger));
                    next = controller.Find(t.to);
                    break;
                }
            if (next != null)
            {
                Switch(next);
                return;
            }
            AnimatorStateInfo info = Info(current);
            foreach (StateMachineBehaviour b in Instances[current].ToArray())
                Notify(() => b.OnStateUpdate(this, info, 0));
        }

        void Switch(RuntimeAnimatorController.State next)
        {
            RuntimeAnimatorController.State previous = current;
            AnimatorStateInfo last = previous == null ? default(AnimatorStateInfo) : Info(previous);
            current = next;
            timeInState = 0f;
            AnimatorStateInfo info = Info(next);
            foreach (StateMachineBehaviour b in Instances[next].ToArray())
                Notify(() => b.OnStateEnter(this, info, 0));
            if (previous != null)
                foreach (StateMachineBehaviour b in Instances[previous].ToArray())
                    Notify(() => b.OnStateExit(this, last, 0));
        }

        // The behaviours' copies go as the engine destroys them when the Animator is disabled (or its object deactivated)
        // or destroyed: OnDisable, then OnDestroy. Enabled again, it makes new copies and enters its default state.
        internal override void BeforeDestroy()
        {
            base.BeforeDestroy();
            DestroyBehaviours();
        }

        void DestroyBehaviours()
        {
            if (instances == null)
                return;
            foreach (List<StateMachineBehaviour> list in instances.Values)
                foreach (StateMachineBehaviour b in list)
                    foreach (string n in new[] { "OnDisable", "OnDestroy" })
                    {
                        System.Reflection.MethodInfo m = MonoBehaviour.FindMethod(b.GetType(), n, 0);
                        if (m != null)
                            Notify(() => m.Invoke(b, null));
                    }
            instances = null;
        }

        void Notify(Action call)
        {
            try
            {
                call();
            }
            catch (Exception e)
            {
                Debug.LogException(e, this);
            }
        }

        AnimatorStateInfo Info(RuntimeAnimatorController.State s)
        {
            return new AnimatorStateInfo { name = s.name, length = s.length, speed = speed, normalizedTime = s.length > 0f ? timeInState / s.length : 1f };
        }

        /// <summary>
        /// layerIndex is ignored: there is only the base layer.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return current == null ? default(AnimatorStateInfo) : Info(current);
        }

        /// <summary>
        /// Always false, as switches here are instant. The engine returns true while a cross-fade
        /// is under way.
        /// </summary>
        public bool IsInTransition(int layerIndex) { return false; }

        public T GetBehaviour<T>() where T : StateMachineBehaviour
        {
            T[] all = GetBehaviours<T>();
            return all.Length > 0 ? all[0] : null;
        }

        public T[] GetBehaviours<T>() where T : StateMachineBehaviour
        {
            List<T> found = new List<T>();
            if (controller != null)
                foreach (RuntimeAnimatorController.State s in controller.states)
                    foreach (StateMachineBehaviour b in Instances[s])
                        if (b is T)
                            found.Add((T)b);
            return found.ToArray();
        }

        // Switches to the named state at the next animator update.
        public void Play(string stateName) { requestedState = stateName; }
        public void Play(string stateName, int layer) { requestedState = stateName; }
        /// <summary>
        /// normalizedTime is ignored: the state starts from zero. The engine would start it at that
        /// point.
        /// </summary>
        public void Play(string stateName, int layer, float normalizedTime) { requestedState = stateName; }
        /// <summary>
        /// No blend: the state switches outright at the next step, and transitionDuration is
        /// ignored.
        /// </summary>
        public void CrossFade(string stateName, float transitionDuration) { requestedState = stateName; }

        public void SetTrigger(string name) { triggers.Add(StringToHash(name)); }
        public void SetTrigger(int id) { triggers.Add(id); }
        public void ResetTrigger(string name) { triggers.Remove(StringToHash(name)); }
        public void ResetTrigger(int id) { triggers.Remove(id); }
        public void SetBool(string name, bool value) { parameters[StringToHash(name)] = value; }
        public void SetBool(int id, bool value) { parameters[id] = value; }
        public bool GetBool(string name) { return Get(StringToHash(name), false); }
        public bool GetBool(int id) { return Get(id, false); }
        public void SetInteger(string name, int value) { parameters[StringToHash(name)] = value; }
        public void SetInteger(int id, int value) { parameters[id] = value; }
        public int GetInteger(string name) { return Get(StringToHash(name), 0); }
        public int GetInteger(int id) { return Get(id, 0); }
        public void SetFloat(string name, float value) { parameters[StringToHash(name)] = value; }
        public void SetFloat(int id, float value) { parameters[id] = value; }
        public float GetFloat(string name) { return Get(StringToHash(name), 0f); }
        public float GetFloat(int id) { return Get(id, 0f); }

        T Get<T>(int id, T fallback)
        {
            object v;
            return parameters.TryGetValue(id, out v) && v is T ? (T)v : fallback;
        }

        // CRC-32 of the name, as the engine hashes names.
        public static int StringToHash(string name)
        {
            uint crc = 0xFFFFFFFFu;
            foreach (byte b in Encoding.UTF8.GetBytes(name))
            {
                crc ^= b;
                for (int k = 0; k < 8; k++)
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320u : crc >> 1;
            }
            return (int)~crc;
        }
    }
}
