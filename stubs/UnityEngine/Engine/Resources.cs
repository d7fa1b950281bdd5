// Stand-in for the Unity engine: Resources (assets registered by the start program or tests, and text files from the
// Resources folder on disk; a missing asset is null, as in the engine) and TextAsset.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly byte[] data;

        public TextAsset() : this("") { }
        public TextAsset(string text) { data = Encoding.UTF8.GetBytes(text); }
        public TextAsset(byte[] bytes) { data = bytes; }

        public byte[] bytes { get { return data; } }
        public string text { get { return Encoding.UTF8.GetString(data).TrimStart('\uFEFF'); } }
        public override string ToString() { return text; }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);

        // The Resources folder: <Application.dataPath>/Resources.
        public static string Folder { get { return Path.Combine(Application.dataPath, "Resources"); } }

        // Registers an asset under a Resources path (without extension), as the project's Resources folder would hold it.
        public static void Register(string path, Object asset) { assets[path] = asset; }

        // A new prefab (an asset GameObject: its scripts don't run, it isn't found in the scene) registered under path;
        // the caller adds its components and children (children: new GameObject, then SetParent(prefab.transform, false), then AddComponent).
        public static GameObject CreatePrefab(string path)
        {
            GameObject prefab = new GameObject(Path.GetFileName(path), 0);
            Register(path, prefab);
            return prefab;
        }

        // A registered asset by its file name (the last part of its path), as asset bundles name their assets.
        internal static Object FindRegistered(string fileName, Type type)
        {
            foreach (KeyValuePair<string, Object> kv in assets)
                if (Path.GetFileName(kv.Key).Equals(fileName, StringComparison.OrdinalIgnoreCase))
                {
                    Object found = Load(kv.Key, type);
                    if (found != null)
                        return found;
                }
            return null;
        }

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
        public static Object Load(string path, Type systemTypeInstance)
        {
            Object asset;
            if (assets.TryGetValue(path, out asset) && asset != null)
            {
                if (systemTypeInstance.IsInstanceOfType(asset))
                    return asset;
                if (asset is GameObject && typeof(Component).IsAssignableFrom(systemTypeInstance))
                    return ((GameObject)asset).GetComponent(systemTypeInstance);
                return null;
            }
            if (!systemTypeInstance.IsAssignableFrom(typeof(TextAsset)))
                return null;
            string file = FindFile(path);
            if (file == null)
                return null;
            TextAsset text = new TextAsset(File.ReadAllBytes(file));
            text.name = Path.GetFileName(path);
            return text;
        }

        static string FindFile(string path)
        {
            string full = Path.Combine(Folder, path);
            string dir = Path.GetDirectoryName(full);
            if (!Directory.Exists(dir))
                return null;
            foreach (string f in Directory.GetFiles(dir, Path.GetFileName(full) + ".*"))
                if (Path.GetFileNameWithoutExtension(f).Equals(Path.GetFileName(full), StringComparison.OrdinalIgnoreCase) && !f.EndsWith(".meta"))
                    return f;
            return File.Exists(full) ? full : null;
        }

        public static ResourceRequest LoadAsync(string path) { return LoadAsync(path, typeof(Object)); }
        public static ResourceRequest LoadAsync<T>(string path) where T : Object { return LoadAsync(path, typeof(T)); }
        public static ResourceRequest LoadAsync(string path, Type type)
        {
            ResourceRequest request = new ResourceRequest();
            request.loaded = Load(path, type);
            request.SetDone();
            return request;
        }

        public static void UnloadAsset(Object assetToUnload) { }

        public static AsyncOperation UnloadUnusedAssets()
        {
            AsyncOperation op = new AsyncOperation();
            op.SetDone();
            return op;
        }
    }
}
