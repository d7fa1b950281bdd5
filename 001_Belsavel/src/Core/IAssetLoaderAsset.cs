/*
 * A single loader asset: its load request, a settable last-access time, and cleanup.
 */
namespace Belsavel.Core {

	public interface IAssetLoaderAsset {

		float LastAccessTime { get; set; }
		AssetLoadRequest Request { get; }
		void Load (string assetName);
		void Cleanup ();
	}
}
