/*
 * Loads a Button's pressed and disabled sprites in the background, installs them as its sprite
 * state, then removes itself. LoadButtonSpritesWhenActive stores the names and starts at once when
 * the component is active and enabled. Otherwise Update starts the load on the first frame it
 * runs. _isLoading keeps Update from restarting the coroutine every frame, and OnDisable clears it
 * so a later enable starts over.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.Core
{
    [RequireComponent(typeof(Button))]
    public class ButtonSpriteStateLoadingBehaviour : MonoBehaviour
    {
        /// <summary>
        /// Either name may be null or empty; that slot is skipped, and a load starts only when at
        /// least one name is set.
        /// </summary>
        private string _buttonPressedSpriteName;
        private string _buttonDisabledSpriteName;
        private bool _isLoading;
        /// <summary>
        /// Pivot for Sprite.Create, in normalized coordinates of the sprite rect, so (0.5, 0.5)
        /// centres the sprite.
        /// </summary>
        private Vector2 defaultCenter = new Vector2(0.5f, 0.5f);
        private Button _buttonComponent;

        private Button ButtonComponent
        {
            get
            {
                if(_buttonComponent == null)
                    _buttonComponent = GetComponent<Button>();

                return _buttonComponent;
            }
        }

        private void Update()
        {
            StartSpriteLoad();
        }

        private void OnDisable()
        {
            _isLoading = false;
        }

        public void LoadButtonSpritesWhenActive(string pressedSpriteName, string disabledSpriteName)
        {
            _buttonPressedSpriteName = pressedSpriteName;
            _buttonDisabledSpriteName = disabledSpriteName;
            // Clearing the flag lets new names replace a load in progress, since StartSpriteLoad
            // then stops the running coroutine before starting another.
            _isLoading = false;

            if(isActiveAndEnabled)
                StartSpriteLoad();
        }

        private void StartSpriteLoad()
        {
            if(!(string.IsNullOrEmpty(_buttonPressedSpriteName) && string.IsNullOrEmpty(_buttonDisabledSpriteName)))
            {
                if(!_isLoading)
                {
                    _isLoading = true;
                    StopAllCoroutines();

                    StartCoroutine(AsyncLoadSprites());
                }
            }
        }

        private IEnumerator AsyncLoadSprites()
        {
            Sprite pressedSprite = null;
            Sprite disabledSprite = null;
            if(!string.IsNullOrEmpty(_buttonPressedSpriteName))
            {
                // A sprite already held by PackedSpriteCodex is used as is; only when none is
                // returned is the name loaded as a texture asset.
                Sprite packedSpriteReference = PackedSpriteCodex.Instance.GetPackedSpriteReferenceIfAvailable(_buttonPressedSpriteName);
                if(packedSpriteReference != null)
                {
                    pressedSprite = packedSpriteReference;
                }
                else
                {
                    AssetLoadRequest request = AssetManager.Instance.LoadAsset(_buttonPressedSpriteName);
                    if(!request.IsFinished)
                    {
                        yield return StartCoroutine(request);
                    }

                    Texture2D loadedTexture = request.Asset<Texture2D>();
                    if(loadedTexture != null)
                    {
                        // Wraps the whole texture, from (0, 0) to its width and height, in a
                        // centred sprite; a missing texture leaves the pressed slot null and the
                        // disabled lookup still runs.
                        pressedSprite = Sprite.Create(loadedTexture, new Rect(0, 0, loadedTexture.width, loadedTexture.height), defaultCenter);
                    }
                }
            }

            if(!string.IsNullOrEmpty(_buttonDisabledSpriteName))
            {
                Sprite packedSpriteReference = PackedSpriteCodex.Instance.GetPackedSpriteReferenceIfAvailable(_buttonDisabledSpriteName);
                if(packedSpriteReference != null)
                {
                    disabledSprite = packedSpriteReference;
                }
                else
                {
                    AssetLoadRequest request = AssetManager.Instance.LoadAsset(_buttonDisabledSpriteName);
                    if(!request.IsFinished)
                    {
                        yield return StartCoroutine(request);
                    }

                    Texture2D loadedTexture = request.Asset<Texture2D>();
                    if(loadedTexture == null)
                    {
                        yield break;
                    }

                    disabledSprite = Sprite.Create(loadedTexture, new Rect(0, 0, loadedTexture.width, loadedTexture.height), defaultCenter);
                }
            }

            if(pressedSprite != null || disabledSprite != null)
            {
                // A new SpriteState starts with every slot null, so any highlighted or selected
                // sprite the button had is replaced along with pressed and disabled.
                var state = new SpriteState();
                state.pressedSprite = pressedSprite;
                state.disabledSprite = disabledSprite;
                ButtonComponent.spriteState = state;
            }

            // Removes only this component, leaving the Button and its GameObject in place.
            Destroy(this);
        }
    }
}
