/*
 * Loads a named texture through AssetManager and passes it to a callback. The coroutine runs on a
 * TextureLoader added to, or reused from, the given GameObject. Each call starts its own
 * coroutine.
 */
using System;
using UnityEngine;

namespace Belsavel.Core
{
    public class TextureLoader : MonoBehaviour
    {
        public static void LoadTextureOnObject(GameObject onObject, string textureName, Action<Texture> callback)
        {
            var loader = onObject.GetOrAddComponent<TextureLoader>();
            loader.LoadTexture(textureName, callback);
        }

        private void LoadTexture(string textureName, Action<Texture> callback)
        {
            StartCoroutine(LoadTextureAsync(textureName, callback));
        }

        private System.Collections.IEnumerator LoadTextureAsync(string textureName, Action<Texture> callback)
        {
            AssetLoadRequest request = AssetManager.Instance.LoadAsset(textureName);
            yield return StartCoroutine(request);

            var texture = (Texture)null;
            // An error, or an asset that is not a Texture, hands null to the callback.
            if(string.IsNullOrEmpty(request.Error)) 
            {
                texture = request.Asset<Texture>();
            }

            if(callback != null)
                callback(texture);
        }
    }
}
