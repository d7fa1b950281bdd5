// Stand-in for the Unity engine: the base object types (Object, Component, Behaviour, MonoBehaviour, ScriptableObject).
// Identity and "destroyed means null", Instantiate / Destroy, the MonoBehaviour lifecycle (called by reflection, as the
// engine does), coroutines and Invoke; the player loop that drives them is PlayerLoop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public enum HideFlags { None = 0, HideAndDontSave = 61 }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class Object
    {
        static int lastId;
        readonly int instanceId = ++lastId;
        internal bool destroyed;
        string objectName = "";

        public virtual string name { get { return objectName; } set { objectName = value; } }
        public HideFlags hideFlags { get; set; }

        public override int GetHashCode() { return instanceId; }
        public override bool Equals(object other) { return other is Object ? this == (Object)other : other == null && destroyed; }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }

        public static Object Instantiate(Object original) { return Cloner.Clone(original, null, false, null, null); }
        public static Object Instantiate(Object original, Transform parent) { return Cloner.Clone(original, parent, false, null, null); }
        public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace) { return Cloner.Clone(original, parent, instantiateInWorldSpace, null, null); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Cloner.Clone(original, null, true, position, rotation); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent) { return Cloner.Clone(original, parent, true, position, rotation); }
        public static T Instantiate<T>(T original) where T : Object { return (T)Cloner.Clone(original, null, false, null, null); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Cloner.Clone(original, parent, false, null, null); }
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object { return (T)Cloner.Clone(original, parent, worldPositionStays, null, null); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Cloner.Clone(original, null, true, position, rotation); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object { return (T)Cloner.Clone(original, parent, true, position, rotation); }

        // Destroy takes effect at the end of the frame (or after t seconds; called between frames, before the next one);
        // DestroyImmediate at once.
        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t)
        {
            if (!IsNull(obj))
                PlayerLoop.ScheduleDestroy(obj, t);
        }
        public static void DestroyImmediate(Object obj) { DestroyImmediate(obj, false); }
        /// <summary>
        /// allowDestroyingAssets is ignored and any object, an asset included, is destroyed; Unity
        /// refuses to destroy an asset unless it is true.
        /// </summary>
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
        {
            if (!IsNull(obj))
                obj.DestroyNow();
        }
        public static void DestroyObject(Object obj) { Destroy(obj); }

        internal virtual void DestroyNow()
        {
            destroyed = true;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target is Component ? ((Component)target).gameObject : target as GameObject;
            if (go != null)
                go.transform.root.gameObject.sceneHandle = SceneManagement.SceneManager.DontDestroyHandle;
        }

        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
        public static Object FindObjectOfType(Type type)
        {
            foreach (Object o in FindAll(type))
                return o;
            return null;
        }
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> list = new List<T>();
            foreach (Object o in FindAll(typeof(T)))
                list.Add((T)o);
            return list.ToArray();
        }
        public static Object[] FindObjectsOfType(Type type) { return new List<Object>(FindAll(type)).ToArray(); }

        // Active objects of the loaded scenes (not assets), as the engine finds them.
        static IEnumerable<Object> FindAll(Type type)
        {
            foreach (GameObject go in GameObject.LiveObjects())
            {
                if (!go.activeInHierarchy)
                    continue;
                if (type.IsAssignableFrom(typeof(GameObject)))
                    yield return go;
                foreach (Component c in go.components.ToArray())
                    if (type.IsInstanceOfType(c) && !c.destroyed)
                        yield return c;
            }
        }
    }

    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        public override string name { get { return go.name; } set { go.name = value; } }
        public string tag { get { return go.tag; } set { go.tag = value; } }
        public bool CompareTag(string tag) { return go.CompareTag(tag); }

        public T GetComponent<T>() { return go.GetComponent<T>(); }
        public Component GetComponent(Type type) { return go.GetComponent(type); }
        public Component GetComponent(string type) { return go.GetComponent(type); }
        public T[] GetComponents<T>() { return go.GetComponents<T>(); }
        public void GetComponents<T>(List<T> results) { go.GetComponents(results); }
        public Component[] GetComponents(Type type) { return go.GetComponents(type); }
        public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive) { return go.GetComponentInChildren<T>(includeInactive); }
        public Component GetComponentInChildren(Type type) { return go.GetComponentInChildren(type); }
        public T[] GetComponentsInChildren<T>() { return go.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return go.GetComponentsInChildren<T>(includeInactive); }
        public void GetComponentsInChildren<T>(bool includeInactive, List<T> results) { go.GetComponentsInChildren(includeInactive, results); }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false) { return go.GetComponentsInChildren(type, includeInactive); }
        public T GetComponentInParent<T>() { return go.GetComponentInParent<T>(); }
        public Component GetComponentInParent(Type type) { return go.GetComponentInParent(type); }

        public void SendMessage(string methodName, SendMessageOptions options) { go.SendMessage(methodName, null, options); }
        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { go.SendMessage(methodName, value, options); }
        public void BroadcastMessage(string methodName, SendMessageOptions options) { go.BroadcastMessage(methodName, null, options); }
        public void BroadcastMessage(string methodName, object parameter = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { go.BroadcastMessage(methodName, parameter, options); }

        // Called when the object's activation, liveness or enabled state may have changed.
        internal virtual void RefreshState() { }

        internal override void DestroyNow()
        {
            if (destroyed)
                return;
            if (this is Transform)
            {
                Debug.LogError("Destroying the Transform component is not permitted; destroy the GameObject instead.");
                return;
            }
            BeforeDestroy();
            destroyed = true;
            go.components.Remove(this);
        }

        // OnDisable / OnDestroy and stopping what runs on the component.
        internal virtual void BeforeDestroy() { }

        // OnDisable alone: the engine disables a whole hierarchy (or a whole unloading scene) before it destroys any of it.
        internal virtual void DisableForDestroy() { }
    }

    public class Behaviour : Component
    {
        bool enabledFlag = true;

        public bool enabled
        {
            get { return enabledFlag; }
            set
            {
                if (enabledFlag == value)
                    return;
                enabledFlag = value;
                if (go != null)
                    RefreshState();
            }
        }

        public bool isActiveAndEnabled { get { return enabledFlag && go != null && go.activeInHierarchy && go.IsLive; } }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, onEnabled, started;
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();

        internal override void RefreshState()
        {
            if (destroyed)
                return;
            if (!go.activeInHierarchy || !go.IsLive)
            {
                StopAllCoroutines();
                if (onEnabled)
                {
                    onEnabled = false;
                    Call("OnDisable");
                }
                return;
            }
            if (!awoken)
            {
                if (SceneManagement.SceneManager.Building > 0)
                    return;
                awoken = true;
                PlayerLoop.Register(this);
                Call("Awake");
                if (destroyed || !go.activeInHierarchy)
                    return;
            }
            if (enabled && !onEnabled)
            {
                onEnabled = true;
                Call("OnEnable");
            }
            else if (!enabled && onEnabled)
            {
                onEnabled = false;
                Call("OnDisable");
            }
        }

        internal override void DisableForDestroy()
        {
            if (onEnabled)
            {
                onEnabled = false;
                Call("OnDisable");
            }
        }

        internal override void BeforeDestroy()
        {
            DisableForDestroy();
            StopAllCoroutines();
            PlayerLoop.CancelInvokes(this, null);
            if (awoken)
                Call("OnDestroy");
        }

        // Lifecycle and message methods, found on the script's class or its bases whatever their access, as the engine does.
        static readonly Dictionary<ValueTuple<Type, string, int>, MethodInfo> methods = new Dictionary<ValueTuple<Type, string, int>, MethodInfo>();

        internal static MethodInfo FindMethod(Type type, string methodName, int maxArgs)
        {
            ValueTuple<Type, string, int> key = ValueTuple.Create(type, methodName, maxArgs);
            MethodInfo found;
            lock (methods)
            {
                if (methods.TryGetValue(key, out found))
                    return found;
                for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject); t = t.BaseType)
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (m.Name == methodName && m.GetParameters().Length <= maxArgs && !m.IsGenericMethodDefinition)
                        {
                            found = m;
                            break;
                        }
                methods[key] = found;
            }
            return found;
        }

        internal bool HasMethod(string methodName) { return FindMethod(GetType(), methodName, 0) != null; }

        // Calls a lifecycle or message method; an exception is logged, as the engine does. Returns false if there is none.
        internal bool Call(string methodName, params object[] args)
        {
            MethodInfo m = FindMethod(GetType(), methodName, args.Length);
            if (m == null)
                return false;
            object[] callArgs = m.GetParameters().Length == 0 ? null : args;
            object result = null;
            try
            {
                result = m.Invoke(this, callArgs);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e, this);
            }
            if (result is IEnumerator && go != null && !destroyed)
                StartCoroutine((IEnumerator)result);
            return true;
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null)
                throw new NullReferenceException("routine is null");
            if (!go.activeInHierarchy || !go.IsLive)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine(this, routine);
            coroutines.Add(c);
            PlayerLoop.AddCoroutine(c);
            c.Step();
            return c;
        }
        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo m = FindMethod(GetType(), methodName, value == null ? 0 : 1);
            if (m == null)
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            IEnumerator routine = m.Invoke(this, m.GetParameters().Length == 0 ? null : new object[] { value }) as IEnumerator;
            Coroutine c = routine == null ? null : StartCoroutine(routine);
            if (c != null)
                c.methodName = methodName;
            return c;
        }

        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine c in coroutines.ToArray())
                if (c.routine == routine)
                    c.Stop();
        }
        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null && routine.owner == this)
                routine.Stop();
        }
        public void StopCoroutine(string methodName)
        {
            foreach (Coroutine c in coroutines.ToArray())
                if (c.methodName == methodName)
                    c.Stop();
        }
        public void StopAllCoroutines()
        {
            foreach (Coroutine c in coroutines.ToArray())
                c.Stop();
        }

        public void Invoke(string methodName, float time) { PlayerLoop.AddInvoke(this, methodName, time, -1f); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { PlayerLoop.AddInvoke(this, methodName, time, repeatRate); }
    }

    public class ScriptableObject : Object
    {
        public static ScriptableObject CreateInstance(Type type)
        {
            ScriptableObject so = (ScriptableObject)Activator.CreateInstance(type, true);
            so.name = "";
            so.RunAwake();
            return so;
        }
        public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }

        /// <summary>
        /// An exception thrown by Awake or OnEnable escapes CreateInstance here, wrapped in a
        /// TargetInvocationException; Unity logs an exception from these callbacks instead.
        /// </summary>
        internal void RunAwake()
        {
            foreach (string n in new[] { "Awake", "OnEnable" })
            {
                MethodInfo m = MonoBehaviour.FindMethod(GetType(), n, 0);
                if (m != null)
                    m.Invoke(this, null);
            }
        }
    }
}
