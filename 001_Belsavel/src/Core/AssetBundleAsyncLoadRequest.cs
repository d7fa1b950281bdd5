/*
 * Adapts Unity's AssetBundleRequest to AssetLoadRequest, forwarding its done flag and progress.
 * Error is always null, so this wrapper never reports a failure itself.
 */
using UnityEngine;

namespace Belsavel.Core
{
    public class AssetBundleAsyncLoadRequest : AssetLoadRequest
    {
        protected AssetBundleRequest AssetRequest
        {
            get;
            set;
        }

        public AssetBundleAsyncLoadRequest (AssetBundleRequest request)
        {
            AssetRequest = request;
        }

        public override string Error
        {
            get
            {
                return null;
            }
        }

        public override bool IsFinished
        {
            get
            {
                return AssetRequest.isDone;
            }
        }

        public override float Progress
        {
            get
            {
                return AssetRequest.progress;
            }
        }

        public override T Asset<T>()
        {
            // The `as` cast yields null when the loaded asset is not a T.
            return AssetRequest.asset as T;
        }
    }
}
