/*
 * Puts a sprite on an Image from a named asset or a URL, shows a spinner while an undownloaded
 * asset arrives, and removes itself on success. LoadSpriteWhenActive stores the source and starts
 * right away if the object is active; otherwise the next Update starts it. StartSpriteLoad runs
 * two coroutines on this component, the texture load and the spinner load. _complete keeps the
 * spinner from appearing after the image. Cleanup, reached from disable, destroy and both load
 * outcomes, removes the spinner and re-enables the Image.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.Core
{
    [RequireComponent(typeof(Image))]
    public class ImageLoadingBehaviour : MonoBehaviour
    {
        /// <summary>
        /// Called with true once the sprite is set and with false when no texture could be had;
        /// each assignment replaces the previous handler.
        /// </summary>
        public Action<bool> ImageFinishedLoadingCallback = delegate {};

        [SerializeField]
        private string _spriteNameOrURL = String.Empty;
        private bool _hasLoadingIndicator;
        private bool _isLoading;
        private Image _imageComponent;
        private GameObject _spinner;
        private bool _complete;
        private bool _loadFromURL;
        private string _spinnerName = "LoadingSpinner";
        private Vector2 defaultCenter = new Vector2(0.5f, 0.5f);
        /// <summary>
        /// Static, so URL textures are shared by every ImageLoadingBehaviour and not cleared here.
        /// Only successful downloads are stored, so a URL that failed is requested again next time.
        /// </summary>
        private static Dictionary<string, Texture2D> _cachedImages = new Dictionary<string, Texture2D>();

        private Image ImageComponent
        {
            get
            {
                if(_imageComponent == null)
                    _imageComponent = GetComponent<Image>();

                return _imageComponent;
            }
        }

        private void OnEnable()
        {
            // An Image with no sprite stays hidden until the load finishes or Cleanup runs.
            if(ImageComponent.sprite == null)
                ImageComponent.enabled = false;
        }

        private void Update()
        {
            StartSpriteLoad();
        }

        private void OnDisable()
        {
            Cleanup();
            // Reset after Cleanup so that, once the component runs again, Update starts the load
            // anew.
            _isLoading = false;
        }

        private void OnDestroy()
        {
            Cleanup();
        }

        private void Cleanup()
        {
            if(_hasLoadingIndicator && _spinner != null)
            {
                Destroy(_spinner);
                _spinner = null;
            }
            // Cleanup always shows the Image; the failure path afterwards hides it again when
            // there is still no sprite.
            ImageComponent.enabled = true;
        }


        public void LoadSpriteWhenActive(string spriteNameOrURL, bool isURL)
        {
            _spriteNameOrURL = spriteNameOrURL;
            _isLoading = false;
            _loadFromURL = isURL;

            // When the object is inactive, the stored source waits for the first Update after it
            // becomes active.
            if(gameObject.activeInHierarchy)
                StartSpriteLoad();
        }

        private void StartSpriteLoad()
        {
            if(!String.IsNullOrEmpty(_spriteNameOrURL) && !_isLoading)
            {
                _isLoading = true;
                StopAllCoroutines();

                // The spinner is only for assets AssetManager reports as not yet downloaded; it
                // loads in parallel with the texture.
                if(!AssetManager.Instance.IsAssetDownloaded(_spriteNameOrURL))
                {
                    // Don't add a loading indicator if the asset is local
                    _hasLoadingIndicator = true;
                    StartCoroutine(AddLoadingIndicatorPrefab());
                }

                StartCoroutine(AsyncLoadImageSprite());
            }
        }

        private IEnumerator AsyncLoadImageSprite()
        {
            Texture2D loadedTexture = null;

            if(_loadFromURL)
            {
                // For example, a second ImageLoadingBehaviour given a URL that already loaded
                // finds its texture here and skips the download.
                if(!_cachedImages.TryGetValue(_spriteNameOrURL, out loadedTexture))
                {
                    DownloadRequest<Texture2D> request = DownloadManager.Instance.DownloadAsset<Texture2D>(_spriteNameOrURL);
                    yield return StartCoroutine(request);
                    
                    loadedTexture = request.DownloadAsset;
                    if(loadedTexture != null)
                        _cachedImages[_spriteNameOrURL] = loadedTexture;
                }                
            }
            else
            {
                AssetLoadRequest request = AssetManager.Instance.LoadAsset(_spriteNameOrURL);
                if(!request.IsFinished)
                {
                    yield return StartCoroutine(request);
                }

                loadedTexture = request.Asset<Texture2D>();
            }           

            if(loadedTexture == null)
            {
                // Also stops the spinner coroutine. The component is not destroyed, and _isLoading
                // stays true, so Update does not retry the same source.
                StopAllCoroutines();
                Cleanup();
                ImageComponent.enabled = ImageComponent.sprite != null;
                ImageFinishedLoadingCallback(false);
                yield break;
            }

            // Uses the full texture rect with a centred pivot.
            ImageComponent.sprite = Sprite.Create(loadedTexture, new Rect(0, 0, loadedTexture.width, loadedTexture.height), defaultCenter);
            ImageComponent.enabled = true;

            if(_hasLoadingIndicator)
            {
                Destroy(_spinner);
                _spinner = null;
            }

            ImageFinishedLoadingCallback(true);

            // Tells a spinner load still waiting on its prefab not to instantiate one.
            _complete = true;
            Cleanup();

            // Removes only this component; OnDestroy then runs Cleanup once more.
            Destroy(this);
        }

        private IEnumerator AddLoadingIndicatorPrefab()
        {
            ImageComponent.enabled = false;

            var request = AssetManager.Instance.LoadAsset("LoadingSpinner.prefab");
            yield return StartCoroutine(request);
            if(_complete)
            {
                yield break;
            }

            GameObject prefab = request.Asset<GameObject>();
            if(prefab == null)
                yield break;

            if(_spinner == null)
            {
                _spinner = GameObject.Instantiate(prefab);
                _spinner.name = _spinnerName;
                // With worldPositionStays false, the spinner keeps the prefab's local position,
                // rotation and scale under this object.
                _spinner.transform.SetParent(gameObject.transform, false);
            }
        }
    }
}
