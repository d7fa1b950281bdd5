// Stand-in for the Unity engine: UnityEvent and UnityAction (the listeners a prefab holds, then the runtime ones, invoked
// in the order added).
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
    public delegate void UnityAction<T0, T1, T2>(T0 arg0, T1 arg1, T2 arg2);
    public delegate void UnityAction<T0, T1, T2, T3>(T0 arg0, T1 arg1, T2 arg2, T3 arg3);

    public enum UnityEventCallState { Off, EditorAndRuntime, RuntimeOnly }

    [Serializable]
    public abstract class UnityEventBase
    {
        [NonSerialized]
        readonly List<Delegate> calls = new List<Delegate>();

        protected void AddCall(Delegate call) { calls.Add(call); }
        protected void RemoveCall(Delegate call) { calls.Remove(call); }
        protected Delegate[] Calls { get { return calls.ToArray(); } }

        public void RemoveAllListeners() { calls.Clear(); }

        // Listeners set in the editor (a method of an object, as the prefab file holds them; the start program's prefabs add
        // them): copied with the object, pointed at the copy.
        [Serializable]
        class PersistentCall
        {
            public UnityEngine.Object target;
            public string methodName;
            public UnityEventCallState state = UnityEventCallState.RuntimeOnly;
        }

        [UnityEngine.SerializeField] List<PersistentCall> persistentCalls = new List<PersistentCall>();

        public void AddPersistentListener(UnityEngine.Object target, string methodName)
        {
            persistentCalls.Add(new PersistentCall { target = target, methodName = methodName });
        }

        public int GetPersistentEventCount() { return persistentCalls.Count; }
        public void SetPersistentListenerState(int index, UnityEventCallState state) { persistentCalls[index].state = state; }

        protected void InvokePersistent()
        {
            foreach (PersistentCall call in persistentCalls.ToArray())
                if (call.state != UnityEventCallState.Off && call.target != null)
                    call.target.GetType().GetMethod(call.methodName, Type.EmptyTypes).Invoke(call.target, null);
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) { AddCall(call); }
        public void RemoveListener(UnityAction call) { RemoveCall(call); }
        public void Invoke()
        {
            InvokePersistent();
            foreach (Delegate d in Calls)
                ((UnityAction)d)();
        }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) { AddCall(call); }
        public void RemoveListener(UnityAction<T0> call) { RemoveCall(call); }
        public void Invoke(T0 arg0)
        {
            foreach (Delegate d in Calls)
                ((UnityAction<T0>)d)(arg0);
        }
    }

    [Serializable]
    public class UnityEvent<T0, T1> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1> call) { AddCall(call); }
        public void RemoveListener(UnityAction<T0, T1> call) { RemoveCall(call); }
        public void Invoke(T0 arg0, T1 arg1)
        {
            foreach (Delegate d in Calls)
                ((UnityAction<T0, T1>)d)(arg0, arg1);
        }
    }

    [Serializable]
    public class UnityEvent<T0, T1, T2> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1, T2> call) { AddCall(call); }
        public void RemoveListener(UnityAction<T0, T1, T2> call) { RemoveCall(call); }
        public void Invoke(T0 arg0, T1 arg1, T2 arg2)
        {
            foreach (Delegate d in Calls)
                ((UnityAction<T0, T1, T2>)d)(arg0, arg1, arg2);
        }
    }
}
