/*
 * Stands in for an asset load whose real request is supplied later through DelayedLoadRequest, and
 * forwards error, progress, finish state and asset to it once set. Until then it reports
 * unfinished, zero progress, no error and a null asset. Canceling overrides all of that.
 */
using System;

namespace Belsavel.Core

{
    public class DelayedAssetLoadRequest : AssetLoadRequest
    {
        const string kCancelError = "Error: Canceled before delayed load request started";

        bool _canceled = false;

        string _assetName;

        public DelayedAssetLoadRequest(string assetName)
        {
            _assetName = assetName;
        }

        public string AssetName
        {
            get
            {
                return _assetName;
            }
        }

        public AssetLoadRequest DelayedLoadRequest { get; set; }

        public override string Error
        {
            get
            {
                if (_canceled)
                {
                    return kCancelError;
                }

                if (DelayedLoadRequest != null)
                {
                    return DelayedLoadRequest.Error;
                }

                return null;
            }
        }

        public override bool IsFinished
        {
            get
            {
                // Canceling makes the request finished even with no inner request, so a loop
                // waiting on it ends.
                return _canceled ||
                        DelayedLoadRequest != null && DelayedLoadRequest.IsFinished;
            }
        }

        public override float Progress
        {
            get
            {
                if (_canceled || DelayedLoadRequest == null)
                {
                    return 0.0f;
                }

                return DelayedLoadRequest.Progress;
            }
        }

        public override T Asset<T>()
        {
            if (!_canceled && DelayedLoadRequest != null)
            {
                return DelayedLoadRequest.Asset<T>();
            }

            return null;
        }

        /// <summary>
        /// Only sets the flag: an inner request already assigned keeps running, but this wrapper
        /// stops exposing its asset and reports the cancel error.
        /// </summary>
        public void CancelRequest()
        {
            _canceled = true;
        }
    }
}
