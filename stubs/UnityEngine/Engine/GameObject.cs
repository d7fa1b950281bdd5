// Stand-in for the Unity engine: GameObject (components, activation, tags, Find, messages).
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public enum PrimitiveType { Sphere, Capsule, Cylinder, Cube, Plane, Quad }

    public sealed class GameObject : Object
    {
        // Every GameObject not destroyed: those of the loaded scenes and the assets (prefabs, sceneHandle 0).
        static readonly List<GameObject> all = new List<GameObject>();

        internal readonly List<Component> components = new List<Component>();
        internal Transform tr;
        internal int sceneHandle;   // read on the root: the scene it belongs to, or 0 for an asset
        bool activeSelfFlag = true;
        string tagName = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, SceneManager.ActiveHandle) { }
        public GameObject(string name, params Type[] components) : this(name)
        {
            foreach (Type t in components)
                AddComponent(t);
        }
        internal GameObject(string name, int sceneHandle)
        {
            this.name = name;
            this.sceneHandle = sceneHandle;
            tr = new Transform();
            tr.go = this;
            components.Add(tr);
            all.Add(this);
        }

        public Transform transform { get { return tr; } }
        public GameObject gameObject { get { return this; } }
        /// <summary>
        /// Any int is stored here; Unity takes only layers 0 to 31 and logs an error for other
        /// values.
        /// </summary>
        public int layer { get; set; }
        /// <summary>
        /// Any string is taken as a tag, and CompareTag only compares strings; in Unity, setting or
        /// comparing a tag that is not defined in the tag manager gives an error.
        /// </summary>
        public string tag { get { return tagName; } set { tagName = value; } }
        public bool CompareTag(string tag) { return tagName == tag; }
        public Scene scene { get { return SceneManager.SceneOf(Root.sceneHandle); } }

        public bool activeSelf { get { return activeSelfFlag; } }
        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = tr; t != null; t = t.parent)
                    if (!t.go.activeSelfFlag)
                        return false;
                return true;
            }
        }

        internal GameObject Root { get { return tr.root.go; } }
        // In a loaded scene (not an asset), so its scripts run.
        internal bool IsLive { get { return !destroyed && Root.sceneHandle != 0; } }

        public void SetActive(bool value)
        {
            if (activeSelfFlag == value)
                return;
            activeSelfFlag = value;
            RefreshTree();
        }

        internal void RefreshTree()
        {
            foreach (Component c in components.ToArray())
                if (!c.destroyed)
                    c.RefreshState();
            foreach (Transform child in tr.children.ToArray())
                child.go.RefreshTree();
        }

        internal static List<GameObject> LiveObjects()
        {
            List<GameObject> list = new List<GameObject>();
            foreach (GameObject go in all)
                if (go.IsLive)
                    list.Add(go);
            return list;
        }

        /// <summary>
        /// Gives only an empty GameObject named after the type, with just its Transform; Unity also
        /// adds a MeshFilter, a MeshRenderer and a collider.
        /// </summary>
        public static GameObject CreatePrimitive(PrimitiveType type) { return new GameObject(type.ToString()); }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (Type req in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
                    if (req != null && GetComponent(req) == null)
                        AddComponent(req);
            if (typeof(Transform).IsAssignableFrom(type))
            {
                if (type.IsInstanceOfType(tr))
                    return tr;
                Transform nt = (Transform)Activator.CreateInstance(type, true);
                nt.go = this;
                tr.MoveTo(nt);
                components[0] = nt;
                tr = nt;
                return nt;
            }
            Component c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            components.Add(c);
            c.RefreshState();
            return c;
        }

        public T GetComponent<T>()
        {
            Component c = GetComponent(typeof(T));
            return c == null ? default(T) : (T)(object)c;
        }
        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (!c.destroyed && type.IsInstanceOfType(c))
                    return c;
            return null;
        }
        public Component GetComponent(string type)
        {
            foreach (Component c in components)
                if (!c.destroyed && c.GetType().Name == type)
                    return c;
            return null;
        }
        public T[] GetComponents<T>()
        {
            List<T> list = new List<T>();
            GetComponents(list);
            return list.ToArray();
        }
        public void GetComponents<T>(List<T> results)
        {
            results.Clear();
            Collect(typeof(T), results, false, false);
        }
        public Component[] GetComponents(Type type)
        {
            List<Component> list = new List<Component>();
            Collect(type, list, false, false);
            return list.ToArray();
        }

        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive)
        {
            Component c = GetComponentInChildren(typeof(T), includeInactive);
            return c == null ? default(T) : (T)(object)c;
        }
        public Component GetComponentInChildren(Type type) { return GetComponentInChildren(type, false); }
        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy)
                return null;
            Component found = GetComponent(type);
            for (int i = 0; found == null && i < tr.children.Count; i++)
                found = tr.children[i].go.GetComponentInChildren(type, includeInactive);
            return found;
        }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> list = new List<T>();
            Collect(typeof(T), list, true, includeInactive);
            return list.ToArray();
        }
        public void GetComponentsInChildren<T>(bool includeInactive, List<T> results)
        {
            results.Clear();
            Collect(typeof(T), results, true, includeInactive);
        }
        public void GetComponentsInChildren<T>(List<T> results) { GetComponentsInChildren(false, results); }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
        {
            List<Component> list = new List<Component>();
            Collect(type, list, true, includeInactive);
            return list.ToArray();
        }

        public T GetComponentInParent<T>()
        {
            Component c = GetComponentInParent(typeof(T));
            return c == null ? default(T) : (T)(object)c;
        }
        public Component GetComponentInParent(Type type)
        {
            for (Transform t = tr; t != null; t = t.parent)
            {
                Component c = t.go.activeInHierarchy ? t.go.GetComponent(type) : null;
                if (c != null)
                    return c;
            }
            return null;
        }

        void Collect<T>(Type type, List<T> results, bool children, bool includeInactive)
        {
            if (children && !includeInactive && !activeInHierarchy)
                return;
            foreach (Component c in components)
                if (!c.destroyed && type.IsInstanceOfType(c))
                    results.Add((T)(object)c);
            if (children)
                foreach (Transform child in tr.children)
                    child.go.Collect(type, results, true, includeInactive);
        }

        public static GameObject Find(string name)
        {
            string[] path = name.Trim('/').Split('/');
            foreach (GameObject go in LiveObjects())
            {
                if (go.name != path[0] || !go.activeInHierarchy || (name.StartsWith("/") && go.tr.parent != null))
                    continue;
                Transform t = go.tr;
                for (int i = 1; t != null && i < path.Length; i++)
                    t = t.Find(path[i]);
                if (t != null && t.go.activeInHierarchy)
                    return t.go;
            }
            return null;
        }

        public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
        public static GameObject FindGameObjectWithTag(string tag)
        {
            GameObject[] found = FindGameObjectsWithTag(tag);
            return found.Length > 0 ? found[0] : null;
        }
        /// <summary>
        /// A tag that is not defined simply finds nothing in this stub, unlike Unity, which throws
        /// for it.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            List<GameObject> list = new List<GameObject>();
            foreach (GameObject go in LiveObjects())
                if (go.tagName == tag && go.activeInHierarchy)
                    list.Add(go);
            return list.ToArray();
        }

        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            if (!Deliver(methodName, value) && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
        public void BroadcastMessage(string methodName, SendMessageOptions options) { BroadcastMessage(methodName, null, options); }
        public void BroadcastMessage(string methodName, object parameter = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool received = false;
            foreach (Transform t in tr.SelfAndDescendants())
                received |= t.go.Deliver(methodName, parameter);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
        }

        bool Deliver(string methodName, object value)
        {
            if (destroyed || !activeInHierarchy)
                return false;
            bool received = false;
            foreach (Component c in components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null && !mb.destroyed)
                    received |= value == null ? mb.Call(methodName) : mb.Call(methodName, value);
            }
            return received;
        }

        // Destroys the trees as the engine unloads a scene: every script of them is disabled before any is destroyed, and
        // every object of them goes, even one moved out of them meanwhile (into a kept object's pool, say).
        internal static void DestroyTrees(List<GameObject> roots)
        {
            List<Transform> objects = new List<Transform>();
            foreach (GameObject root in roots)
                objects.AddRange(root.tr.SelfAndDescendants());
            foreach (GameObject root in roots)
                root.DisableTree();
            foreach (Transform t in objects)
                t.go.DestroyNow();
        }

        void DisableTree()
        {
            if (destroyed)
                return;
            foreach (Transform t in tr.SelfAndDescendants())
                foreach (Component c in t.go.components.ToArray())
                    if (!c.destroyed)
                        c.DisableForDestroy();
        }

        internal override void DestroyNow()
        {
            if (destroyed)
                return;
            DisableTree();
            List<Transform> tree = tr.SelfAndDescendants();
            foreach (Transform t in tree)
                foreach (Component c in t.go.components.ToArray())
                    if (!c.destroyed)
                        c.BeforeDestroy();
            foreach (Transform t in tree)
            {
                foreach (Component c in t.go.components)
                    c.destroyed = true;
                t.go.destroyed = true;
                all.Remove(t.go);
            }
            if (tr.parent != null)
                tr.parent.children.Remove(tr);
        }
    }
}
