/*
 * Fetches an asset bundle through Unity's cache, keyed either by an integer version or by a
 * Hash128. The constructor chosen decides which key is used, and CreateRequest, called from
 * StartRequest, applies it.
 */
using UnityEngine;

namespace Belsavel.Core {
    public class AssetBundleDownload : Download {
        private const int kDefaultVersion = 1;
        private const int kNoVersion = -1;

        private int _version;
        private Hash128 _hash;

        public AssetBundleDownload(string url, int version=kDefaultVersion) : base(url) {
            _version = version;
        }
        public AssetBundleDownload(string url, Hash128 hash) : base(url) {
            // The -1 sentinel tells CreateRequest to use the hash overload.
            _version = kNoVersion;
            _hash = hash;
        }

        protected override WWW CreateRequest(string url) {
            if(_version == kNoVersion) {
                return WWW.LoadFromCacheOrDownload(url, _hash);
            } else {
                return WWW.LoadFromCacheOrDownload(url, _version);
            }
        }
    }
}
