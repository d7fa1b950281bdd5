// Stand-in for the game's CDN: GET /cdn/<os>/<path>, with the asset bundles of cdn.json in the engine stand-in's
// bundle format (stubs/UnityEngine/Engine/AssetBundle.cs). For the current system data it serves
// <contentVersion>/<os>: the dependency manifest (each bundle's hash and dependencies), <contentVersion>/
// assetBundleManifest_pb: the asset manifest (asset key -> bundle and path), bundles/<name>: a bundle, and the files of
// cdn.json's "files" (images the game downloads by URL) by their path.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using Belsavel.Core;
using Belsavel.Core.Protobuf;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Belsavel.GameServer
{
    public partial class GameServer
    {
        private byte[] CdnFile(string path)
        {
            string[] parts = path.Split(new[] { '/' }, 3);
            if (parts.Length < 3 || parts[0] != "cdn")
            {
                return null;
            }
            string os = parts[1], file = parts[2];
            string contentVersion = (string)Data.Cdn["contentVersion"];
            JObject bundles = (JObject)Data.Cdn["bundles"];
            JObject answer = new JObject();
            if (file == contentVersion + "/" + os)
            {
                JObject manifest = new JObject();
                foreach (KeyValuePair<string, JToken> bundle in bundles)
                {
                    manifest[bundle.Key] = new JObject
                    {
                        { "hash", Hash(bundle.Value) },
                        { "dependencies", bundle.Value["dependencies"] ?? new JArray() }
                    };
                }
                answer["bundles"] = manifest;
            }
            else if (file == contentVersion + "/assetBundleManifest_pb")
            {
                AssetMetaInfoDictionaryMessage manifest = new AssetMetaInfoDictionaryMessage();
                foreach (KeyValuePair<string, JToken> asset in (JObject)Data.Cdn["assets"])
                {
                    AssetMetaInfoMessage info = new AssetMetaInfoMessage();
                    info.assetName = asset.Key;
                    info.assetPath = (string)asset.Value["path"];
                    info.bundleName = (string)asset.Value["bundle"];
                    info.bundleLocation = "bundles/" + info.bundleName;
                    manifest.data[asset.Key] = info;
                }
                answer["files"] = new JObject { { "assetBundleManifest_pb.bytes", Convert.ToBase64String(manifest.Serialize()) } };
            }
            else if (file.StartsWith("bundles/") && bundles[file.Substring(8)] != null)
            {
                answer = (JObject)bundles[file.Substring(8)];
            }
            else if (Data.Cdn["files"][file] != null)
            {
                return Convert.FromBase64String((string)Data.Cdn["files"][file]);
            }
            else
            {
                return null;
            }
            return Encoding.UTF8.GetBytes(answer.ToString(Formatting.None));
        }

        // A bundle's hash: of its content, so a changed bundle is downloaded again.
        private static string Hash(JToken bundle)
        {
            using (MD5 md5 = MD5.Create())
            {
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(bundle.ToString(Formatting.None)))).Replace("-", "").ToLowerInvariant();
            }
        }
    }
}
