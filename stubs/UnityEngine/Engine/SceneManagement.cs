// Stand-in for the Unity engine: scenes. There are no scene files: loading a scene destroys the objects of the active
// scene (but those kept by DontDestroyOnLoad; all their scripts are disabled before any is destroyed) and hands the
// scene's name to the start program (SceneManager.SceneBuilder), which creates its root objects.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        internal int handle;

        public string name { get { return SceneManager.NameOf(handle); } }
        public int buildIndex { get { return SceneManager.GetBuildIndex(name); } }
        public bool isLoaded { get { return SceneManager.NameOf(handle) != null; } }
        public bool IsValid() { return isLoaded; }
        public override int GetHashCode() { return handle; }
        public override bool Equals(object other) { return other is Scene && ((Scene)other).handle == handle; }
        public static bool operator ==(Scene a, Scene b) { return a.handle == b.handle; }
        public static bool operator !=(Scene a, Scene b) { return a.handle != b.handle; }
    }

    public static class SceneManager
    {
        internal const int DontDestroyHandle = -1;
        internal static int ActiveHandle = 1;
        internal static int Building;
        static int lastHandle = 1;
        static readonly Dictionary<int, string> loaded = new Dictionary<int, string> { { 1, "Main" }, { DontDestroyHandle, "DontDestroyOnLoad" } };
        static readonly List<KeyValuePair<AsyncOperation, Action>> pending = new List<KeyValuePair<AsyncOperation, Action>>();

        // The scenes of the build settings, in order (set by the start program); while empty any name loads.
        public static readonly List<string> BuildScenes = new List<string>();

        // Creates the root objects of the scene being loaded (set by the start program); called with the scene's name.
        public static Action<string> SceneBuilder;

        public static int sceneCountInBuildSettings { get { return BuildScenes.Count; } }

        public static Scene GetActiveScene() { return new Scene { handle = ActiveHandle }; }

        internal static Scene SceneOf(int handle) { return new Scene { handle = handle }; }
        internal static string NameOf(int handle)
        {
            string n;
            return loaded.TryGetValue(handle, out n) ? n : null;
        }
        internal static int GetBuildIndex(string sceneName)
        {
            return BuildScenes.Count == 0 && sceneName != null ? 0 : BuildScenes.IndexOf(sceneName);
        }

        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }
        public static void LoadScene(int sceneBuildIndex) { LoadScene(BuildScenes[sceneBuildIndex], LoadSceneMode.Single); }
        public static void LoadScene(string sceneName, LoadSceneMode mode) { LoadSceneAsync(sceneName, mode); }

        public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { return LoadSceneAsync(BuildScenes[sceneBuildIndex], LoadSceneMode.Single); }
        // Loads at the start of the next frame (once allowSceneActivation is true), as the engine does.
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            if (GetBuildIndex(sceneName) < 0)
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings.");
                return null;
            }
            AsyncOperation op = new AsyncOperation();
            op.progress = 0.9f;
            pending.Add(new KeyValuePair<AsyncOperation, Action>(op, () => Load(sceneName, mode)));
            return op;
        }

        internal static void ClearPendingLoads() { pending.Clear(); }

        internal static void ProcessPendingLoads()
        {
            foreach (KeyValuePair<AsyncOperation, Action> p in pending.ToArray())
            {
                if (!p.Key.allowSceneActivation)
                    continue;
                pending.Remove(p);
                p.Value();
                p.Key.SetDone();
            }
        }

        static void Load(string sceneName, LoadSceneMode mode)
        {
            if (mode == LoadSceneMode.Single)
            {
                GameObject.DestroyTrees(GameObject.LiveObjects().FindAll(go => go.transform.parent == null && go.sceneHandle != DontDestroyHandle));
                foreach (int h in new List<int>(loaded.Keys))
                    if (h != DontDestroyHandle)
                        loaded.Remove(h);
            }
            int handle = ++lastHandle, previous = ActiveHandle;
            loaded[handle] = sceneName;
            ActiveHandle = handle;
            // As in the engine, the scene's objects wake once the whole scene is there (each finds the others).
            Building++;
            try
            {
                if (SceneBuilder != null)
                    SceneBuilder(sceneName);
                else
                    Debug.LogWarning("Scene '" + sceneName + "' loaded empty: no SceneBuilder is set.");
            }
            finally
            {
                Building--;
            }
            foreach (GameObject go in GameObject.LiveObjects())
                if (go.transform.parent == null && go.sceneHandle == handle)
                    go.RefreshTree();
            if (mode == LoadSceneMode.Additive)
                ActiveHandle = previous;
            Scene scene = SceneOf(handle);
            foreach (GameObject go in GameObject.LiveObjects())
                foreach (Component c in go.components.ToArray())
                    if (c is MonoBehaviour && ((MonoBehaviour)c).awoken && !c.destroyed)
                        ((MonoBehaviour)c).Call("OnLevelWasLoaded", scene.buildIndex);
        }
    }
}
