/*
 * A named asset source. It offers synchronous and asynchronous loads, each returning an
 * AssetLoadRequest, a preload step run as a coroutine, and unloading.
 */
using System.Collections;

namespace Belsavel.Core {

	public interface IAssetLoader {

		string Name { get; }
		AssetLoadRequest LoadAsset (string assetName);
		AssetLoadRequest LoadAssetAsync (string assetName);
		IEnumerator PreloadAssets ();
		void Unload ();
		bool UnloadIfNecessary ();
	}
}
