/*
 * Fades a FontController's alpha along AlphaCurve while keeping its RGB, caching the required
 * component in Awake and skipping updates if it was not found.
 */
using UnityEngine;

namespace Belsavel.UI
{
    [RequireComponent(typeof(FontController))]
    public class TweenTextAlpha : TweenBase
    {
        private FontController _text;
        public AnimationCurve AlphaCurve = AnimationCurve.Linear(0, 0, 1, 1);

        protected override void Awake()
        {
            base.Awake();
            _text = this.GetComponent<FontController>();
        }

        public override void UpdateTween(float clipTime)
        {
            if (_text == null)
            {
                return;
            }

            var newColor = _text.color;
            newColor.a = AlphaCurve.Evaluate(clipTime);
            _text.color = newColor;
        }
    }
}
