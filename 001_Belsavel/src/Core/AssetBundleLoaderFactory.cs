/*
 * Creates the IAssetLoader for an AssetBundle by returning an AssetBundleLoader over the given
 * bundle and name.
 */
#region Using Directives

using UnityEngine;

#endregion

namespace Belsavel.Core
{
    public static class AssetBundleLoaderFactory
    {
        public static IAssetLoader MakeAssetBundleLoader(AssetBundle assetBundle, string name)
        {
            return new AssetBundleLoader(assetBundle, name);
        }
    }
}
