/*
 * Fills the daily bonus dialog with the bonus amount and plays the collect animation. The button
 * sends the press to the controller's CollectBonus. The controller calls AnimateCollect back with
 * a target rect that may be null, and both paths give the cash adjustment back and ask the
 * controller to hide the dialog.
 */
using UnityEngine;
using UnityEngine.UI;
using Belsavel.Core;
using Belsavel.UI;
using Belsavel.Rewards;

namespace Belsavel.DisplayNotice.UI
{
    public class DailyBonusNoticeView : MonoBehaviour, IConfigurable<DailyBonusNoticeViewConfig>
    {
        [SerializeField] private Image bonusIconImage;
        [SerializeField] private FontController bonusAmountText;
        
        /// <summary>
        /// The controller exposes this as DaysContainer so the pooled day cells are created under
        /// it.
        /// </summary>
        [SerializeField] private GameObject _daysContainer;

        private DailyBonusNoticeViewController _controller;

        public GameObject DaysContainer
        {
            get
            {
                return _daysContainer;
            }
        }

        public void Configure(DailyBonusNoticeViewConfig config)
        {
            DailyBonusNoticeMessage notice = config.message;
            _controller = config.controller;

            // A negative amount, or no text reference, leaves the prefab's text in place. With the
            // "n0" format, 12500 shows as "12,500" in an en-US culture, with no decimals.
            if(notice.bonusAmount >= 0 && bonusAmountText != null)
            {
                bonusAmountText.text = notice.bonusAmount.ToString("n0");
            }
        }

        public void ButtonPressed()
        {
            _controller.CollectBonus();
        }

        public void AnimateCollect(Belsavel.Rewards.CashReward reward, Rect? targetRect)
        {
            if (targetRect != null)
            {
                // The object starts at the bonus icon's position and size, flies to the target
                // rect, and begins after 0.2 seconds.
                var flyingUIConfig = new FlyingUIObjectViewControllerConfig
                {
                    prefabName = "HUDFlyingObject",
                    imageUrl = reward.DisplayInteractiveSpriteName(),
                    startWorldPosition = bonusIconImage.rectTransform.position,
                    targetWorldPosition = targetRect.Value.position,
                    startSize = bonusIconImage.rectTransform.sizeDelta,
                    targetSize = targetRect.Value.size,
                    count = 1,
                    delay = 0.2f,
                    completionCallback = () =>
                    {
                        // The cash adjustment is only given back when the flight completes, so the
                        // shown cash rises as the object lands, and the dialog then hides.
                        Belsavel.Core.UserInfoDisplayAdjustmentValues.Instance.AdjustmentValueForCash += reward.Count();
                        _controller.DismissDialog();
                    }
                };

                FlyingUIObjectViewController.Present(new FlyingUIObjectViewController(flyingUIConfig));
            }
            else
            {
                // With no target rect there is no animation: the adjustment is given back and the
                // dialog hides at once.
                Belsavel.Core.UserInfoDisplayAdjustmentValues.Instance.AdjustmentValueForCash += reward.Count();
                _controller.DismissDialog();
            }
        }
    }
}
