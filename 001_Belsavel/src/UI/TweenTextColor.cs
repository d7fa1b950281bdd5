/*
 * Blends a FontController's color from the color it had in Awake toward TargetColor by the clip
 * time, keeping the current alpha so another tween can control transparency.
 */
using UnityEngine;

namespace Belsavel.UI
{
    [RequireComponent(typeof(FontController))]
    public class TweenTextColor : TweenBase
    {
        private FontController _text;
        private Color _defaultColor = Color.white;
        public Color TargetColor = Color.black;

        protected override void Awake()
        {
            base.Awake();
            _text = this.GetComponent<FontController>();
            _defaultColor = _text.color;
        }

        public override void UpdateTween(float clipTime)
        {
            if (_text == null)
            {
                return;
            }

            //we want to preserve the original alpha when changing the color, 
            //  otherwise the text magically appears again...
            var alpha = _text.color.a;
            // Color.Lerp clamps its time, so clip times outside 0 to 1 hold the end colors.
            var newColor = Color.Lerp(_defaultColor, TargetColor, clipTime);
            newColor.a = alpha;
            _text.color = newColor;
        }
    }
}
