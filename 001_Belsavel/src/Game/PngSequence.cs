/*
 * Plays a frame-by-frame animation on a UI Image from a list of asset names. Initialize stores the
 * frame rate and names, hides the image, and starts a coroutine that loads each texture in turn
 * and turns it into a sprite in a list that runs parallel to the names. Update advances the frame
 * index from elapsed time, waits on any frame whose sprite is not loaded yet, and enables the
 * image once a frame can be shown. Until Initialize runs, or when it gets a null or empty list,
 * nothing is loaded and Update returns at once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Belsavel.Core;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.Game
{
    /*
     * Using a PNG sequence, draw a pixel-based animation
     *
     * Loading a GIF would be preferrable, but Unity tends to hate animated GIFs
     */
    public class PngSequence: MonoBehaviour
    {
        private List<string> _imageNames;
        private List<Sprite> _cachedSprites;
        private Image _image;
        private float _frameRate;
        private int _currentImageIndex;
        /// <summary>
        /// True while the current index points at a frame that has not been displayed yet; Update
        /// then polls that slot instead of advancing by time.
        /// </summary>
        private bool _waitingForFrameToLoad;
        /// <summary>
        /// Time the current frame was put on screen; the time elapsed since then decides how far to
        /// advance.
        /// </summary>
        private float _lastFrameTime;
        private Vector2 _defaultCenter = new Vector2(0.5f, 0.5f);
        
        public void Initialize(float frameRate, List<string> imageNames, Image image)
        {
            _frameRate = frameRate;
            _imageNames = imageNames;
            _image = image;
            _currentImageIndex = 0;
            _lastFrameTime = Time.time;
            _waitingForFrameToLoad = true;
            _image.enabled = false;
            
            if(_imageNames == null || _imageNames.IsEmpty())
            {
                return;
            }

            // Cache the loaded sprites for better performance if we're reusing this for a bunch of animations... Unity loves
            // to garbage collect on certain Sprite APIs
            _cachedSprites = new List<Sprite>(_imageNames.Count);
            // Each slot is prefilled with null so it can be indexed by frame number, and a null
            // slot means that frame has not finished loading.
            for(int i = 0; i < _imageNames.Count; i++)
            {
                _cachedSprites.Add(null);
            }
            StartCoroutine(LoadSprites());
        }

        public void Update()
        {
            if(_imageNames == null || _imageNames.Count == 0)
            {
                return;                
            }

            if(_waitingForFrameToLoad)
            {
                if(_cachedSprites[_currentImageIndex] == null)
                {
                    return;
                }
                LoadSpriteForCurrentFrame();
            }
            else
            {
                // Frames can be skipped rather than played one per update. At 12 fps, 0.25 s gives
                // floor(3.0) = 3, so with 10 images index 8 moves to (8 + 3) % 10 = 1. Any
                // remainder below one frame is dropped when the timer restarts.
                int numFramesToShow = (int)Math.Floor((Time.time - _lastFrameTime) * _frameRate);
                int nextImageIndex = (_currentImageIndex + numFramesToShow) % _imageNames.Count;
                if(nextImageIndex != _currentImageIndex)
                {
                    _currentImageIndex = nextImageIndex;
                    if(_cachedSprites[nextImageIndex] == null)
                    {
                        // The index has already moved, so the old sprite stays visible while later
                        // updates wait for this slot to fill.
                        _waitingForFrameToLoad = true;
                    }
                    else
                    {
                        LoadSpriteForCurrentFrame();
                    }
                }
            }
        }

        private void LoadSpriteForCurrentFrame()
        {
            _image.enabled = true;
            
            _image.sprite = _cachedSprites[_currentImageIndex];
            // The timer restarts when the frame is shown, so time spent waiting for a load does
            // not make later frames skip.
            _lastFrameTime = Time.time;
            _waitingForFrameToLoad = false;
        }

        // Does a "real" load; doesn't use caching to prevent huge-ass memory spikes
        private IEnumerator LoadSprites()
        {
            for(int i = 0; i < _cachedSprites.Count; i++)
            {
                AssetLoadRequest request = AssetManager.Instance.LoadAsset(_imageNames[i], true);
                // Only requests still in progress are waited on, so a finished request is
                // converted in the same step.
                if(!request.IsFinished)
                {
                    yield return StartCoroutine(request);
                }
                Texture2D loadedTexture = request.Asset<Texture2D>();
                // The sprite covers the whole texture, and its pivot is at the center.
                _cachedSprites[i] = Sprite.Create(loadedTexture, new Rect(0, 0, loadedTexture.width, loadedTexture.height), _defaultCenter);
            }
        }
    }   
}
