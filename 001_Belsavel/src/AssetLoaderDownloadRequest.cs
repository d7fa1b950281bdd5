/*
 * Adapts a `DownloadRequest<AssetBundle>` to the `AssetLoadRequest` interface. Error, finished
 * state and progress come straight from the wrapped download. Asset<T> hands out the downloaded
 * bundle only when T is exactly AssetBundle.
 */
using Belsavel.Core;
using UnityEngine;

public class AssetLoaderDownloadRequest : AssetLoadRequest
{
    public AssetLoaderDownloadRequest(DownloadRequest<AssetBundle> downloadRequest)
    {
        DownloadRequest = downloadRequest;
    }

    private DownloadRequest<AssetBundle> DownloadRequest { get; set; }

    #region IDownloadRequest implementation
    public override string Error
    {
        get
        {
            return DownloadRequest.Error;
        }
    }

    public override bool IsFinished
    {
        get
        {
            return DownloadRequest.IsFinished;
        }
    }

    public override float Progress
    {
        get
        {
            return DownloadRequest.Progress;
        }
    }

    public override T Asset<T>()
    {
        // This is an exact type match, so asking for a base type such as Object returns null even
        // though the bundle would fit it.
        if (typeof(T).Equals(typeof(AssetBundle)))
        {
            return DownloadRequest.DownloadAsset as T;
        }
        return null;
    }

    #endregion
}
