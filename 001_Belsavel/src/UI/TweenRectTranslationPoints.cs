using UnityEngine;

namespace Belsavel.UI
{
    /// <summary>
    /// TweenTranslationPoints for UI elements: moves the RectTransform's anchored position between
    /// the start and target points instead of its local position.
    /// </summary>
    [RequireComponent(typeof(RectTransform))]
    public class TweenRectTranslationPoints : TweenTranslationPoints
    {
        public override void UpdateTween(float clipTime)
        {
            if (IsDisabled)
            {
                return;
            }

            float newBlendVal = TranslationCurve.Evaluate(clipTime);
            ((RectTransform)transform).anchoredPosition = LerpUnclamped(StartLocalPosition, TargetLocalPosition, newBlendVal);
        }
    }
}
