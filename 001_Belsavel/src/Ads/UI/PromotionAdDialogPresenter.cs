/*
 * Downloads the sprites a promotion dialog needs and opens the dialog once they are all present.
 * ShowAdDialog either presents at once, or sets _showWhenLoaded and calls LoadAdDialog.
 * LoadAdDialog resets state and starts one coroutine per image for the orientations chosen by
 * Orientation. Each finished download stores its sprite and calls CheckIfFinishedLoading, which
 * presents the controller when the last required sprite arrives and then raises
 * DialogFinishedLoading. A failed download stops the remaining coroutines and raises
 * DialogFailedLoading instead.
 */
using System.Collections;
using System.Collections.Generic;
using Belsavel.Core;
using UnityEngine;
using System;

namespace Belsavel.Ads.UI {
    public class PromotionAdDialogPresenter {
        /// <summary>
        /// Both events start with an empty handler, so they can be raised with no subscribers and
        /// need no null check.
        /// </summary>
        public event Action DialogFinishedLoading = delegate { };
        public event Action DialogFailedLoading = delegate { };

        private Sprite _backgroundSpritePortrait;
        private Sprite _closeButtonSpritePortrait;
        private Sprite _backgroundSpriteLandscape;
        private Sprite _closeButtonSpriteLandscape;

        public enum DialogOrientation {
            LandscapeAndPortrait,
            Landscape,
            Portrait
        }
        /// <summary>
        /// LoadSprites and both finished checks read this, so set it before ShowAdDialog or
        /// LoadAdDialog. With Portrait, for example, only the two portrait images are downloaded
        /// and the landscape check always passes.
        /// </summary>
        public DialogOrientation Orientation { get; set; }
        private List<CoroutineHelper> _spriteLoadingCoroutines = new List<CoroutineHelper>();

        private PromotionAdDialog _dialogData;
        private FullScreenPromotionAdsViewController _controller;
        /// <summary>
        /// Set only when ShowAdDialog had to start loading, and cleared before presenting, so one
        /// finished load presents the dialog at most once. A plain LoadAdDialog call only preloads.
        /// </summary>
        private bool _showWhenLoaded = false;

        public PromotionAdDialogPresenter(PromotionAdDialog dialogData) {
            _dialogData = dialogData;
        }

        public void ShowAdDialog() {
            if (HasFinishedLoading()) {
                PresentViewController();

            } else {
                _showWhenLoaded = true;
                LoadAdDialog();
            }
        }

        public void LoadAdDialog() {
            // Stops earlier downloads and clears the sprites first, so a reload never mixes images
            // from two loads.
            Reset();
            if (_dialogData == null) {
                HandleLoadFailed();
                return;
            }
            LoadSprites();
        }

        public void Reset() {
            ClearLoadingTasks();
            if (_controller != null) {
                // Hides a dialog that is already on screen before its sprites are cleared.
                _controller.Dismiss();
            }
            GameObject.Destroy(_backgroundSpritePortrait);
            GameObject.Destroy(_closeButtonSpritePortrait);
            GameObject.Destroy(_backgroundSpriteLandscape);
            GameObject.Destroy(_closeButtonSpriteLandscape);
            _backgroundSpritePortrait = null;
            _closeButtonSpritePortrait = null;
            _backgroundSpriteLandscape = null;
            _closeButtonSpriteLandscape = null;
        }

        public bool HasFinishedLoading() {
            return HasFinishedLoadingPortrait() && HasFinishedLoadingLandscape();
        }

        private void PresentViewController() {
            _controller = new FullScreenPromotionAdsViewController(
                _dialogData,
                _backgroundSpritePortrait,
                _closeButtonSpritePortrait,
                _backgroundSpriteLandscape,
                _closeButtonSpriteLandscape);
            FullScreenPromotionAdsViewController.Present(_controller, Belsavel.UI.ViewPresentation.Background);
        }

        private void LoadSprites() {
            if (_dialogData == null) {
                return;
            }
            var portraitOrientation = Orientation == DialogOrientation.LandscapeAndPortrait || Orientation == DialogOrientation.Portrait;
            var landscapeOrientation = Orientation == DialogOrientation.LandscapeAndPortrait || Orientation == DialogOrientation.Landscape;

            var adDialog = _dialogData;
            CoroutineHelper loadingTask = null;
            if (portraitOrientation) {
                // Each callback stores one sprite and rechecks completion. With
                // LandscapeAndPortrait, four callbacks run, and only the last to arrive, in
                // whatever order, gets past CheckIfFinishedLoading.
                loadingTask = CoroutineHelper.StartCoroutine(LoadImage(adDialog.BackgroundImageUrlPortrait, (sprite) => {
                    GameObject.Destroy(_backgroundSpritePortrait);
                    _backgroundSpritePortrait = sprite;
                    CheckIfFinishedLoading();
                }));
                _spriteLoadingCoroutines.Add(loadingTask);

                loadingTask = CoroutineHelper.StartCoroutine(LoadImage(adDialog.CloseButtonImageUrlPortrait, (sprite) => {
                    GameObject.Destroy(_closeButtonSpritePortrait);
                    _closeButtonSpritePortrait = sprite;
                    CheckIfFinishedLoading();
                }));
                _spriteLoadingCoroutines.Add(loadingTask);
            }

            if (landscapeOrientation) {
                loadingTask = CoroutineHelper.StartCoroutine(LoadImage(adDialog.BackgroundImageUrlLandscape, (sprite) => {
                    GameObject.Destroy(_backgroundSpriteLandscape);
                    _backgroundSpriteLandscape = sprite;
                    CheckIfFinishedLoading();
                }));
                _spriteLoadingCoroutines.Add(loadingTask);

                loadingTask = CoroutineHelper.StartCoroutine(LoadImage(adDialog.CloseButtonImageUrlLandscape, (sprite) => {
                    GameObject.Destroy(_closeButtonSpriteLandscape);
                    _closeButtonSpriteLandscape = sprite;
                    CheckIfFinishedLoading();
                }));
                _spriteLoadingCoroutines.Add(loadingTask);
            }
        }

        private IEnumerator LoadImage(string imageUrl, Action<Sprite> callback) {
            var request = Singleton<DownloadManager>.Instance.DownloadAsset<Texture2D>(imageUrl);
            // Polls the request once per frame, at the end of the frame, until the download
            // manager marks it finished.
            while (!request.IsFinished) {
                yield return new WaitForEndOfFrame();
            }
            if (request.Error != null) {
                // On failure the callback is not called, so the sprite stays null and this load
                // never presents the dialog.
                HandleLoadFailed();
                yield break;
            }
            Texture2D texture = request.DownloadAsset;
            if (texture == null) {
                HandleLoadFailed();
                yield break;
            }
            // The sprite covers the whole texture with its pivot at the centre. For example, a
            // 1024 by 768 texture gives a rect of 0, 0, 1024, 768 and a pivot of 0.5, 0.5.
            Sprite sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(.5f, .5f));
            callback(sprite);
        }

        private void ClearLoadingTasks() {
            for(int i = 0; i < _spriteLoadingCoroutines.Count; i++) {
                _spriteLoadingCoroutines[i].Stop();
            }
            _spriteLoadingCoroutines.Clear();
        }

        private void HandleLoadFailed() {
            ClearLoadingTasks();
            _showWhenLoaded = false;
            DialogFailedLoading();
        }

        private void CheckIfFinishedLoading() {
            // Returns early until every sprite for the chosen orientations is set.
            if (!HasFinishedLoadingPortrait() || !HasFinishedLoadingLandscape()) {
                return;
            }
            if (_showWhenLoaded) {
                _showWhenLoaded = false;
                PresentViewController();
            }
            // Raised after presenting, so listeners run with the controller already queued.
            DialogFinishedLoading();
        }

        private bool HasFinishedLoadingPortrait() {
            if (Orientation == DialogOrientation.Landscape) {
                return true;
            }
            return _backgroundSpritePortrait != null && _closeButtonSpritePortrait != null;
        }

        private bool HasFinishedLoadingLandscape() {
            if (Orientation == DialogOrientation.Portrait) {
                return true;
            }
            return _backgroundSpriteLandscape != null && _closeButtonSpriteLandscape != null;
        }
    }
}
