// Stand-in for the Unity engine: UnityEvent and UnityAction (the listeners set in the editor, which a prefab keeps and a copy
// calls on its own objects, then the runtime listeners, each in the order added), and the editor's tool that sets them.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
    public delegate void UnityAction<T0, T1, T2>(T0 arg0, T1 arg1, T2 arg2);
    public delegate void UnityAction<T0, T1, T2, T3>(T0 arg0, T1 arg1, T2 arg2, T3 arg3);

    public enum UnityEventCallState { Off, EditorAndRuntime, RuntimeOnly }

    // What a listener set in the editor is called with: the event's arguments, none, or an object or bool set with it.
    public enum PersistentListenerMode { EventDefined, Void, Object, Bool }

    // A listener set in the editor: a method of an object, by name (a copy of the prefab or scene calls its copy of the object).
    [Serializable]
    class PersistentCall
    {
        public Object target;
        public string methodName;
        public UnityEventCallState callState = UnityEventCallState.RuntimeOnly;
        public PersistentListenerMode mode = PersistentListenerMode.EventDefined;
        public Object objectArgument;
        public string objectArgumentTypeName;
        public bool boolArgument;
    }

    [Serializable]
    public abstract class UnityEventBase
    {
        [NonSerialized]
        readonly List<Delegate> calls = new List<Delegate>();
        readonly List<PersistentCall> persistentCalls = new List<PersistentCall>();

        protected void AddCall(Delegate call) { calls.Add(call); }
        protected void RemoveCall(Delegate call) { calls.Remove(call); }
        protected Delegate[] Calls { get { return calls.ToArray(); } }

        public void RemoveAllListeners() { calls.Clear(); }

        internal void AddPersistentCall(Object target, string methodName, PersistentListenerMode mode = PersistentListenerMode.EventDefined, Object argument = null, Type argumentType = null, bool boolArgument = false)
        {
            persistentCalls.Add(new PersistentCall { target = target, methodName = methodName, mode = mode, objectArgument = argument, objectArgumentTypeName = argumentType == null ? null : argumentType.AssemblyQualifiedName, boolArgument = boolArgument });
        }
        public int GetPersistentEventCount() { return persistentCalls.Count; }
        public void SetPersistentListenerState(int index, UnityEventCallState state) { persistentCalls[index].callState = state; }

        // Each with the event's arguments (a method taking the event's parameter types, as the editor's dynamic calls do), with
        // none, or with its object or bool.
        protected void InvokePersistentCalls(Type[] types, params object[] args)
        {
            foreach (PersistentCall call in persistentCalls.ToArray())
            {
                if (call.callState == UnityEventCallState.Off || call.target == null)
                    continue;
                Type[] callTypes = types;
                object[] callArgs = args;
                if (call.mode == PersistentListenerMode.Void)
                {
                    callTypes = Type.EmptyTypes;
                    callArgs = new object[0];
                }
                else if (call.mode == PersistentListenerMode.Object)
                {
                    callTypes = new[] { Type.GetType(call.objectArgumentTypeName) };
                    callArgs = new object[] { call.objectArgument };
                }
                else if (call.mode == PersistentListenerMode.Bool)
                {
                    callTypes = new[] { typeof(bool) };
                    callArgs = new object[] { call.boolArgument };
                }
                call.target.GetType().GetMethod(call.methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, callTypes, null).Invoke(call.target, callArgs);
            }
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) { AddCall(call); }
        public void RemoveListener(UnityAction call) { RemoveCall(call); }
        public void Invoke()
        {
            InvokePersistentCalls(Type.EmptyTypes);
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
            InvokePersistentCalls(new[] { typeof(T0) }, arg0);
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

namespace UnityEditor.Events
{
    // The editor's tool for the listeners a prefab or scene keeps: the start program sets its placeholders' button targets with it.
    public static class UnityEventTools
    {
        public static void AddPersistentListener(UnityEngine.Events.UnityEvent unityEvent, UnityEngine.Events.UnityAction call)
        {
            unityEvent.AddPersistentCall((UnityEngine.Object)call.Target, call.Method.Name);
        }

        public static void AddPersistentListener<T0>(UnityEngine.Events.UnityEvent<T0> unityEvent, UnityEngine.Events.UnityAction<T0> call)
        {
            unityEvent.AddPersistentCall((UnityEngine.Object)call.Target, call.Method.Name);
        }

        public static void AddVoidPersistentListener(UnityEngine.Events.UnityEventBase unityEvent, UnityEngine.Events.UnityAction call)
        {
            unityEvent.AddPersistentCall((UnityEngine.Object)call.Target, call.Method.Name, UnityEngine.Events.PersistentListenerMode.Void, null, null);
        }

        public static void AddObjectPersistentListener<T>(UnityEngine.Events.UnityEventBase unityEvent, UnityEngine.Events.UnityAction<T> call, T argument) where T : UnityEngine.Object
        {
            unityEvent.AddPersistentCall((UnityEngine.Object)call.Target, call.Method.Name, UnityEngine.Events.PersistentListenerMode.Object, argument, typeof(T));
        }

        public static void AddBoolPersistentListener(UnityEngine.Events.UnityEventBase unityEvent, UnityEngine.Events.UnityAction<bool> call, bool argument)
        {
            unityEvent.AddPersistentCall((UnityEngine.Object)call.Target, call.Method.Name, UnityEngine.Events.PersistentListenerMode.Bool, null, null, argument);
        }
    }
}
