/*
 * Starts a local load of a texture on CoroutineHelper and waits until it finishes; the result is
 * discarded, so only what LoadLocalAssetAsync itself does remains.
 */
using System.Collections;
using UnityEngine;

namespace Belsavel.Core
{
    public class TexturePreloader
    {
        public static void PreloadTexture(string textureName)
        {
            CoroutineHelper.StartCoroutine(PreloadTextureAsync(textureName));
        }

        private static IEnumerator PreloadTextureAsync(string textureName)
        {
            AssetLoadRequest request = AssetManager.Instance.LoadLocalAssetAsync(textureName);
            while(!request.IsFinished)
            {
                yield return null;
            }
        }
    }
}
