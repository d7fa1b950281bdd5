// Stand-in for the Unity engine: asset bundles. The engine's binary bundle format is not read; a bundle here is a UTF-8
// JSON document (written by the server stand-in or placed in Resources):
//   { "files":   { "<asset name>": "<base64 bytes>" },                 -> TextAssets
//     "objects": [ "<asset name>" ],                                   -> assets registered with Resources (by file name)
//     "bundles": { "<bundle>": { "hash": "<32 hex>", "dependencies": [ "<bundle>" ] } } }  -> the "AssetBundleManifest" asset
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    public struct Hash128
    {
        readonly uint u0, u1, u2, u3;

        public Hash128(uint u32_0, uint u32_1, uint u32_2, uint u32_3) { u0 = u32_0; u1 = u32_1; u2 = u32_2; u3 = u32_3; }

        public bool isValid { get { return (u0 | u1 | u2 | u3) != 0; } }
        public override string ToString() { return string.Format("{0:x8}{1:x8}{2:x8}{3:x8}", u0, u1, u2, u3); }
        public static Hash128 Parse(string hashString)
        {
            string s = (hashString ?? "").PadRight(32, '0');
            Func<int, uint> part = i => Convert.ToUInt32(s.Substring(i * 8, 8), 16);
            return new Hash128(part(0), part(1), part(2), part(3));
        }
        public override bool Equals(object obj) { return obj is Hash128 && this == (Hash128)obj; }
        public override int GetHashCode() { return (int)(u0 ^ u1 ^ u2 ^ u3); }
        public static bool operator ==(Hash128 a, Hash128 b) { return a.u0 == b.u0 && a.u1 == b.u1 && a.u2 == b.u2 && a.u3 == b.u3; }
        public static bool operator !=(Hash128 a, Hash128 b) { return !(a == b); }
    }

    public class AssetBundleManifest : Object
    {
        internal readonly Dictionary<string, KeyValuePair<Hash128, string[]>> bundles = new Dictionary<string, KeyValuePair<Hash128, string[]>>();

        public Hash128 GetAssetBundleHash(string assetBundleName)
        {
            KeyValuePair<Hash128, string[]> entry;
            return bundles.TryGetValue(assetBundleName, out entry) ? entry.Key : new Hash128();
        }
        /// <summary>
        /// Private here, whereas Unity exposes GetDirectDependencies publicly; only
        /// GetAllDependencies reaches it.
        /// </summary>
        string[] GetDirectDependencies(string assetBundleName)
        {
            KeyValuePair<Hash128, string[]> entry;
            return bundles.TryGetValue(assetBundleName, out entry) ? entry.Value : new string[0];
        }
        public string[] GetAllDependencies(string assetBundleName)
        {
            List<string> all = new List<string>();
            Queue<string> queue = new Queue<string>(GetDirectDependencies(assetBundleName));
            while (queue.Count > 0)
            {
                string next = queue.Dequeue();
                if (all.Contains(next))
                    continue;
                all.Add(next);
                foreach (string d in GetDirectDependencies(next))
                    queue.Enqueue(d);
            }
            return all.ToArray();
        }
    }

    public class AssetBundleRequest : AsyncOperation
    {
        internal Object loaded;
        public Object asset { get { return loaded; } }
    }

    public class AssetBundle : Object
    {
        readonly Dictionary<string, byte[]> files = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);
        readonly List<string> objects = new List<string>();
        AssetBundleManifest manifest;

        public static AssetBundle LoadFromMemory(byte[] binary)
        {
            AssetBundle bundle = new AssetBundle();
            try
            {
                using (JsonDocument doc = JsonDocument.Parse(binary))
                {
                    JsonElement root = doc.RootElement, part;
                    if (root.TryGetProperty("files", out part))
                        foreach (JsonProperty f in part.EnumerateObject())
                            bundle.files[f.Name] = Convert.FromBase64String(f.Value.GetString());
                    if (root.TryGetProperty("objects", out part))
                        foreach (JsonElement o in part.EnumerateArray())
                            bundle.objects.Add(o.GetString());
                    if (root.TryGetProperty("bundles", out part))
                    {
                        bundle.manifest = new AssetBundleManifest { name = "AssetBundleManifest" };
                        foreach (JsonProperty b in part.EnumerateObject())
                        {
                            List<string> deps = new List<string>();
                            JsonElement d, h;
                            if (b.Value.TryGetProperty("dependencies", out d))
                                foreach (JsonElement e in d.EnumerateArray())
                                    deps.Add(e.GetString());
                            Hash128 hash = b.Value.TryGetProperty("hash", out h) ? Hash128.Parse(h.GetString()) : new Hash128();
                            bundle.manifest.bundles[b.Name] = new KeyValuePair<Hash128, string[]>(hash, deps.ToArray());
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Debug.LogError("Failed to read data for the AssetBundle: " + e.Message);
                return null;
            }
            return bundle;
        }

        /// <summary>
        /// Names come back as written in the JSON, not as the lower-cased asset paths Unity gives.
        /// </summary>
        public string[] GetAllAssetNames()
        {
            List<string> names = new List<string>(files.Keys);
            names.AddRange(objects);
            return names.ToArray();
        }

        public bool Contains(string name) { return Find(name, typeof(Object)) != null; }

        public Object LoadAsset(string name) { return LoadAsset(name, typeof(Object)); }
        public T LoadAsset<T>(string name) where T : Object { return (T)LoadAsset(name, typeof(T)); }
        public Object LoadAsset(string name, Type type)
        {
            if (destroyed)
                return null;
            return Find(name, type);
        }

        Object Find(string name, Type type)
        {
            if (manifest != null && name == "AssetBundleManifest" && type.IsAssignableFrom(typeof(AssetBundleManifest)))
                return manifest;
            string wanted = Path.GetFileNameWithoutExtension(name);
            foreach (KeyValuePair<string, byte[]> f in files)
                if ((f.Key.Equals(name, StringComparison.OrdinalIgnoreCase) || Path.GetFileNameWithoutExtension(f.Key).Equals(wanted, StringComparison.OrdinalIgnoreCase))
                    && type.IsAssignableFrom(typeof(TextAsset)))
                    return new TextAsset(f.Value) { name = Path.GetFileNameWithoutExtension(f.Key) };
            foreach (string o in objects)
                if (o.Equals(name, StringComparison.OrdinalIgnoreCase) || Path.GetFileNameWithoutExtension(o).Equals(wanted, StringComparison.OrdinalIgnoreCase))
                    return Resources.FindRegistered(Path.GetFileNameWithoutExtension(o), type);
            return null;
        }

        public AssetBundleRequest LoadAssetAsync(string name) { return LoadAssetAsync(name, typeof(Object)); }
        public AssetBundleRequest LoadAssetAsync<T>(string name) where T : Object { return LoadAssetAsync(name, typeof(T)); }
        /// <summary>
        /// The request is marked done before it is returned, whereas Unity completes it over later
        /// frames.
        /// </summary>
        public AssetBundleRequest LoadAssetAsync(string name, Type type)
        {
            AssetBundleRequest request = new AssetBundleRequest();
            request.loaded = LoadAsset(name, type);
            request.SetDone();
            return request;
        }

        /// <summary>
        /// The argument is ignored and objects already loaded stay alive, while Unity destroys them
        /// too when it is true; only later LoadAsset calls are stopped, giving null.
        /// </summary>
        public void Unload(bool unloadAllLoadedObjects) { destroyed = true; }
    }
}
