// Stand-in for the Unity engine: WWW, over real HTTP (System.Net.Http) or from a file (file:// URLs and paths), and the
// download cache of LoadFromCacheOrDownload (a folder under persistentDataPath).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        static readonly HttpClient client = new HttpClient();
        // The requests whose answer has come; the player loop makes them done between frames.
        static readonly List<WWW> arrived = new List<WWW>();

        readonly string requestUrl;
        byte[] data;
        string errorText;
        readonly bool local;
        volatile bool fetched;
        bool completed;

        public WWW(string url) : this(url, null, null) { }
        public WWW(string url, byte[] postData) : this(url, postData, null) { }
        public WWW(string url, byte[] postData, Dictionary<string, string> headers) : this(url, postData, headers, null) { }

        WWW(string url, byte[] postData, Dictionary<string, string> requestHeaders, string cacheFile)
        {
            requestUrl = url;
            local = cacheFile == null && (url.StartsWith("file://") || !url.Contains("://"));
            Task.Run(() => Fetch(postData, requestHeaders, cacheFile));
        }

        void Fetch(byte[] postData, Dictionary<string, string> requestHeaders, string cacheFile)
        {
            try
            {
                if (cacheFile != null && File.Exists(cacheFile))
                    data = File.ReadAllBytes(cacheFile);
                else if (requestUrl.StartsWith("file://") || !requestUrl.Contains("://"))
                    data = File.ReadAllBytes(requestUrl.StartsWith("file://") ? new Uri(requestUrl).LocalPath : requestUrl);
                else
                {
                    // A WWW with post data (even empty) is a POST, as in the engine.
                    HttpRequestMessage message = new HttpRequestMessage(postData != null ? HttpMethod.Post : HttpMethod.Get, requestUrl);
                    if (postData != null)
                        message.Content = new ByteArrayContent(postData);
                    if (requestHeaders != null)
                        foreach (KeyValuePair<string, string> h in requestHeaders)
                            if (!message.Headers.TryAddWithoutValidation(h.Key, h.Value) && message.Content != null)
                                message.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
                    using (HttpResponseMessage response = client.SendAsync(message).GetAwaiter().GetResult())
                    {
                        data = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
                        if (!response.IsSuccessStatusCode)
                            errorText = (int)response.StatusCode + " " + response.ReasonPhrase;
                    }
                    // Written whole before it is in the cache: IsVersionCached and another load see the file as soon as it exists.
                    if (cacheFile != null && errorText == null)
                    {
                        string part = cacheFile + "." + Guid.NewGuid().ToString("N");
                        File.WriteAllBytes(part, data);
                        File.Move(part, cacheFile, true);
                    }
                }
            }
            catch (Exception e)
            {
                errorText = e.InnerException != null ? e.InnerException.Message : e.Message;
                data = data ?? new byte[0];
            }
            fetched = true;
            lock (arrived)
                arrived.Add(this);
        }

        // Between frames on the main thread, as the engine finishes its requests: what has come is done from the next
        // frame on, so all scripts of a frame see a request alike.
        internal static void CompleteArrived()
        {
            lock (arrived)
            {
                foreach (WWW w in arrived)
                    w.completed = true;
                arrived.Clear();
            }
        }

        // A file of the device read without the download cache is done once read (S8Mesh waits for it in a loop).
        bool done { get { return completed || (local && fetched); } }

        public string url { get { return requestUrl; } }
        public bool isDone { get { return done; } }
        public float progress { get { return done ? 1f : 0f; } }
        public override bool keepWaiting { get { return !done; } }
        public string error { get { return done ? errorText : null; } }
        public byte[] bytes { get { return done ? data : new byte[0]; } }
        public string text { get { return done ? Encoding.UTF8.GetString(data) : ""; } }
        public AssetBundle assetBundle { get { return done && errorText == null ? AssetBundle.LoadFromMemory(data) : null; } }
        // No image or sound is decoded: a blank texture and an empty clip stand in.
        public Texture2D textureNonReadable { get { return done && errorText == null ? new Texture2D(2, 2) : null; } }
        public AudioClip audioClip { get { return done && errorText == null ? AudioClip.Create(Path.GetFileNameWithoutExtension(requestUrl), 0, 1, 44100, false) : null; } }

        public void Dispose() { }

        public static string EscapeURL(string s) { return Uri.EscapeDataString(s).Replace("%20", "+"); }

        public static WWW LoadFromCacheOrDownload(string url, int version) { return LoadFromCacheOrDownload(url, version.ToString()); }
        public static WWW LoadFromCacheOrDownload(string url, Hash128 hash) { return LoadFromCacheOrDownload(url, hash.ToString()); }
        static WWW LoadFromCacheOrDownload(string url, string version) { return new WWW(url, null, null, Caching.FileFor(url, version)); }
    }

    // The engine's download cache of asset bundles, by URL and version.
    public static class Caching
    {
        public static long maximumAvailableDiskSpace { get; set; } = long.MaxValue;
        public static int expirationDelay { get; set; } = 150 * 24 * 3600;

        // A cached bundle is named by its URL's last part (the bundle's name), as in the engine.
        internal static string FileFor(string url, string version)
        {
            string folder = Path.Combine(Application.persistentDataPath, "UnityCache");
            Directory.CreateDirectory(folder);
            using (SHA1 sha = SHA1.Create())
                return Path.Combine(folder, BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(Path.GetFileName(url)))).Replace("-", "") + "_" + version);
        }

        // No URL (an asset no manifest lists) is not cached.
        public static bool IsVersionCached(string url, int version) { return url != null && File.Exists(FileFor(url, version.ToString())); }
        public static bool IsVersionCached(string url, Hash128 hash) { return url != null && File.Exists(FileFor(url, hash.ToString())); }
        public static bool MarkAsUsed(string url, Hash128 hash)
        {
            string file = FileFor(url, hash.ToString());
            if (!File.Exists(file))
                return false;
            File.SetLastWriteTimeUtc(file, DateTime.UtcNow);
            return true;
        }
    }
}
