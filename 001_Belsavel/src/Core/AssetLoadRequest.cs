using System.Collections;

namespace Belsavel.Core
{
    /// <summary>
    /// Used for asynchronously loading assets.
    /// </summary>
    /// <remarks>
    /// Because this implements the IEnumerator interface, you can yield on this to wait for the 
    /// load to complete using a coroutine e.g.
    /// <code>
    /// private IEnumerator HandleAssetLoad(AssetLoader loader)
    /// {
    ///     AssetLoadRequest loadRequest = loader.LoadAsset(assetBundleRequest.assetPath);
    ///     while (!loadRequest.IsFinished)
    ///     {
    ///         ... // Temporarily update UI without blocking for load to complete.
    ///         yield return null;
    ///     }
    ///
    ///     ... // Process loaded result.
    /// }
    /// </code>
    /// </remarks>
    public abstract class AssetLoadRequest : IEnumerator, IAsyncRequest
    {
        public abstract bool IsFinished { get; }
        public abstract float Progress { get; }
        public abstract string Error { get; }

        public abstract T Asset<T>() where T : class;

        #region Implementation of IEnumerator

        public object Current { get { return null; } }

        public bool MoveNext()
        {
            return !IsFinished;
        }

        public void Reset() { }

        #endregion
    }
}
