/*
 * Extension methods that put sprites on Image, SpriteRenderer and Button components. A sprite
 * already held by PackedSpriteCodex is applied at once. Anything else is handed to a loader
 * component on the same GameObject, which fetches it in the background. Null or empty names return
 * at once without calling the callback.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.Core
{
    public static class SpriteBehaviourExtensions
    {
        public static void AsyncLoadSprite(this Image imageComponent, string spriteName, Action<bool> callback = null)
        {
            if(String.IsNullOrEmpty(spriteName))
                return;
            
            callback = callback ?? delegate { };
            
            Sprite packedSpriteReference = PackedSpriteCodex.Instance.GetPackedSpriteReferenceIfAvailable(spriteName);
            if(packedSpriteReference != null)
            {
                imageComponent.sprite = packedSpriteReference;
                // The callback runs synchronously here, before the method returns.
                callback(true);
            }
            else
            {
                // GetOrAddComponent reuses an existing loader, so setting the callback replaces
                // any handler a previous call left on it.
                var loader = imageComponent.gameObject.GetOrAddComponent<ImageLoadingBehaviour>();
                loader.ImageFinishedLoadingCallback = callback;
                loader.LoadSpriteWhenActive(spriteName, false);
            }
        }

        public static void AsyncLoadSprite(this SpriteRenderer spriteComponent, string spriteName, Action<bool> callback = null)
        {
            if(String.IsNullOrEmpty(spriteName))
                return;
            
            callback = callback ?? delegate { };
            
            Sprite packedSpriteReference = PackedSpriteCodex.Instance.GetPackedSpriteReferenceIfAvailable(spriteName);
            if(packedSpriteReference != null)
            {
                spriteComponent.sprite = packedSpriteReference;
                callback(true);
            }
            else
            {
                var loader = spriteComponent.gameObject.GetOrAddComponent<SpriteLoadingBehaviour>();
                loader.ImageFinishedLoadingCallback = callback;
                loader.LoadSpriteWhenActive(spriteName, false);
            }
        }

        /// <summary>
        /// URLs skip the packed sprite lookup and always go through the loader with isURL true.
        /// </summary>
        public static void AsyncLoadSpriteFromURL(this Image imageComponent, string url, Action<bool> callback = null)
        {
            if(String.IsNullOrEmpty(url))
                return;
            
            callback = callback ?? delegate { };
            
            var loader = imageComponent.gameObject.GetOrAddComponent<ImageLoadingBehaviour>();
            loader.ImageFinishedLoadingCallback = callback;
            loader.LoadSpriteWhenActive(url, true);
        }

        public static void AsyncLoadSprites(this Button buttonComponent, string backgroundSpriteName, string pressedSpriteName = null, string disabledSpriteName = null)
        {
            if(String.IsNullOrEmpty(backgroundSpriteName))
                return;
            Sprite packedSpriteReference = PackedSpriteCodex.Instance.GetPackedSpriteReferenceIfAvailable(backgroundSpriteName);
            if(packedSpriteReference != null)
            {
                // Assumes the button's GameObject has an Image; the background load takes no
                // callback.
                buttonComponent.GetComponent<Image>().sprite = packedSpriteReference;   
            }
            else
            {
                var loader = buttonComponent.gameObject.GetOrAddComponent<ImageLoadingBehaviour>();
                loader.LoadSpriteWhenActive(backgroundSpriteName, false);
            }
            
            // A ButtonSpriteStateLoadingBehaviour is added only when at least one of the pressed
            // and disabled names is set.
            if(!(String.IsNullOrEmpty(pressedSpriteName) && String.IsNullOrEmpty(disabledSpriteName)))
            {
                var loader = buttonComponent.gameObject.GetOrAddComponent<ButtonSpriteStateLoadingBehaviour>();
                loader.LoadButtonSpritesWhenActive(pressedSpriteName, disabledSpriteName);    
            }           
        }
    }
}
