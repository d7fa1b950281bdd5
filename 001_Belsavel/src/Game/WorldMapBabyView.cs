/*
 * Animates one baby on the world map and handles taps on it. WorldMapBabyContainer calls Configure
 * once the view prefab loads. Configure points the mesh at the baby's animation file and shows a
 * bush over babies the user does not own. After the material loads, it starts an endless idle
 * loop. A tap opens the collection book for a locked baby; for an owned baby it plays the happy
 * clip once and opens the share sheet 0.9 seconds later, and AnimationDidFinish then returns the
 * baby to idle.
 */
using System.Collections;
using System.Collections.Generic;
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.Game
{
    public class WorldMapBabyView : MonoBehaviour, IS8MeshDelegate, IConfigurable<WorldMapBabyContainer>
    {
        [SerializeField]
        private S8Mesh _babyAnimation;

        [SerializeField]
        private MeshRenderer _meshRenderer;

        [SerializeField]
        private GameObject _bushImage;

        private WorldMapBabyContainer _controller;

        private bool _playingTapped;
        private bool _waitingForDialog;
        /// <summary>
        /// Shared by every map baby, so only one dialog can be pending at a time. It is set on a
        /// tap and cleared by the container's dialog callback or by OnDisable.
        /// </summary>
        public static bool pendingDialog = false;

        public void Configure(WorldMapBabyContainer controller)
        {
            _controller = controller;
            _babyAnimation.SetFrameRange = true;
            // For example, a prefix of "abc" gives "abc/abc.pbin".
            _babyAnimation.pbinPath = $"{controller.animationPrefix}/{controller.animationPrefix}.pbin";
            if (controller.ShouldShowLockedImage())
            {
                _bushImage.SetActive(true);
                _bushImage.SetSortingLayerInChildren("WorldMapBabyBush");
            }
            else
            {
                _bushImage.SetActive(false);
            }
            MaterialLoader.LoadMaterialOnObject(_babyAnimation.gameObject, controller.MaterialName, delegate (Material material)
            {
                _babyAnimation.shareMaterial = true;
                _babyAnimation.material = material;
                _babyAnimation.animationDelegate = this;
                _meshRenderer.enabled = true;
                _meshRenderer.sharedMaterial = material;
                // Zero plays with looping on repeats the idle range indefinitely.
                LoadAsset("idle", 0, true);
            });
        }

        public void Refresh()
        {
            if (_controller.BabyIsNew())
            {
                string assetName = AssetRegistry.Instance.GetAssetName("BABY_NEW_MAP");
                PrefabLoader.InstantiateOnObject(base.gameObject, assetName, delegate
                {
                });
                _bushImage.SetActive(false);
                // Marking the baby as seen stops the effect on later refreshes.
                _controller.RegisterBabySeen();
            }
        }

        public void OnTapped()
        {
            if (pendingDialog)
            {
                return;
            }

            pendingDialog = true;
            if (_controller.ShouldShowLockedImage())
            {
                _controller.OpenCollectionBook();
            }
            else
            {
                LoadAsset("happy", 1, false);
                _playingTapped = true;
                _waitingForDialog = true;
                StartCoroutine(OpenShareDialogInternal());
            }
        }

        private IEnumerator OpenShareDialogInternal()
        {
            yield return new WaitForSeconds(0.9f);
            _waitingForDialog = false;
            _controller.OpenShareDialog();
        }

        private void OnDisable()
        {
            // If the view is disabled during the delay, the shared flag would otherwise stay set
            // and block taps on every map baby.
            if (_waitingForDialog)
            {
                _waitingForDialog = false;
                pendingDialog = false;
            }
        }

        private void LoadAsset(string assetName, int numberOfPlays, bool looping)
        {
            if (!string.IsNullOrEmpty(assetName))
            {
                _controller.SetupFramesForKey(assetName, out _babyAnimation.startFrame, out _babyAnimation.endFrame);
                _babyAnimation.numberOfPlays = numberOfPlays;
                _babyAnimation.loopedAnimation = looping;
                // Playback starts at the range's first frame rather than at a random one.
                _babyAnimation.RandomizeStartingFrame = false;
                _babyAnimation.ResetAndPlay();
            }
        }

        public void AnimationDidFinish()
        {
            // Only the tapped happy clip hands back to the idle loop.
            if (_playingTapped)
            {
                LoadAsset("idle", 0, true);
                _playingTapped = false;
            }
        }
    }
}
