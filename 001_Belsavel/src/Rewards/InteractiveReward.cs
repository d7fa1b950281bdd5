/*
 * A timed reward pickup placed in the world: Setup stores its data and registers it with
 * InteractiveRewardManager, and then Show places it and starts a timer that collects it after the
 * set duration. Collecting asks the manager's position finder for the on-screen counter's rect,
 * and a copy of the pickup flies there. If no rect comes back, or pickups are hidden, the pickup
 * finishes at once. PRE_COLLECT rewards are credited in Show, and the shown counters are offset
 * until the pickup completes. ON_COLLECT rewards are credited only on completion. A static
 * counter shared by all pickups hides their camera layer while it is above zero.
 */
using System;
using System.Collections;
using Belsavel.Audio;
using Belsavel.Core;
using Belsavel.InputHandling;
using Belsavel.UI;
using UnityEngine;

namespace Belsavel.Rewards
{
    public class InteractiveReward : MonoBehaviour
    {
        public const string kInteractiveRewardLayerName = "Doobers";
        private const string kFloatingTextPrefab = "FloatingText";
        private const string kDooberAppearAudioAction = "interactiveRewardDooberAppear";
        private const string kDooberCollectAudioAction = "interactiveRewardDooberCollect";

        private IReward _reward;
        private Vector3 _position;
        private RewardApplyType _rewardApplyType;
        private Action _onCollectionCompleteCallback;
        private float _dooberDuration;

        /// <summary>
        /// Counts how many disable requests are still open. The layer is shown only when this is
        /// zero, so disable and enable calls must come in pairs.
        /// </summary>
        private static SceneChangeResettableInt InteractiveRewardDisableCount = new SceneChangeResettableInt(0);
        public static void EnableInteractiveRewards()
        {
            // Clamping keeps an extra enable from driving the count below zero. Two disables give
            // 2; the first enable gives 1 and the layer stays hidden; the second gives 0 and the
            // layer is shown again.
            InteractiveRewardDisableCount.Value = MathUtils.Clamp(InteractiveRewardDisableCount.Value - 1, 0, int.MaxValue);
            if (InteractiveRewardDisableCount.Value == 0)
            {
                if (Camera.main != null)
                {
                    Camera.main.LayerCullingShow(kInteractiveRewardLayerName);
                }
            }
        }

        public static void DisableInteractiveRewards()
        {
            // Only the first disable, taking the count from 0 to 1, hides the layer. Later
            // disables only increment the count.
            if (InteractiveRewardDisableCount.Value == 0)
            {
                if (Camera.main != null)
                {
                    Camera.main.LayerCullingHide(kInteractiveRewardLayerName);
                }
            }

            InteractiveRewardDisableCount.Value++;
        }

        [SerializeField]
        private TweenController _tweenController;

        [SerializeField]
        private Transform transformToPlaceCollectedEffect;

        [SerializeField]
        private SpriteRenderer _image;

        #region -- Public Functions

        public void Setup(Vector3 position, IReward reward, float dooberDuration, RewardApplyType rewardApplyType, Action onCollectionCompleteCallback)
        {
            _position = position;
            _reward = reward;
            _dooberDuration = dooberDuration;
            _rewardApplyType = rewardApplyType;
            _onCollectionCompleteCallback = onCollectionCompleteCallback;

            // Falls back to this object's own transform as the anchor for the floating "+amount"
            // text.
            if (transformToPlaceCollectedEffect == null)
            {
                transformToPlaceCollectedEffect = transform;
            }

            // The pickup stays registered until CollectionStart unregisters it.
            InteractiveRewardManager.Instance.RegisterInteractiveReward(this);
        }

        public void Show()
        {
            gameObject.transform.localPosition = _position;
            _image.AsyncLoadSprite(_reward.DisplayInteractiveSpriteName());

            // Credits the reward now and subtracts the same count from the displayed adjustment.
            // For example, a 50-cash reward adds 50 to the balance and sets the adjustment to -50,
            // and CollectionComplete later adds the 50 back.
            if (_rewardApplyType == RewardApplyType.PRE_COLLECT)
            {
                _reward.Apply();
                if (_reward is CashReward)
                {
                    UserInfoDisplayAdjustmentValues.Instance.AdjustmentValueForCash -= _reward.Count();
                }
                else if (_reward is FavorReward)
                {
                    UserInfoDisplayAdjustmentValues.Instance.AdjustmentValueForFavor -= _reward.Count();
                }
                else if (_reward is ExperienceReward)
                {
                    UserInfoDisplayAdjustmentValues.Instance.AdjustmentValueForExp -= _reward.Count();
                }
            }

            // Collects automatically after _dooberDuration seconds even if the player never taps
            // the pickup.
            StartCoroutine(CollectWhenExpired());
            _tweenController.PlayOneShot();

            AudioController.Instance.PlaySFXForAction(kDooberAppearAudioAction);
        }

        public void Collect()
        {
            // While pickups are hidden, the target lookup is skipped and AnimateCollect runs with
            // no target, so the pickup finishes at once.
            if (InteractiveRewardDisableCount.Value == 0)
            {
                InteractiveRewardManager.Instance.positionFinder.FindTargetRectForReward(_reward, AnimateCollect);
            }
            else
            {
                AnimateCollect(null);
            }
        }

        private void AnimateCollect(Rect? target)
        {
            // Comparing with null catches a destroyed Unity object, since the position finder's
            // callback can arrive after the pickup is gone.
            if (this == null || !isActiveAndEnabled)
            {
                return;
            }

            var hasSwipedOffEffect = false;

            if (InteractiveRewardDisableCount.Value == 0)
            {
                if (target != null)
                {
                    hasSwipedOffEffect = true;
                    var mainCanvas = Belsavel.UI.ViewManagerRegistry.MainViewManager.GetComponent<Canvas>();
                    var image = GetComponentInChildren<SpriteRenderer>();

                    if (mainCanvas != null && image != null)
                    {
                        // Converts the sprite's world position and screen size into canvas units
                        // by dividing by scaleFactor. For example, a 200-pixel-wide sprite on a
                        // canvas with scale 2 starts 100 units wide.
                        var startPositionInCanvas = mainCanvas.GetUIWorldPoint(image.transform.position);

                        var screenRect = image.bounds.GetScreenRect();
                        var startSizeInCanvas = new Vector2(screenRect.width / mainCanvas.scaleFactor,
                                                            screenRect.height / mainCanvas.scaleFactor);

                        // Copied into locals so that the completion lambda and the static
                        // CollectionComplete do not read this instance's fields.
                        var reward = _reward;
                        var applyType = _rewardApplyType;
                        var completionCallback = _onCollectionCompleteCallback;

                        var config = new FlyingUIObjectViewControllerConfig
                        {
                            prefabName = "HUDFlyingObject",
                            imageUrl = _reward.DisplayInteractiveSpriteName(),
                            startWorldPosition = startPositionInCanvas,
                            startSize = startSizeInCanvas,
                            targetWorldPosition = target.Value.position,
                            targetSize = target.Value.size,
                            viewLoadedCallback = CollectionStart,
                            completionCallback = () => CollectionComplete(reward, applyType, completionCallback)
                        };

                        FlyingUIObjectViewController.Present(new FlyingUIObjectViewController(config));
                    }
                }

                if (transformToPlaceCollectedEffect != null && _reward != null)
                {
                    WorldSpaceFloatingTextViewController.Present(
                        new WorldSpaceFloatingTextViewController(kFloatingTextPrefab,
                                                                 transformToPlaceCollectedEffect.position,
                                                                 string.Format("+{0}", _reward.DisplayText())));
                }
            }

            // With no flying copy, start and completion run here right away instead of coming from
            // the flying view's callbacks.
            if (!hasSwipedOffEffect)
            {
                CollectionStart();
                CollectionComplete(_reward, _rewardApplyType, _onCollectionCompleteCallback);
            }
        }

        private void CollectionStart()
        {
            // Also serves as the flying view's load callback, which can fire after this pickup has
            // been destroyed or disabled.
            if (this == null || !isActiveAndEnabled)
            {
                return;
            }

            AudioController.Instance.PlaySFXForAction(kDooberCollectAudioAction);
            InteractiveRewardManager.Instance.UnregisterInteractiveReward(this);
        }

        /// <summary>
        /// Works only on the values passed in, so it can run after the pickup itself is destroyed.
        /// </summary>
        static private void CollectionComplete(IReward reward, RewardApplyType rewardApplyType, Action completionCallback)
        {
            // ON_COLLECT credits the reward here. PRE_COLLECT was already credited in Show, so
            // it only removes the display offset. Any other apply type only runs the callback.
            if (rewardApplyType == RewardApplyType.ON_COLLECT)
            {
                reward.Apply();
            }
            else if(rewardApplyType == RewardApplyType.PRE_COLLECT)
            {
                if (reward is CashReward)
                {
                    UserInfoDisplayAdjustmentValues.Instance.AdjustmentValueForCash += reward.Count();
                }
                else if (reward is FavorReward)
                {
                    UserInfoDisplayAdjustmentValues.Instance.AdjustmentValueForFavor += reward.Count();
                }
                else if (reward is ExperienceReward)
                {
                    UserInfoDisplayAdjustmentValues.Instance.AdjustmentValueForExp += reward.Count();
                }
            }
            
            if (completionCallback != null)
            {
                completionCallback();
            }
        }
        #endregion

        #region -- Private Functions
        private IEnumerator CollectWhenExpired()
        {
            yield return new WaitForSeconds(_dooberDuration);
            Collect();
        }

        private void OnObjectTapEnded(TappableObject tappableObject)
        {
            // A tap plays the reward's own sound, if it has one, and collects every registered
            // pickup, not only the one tapped.
            if (!string.IsNullOrEmpty(_reward.InteractiveSoundName))
            {
                AudioController.Instance.PlaySFX(_reward.InteractiveSoundName);
            }

            InteractiveRewardManager.Instance.CollectAllInteractiveRewards();
        }

        #endregion
    }
}
