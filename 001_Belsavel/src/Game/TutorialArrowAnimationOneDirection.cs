/*
 * Loops a hand or arrow image through a drag gesture: fade in at the start point, press down,
 * slide to the end point, lift, fade out, then repeat from the start. StartAnimation stores the
 * two points and the Image and enters FadeIn. Update advances by elapsed time in the current
 * state, which the _State setter resets on every change. The image must be supplied before any
 * non-None state runs, because every active state reads it.
 */
using Belsavel.Core;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.Game
{
    public class TutorialArrowAnimationOneDirection : MonoBehaviour
    {
        enum TutorialArrowAnimationOneDirectionState
        {
            None,
            FadeIn,
            ScaleDown,
            Translate,
            ScaleUp,
            FadeOut
        }

        Vector3 _startPosition;
        Vector3 _endPosition;
        Image _image;

        float _currentStateTime;
        float _translateTime;  

        static float _FADE_IN_DURATION = 0.2f;
        static float _TRANSLATE_SPEED = 2;
        static float _FADE_OUT_DURATION = 0.2f;
        static float _HAND_LIFT_DURATION = 0.2f;
        /// <summary>
        /// Pressing moves the object by this offset and shrinks the image to _TARGET_SCALE; lifting
        /// reverses both.
        /// </summary>
        static Vector3 _SCALE_OFFSET = new Vector3(-0.1f, -0.1f, 0);
        static Vector3 _TARGET_SCALE = new Vector3(0.9f, 0.9f, 1f);

        [SerializeField]
        TutorialArrowAnimationOneDirectionState _state;
        TutorialArrowAnimationOneDirectionState _State
        {
            get
            {
                return _state;
            }
            set
            {
                if (_state == value)
                {
                    return;
                }

                // FadeIn moves the object back to the start and hides it, so each loop restarts
                // from the same point. Translate computes its duration from the distance, for
                // example 3 units / speed 2 = 1.5 seconds.
                switch (value)
                {
                    case TutorialArrowAnimationOneDirectionState.FadeIn:
                        gameObject.transform.position = _startPosition;
                        SetImageAlpha(0);
                        break;

                    case TutorialArrowAnimationOneDirectionState.Translate:
                        _translateTime = Vector3.Distance(_startPosition, _endPosition) / _TRANSLATE_SPEED;
                        break;
                }

                _state = value;
                _currentStateTime = 0;
            }           
        }

        public void StartAnimation(Vector3 startPosition_, Vector3 endPosition_, Image image_)
        {
            // Writing the field directly skips the setter's same-state check, so the following
            // FadeIn assignment always runs its reset, even when the animation is restarted mid
            // fade-in.
            _state = TutorialArrowAnimationOneDirectionState.None;
            _startPosition = startPosition_;
            _endPosition = endPosition_;
            _image = image_;
            _State = TutorialArrowAnimationOneDirectionState.FadeIn;
        }

        void Update()
        {                	
            _currentStateTime += Time.deltaTime;

            switch (_state)
            {
                case TutorialArrowAnimationOneDirectionState.FadeIn:
                    // SetImageAlpha clamps to 0..1, so alpha lands exactly on 1 after 0.2 seconds
                    // and the >= 1 check can fire.
                    SetImageAlpha(_currentStateTime / _FADE_IN_DURATION);

                    if(_image.color.a >= 1)
                    {                        
                        _State = TutorialArrowAnimationOneDirectionState.ScaleDown;
                    }
                    break;
                case TutorialArrowAnimationOneDirectionState.ScaleDown:
                    transform.position = Vector3.Lerp(_startPosition, _startPosition + _SCALE_OFFSET, _currentStateTime / _HAND_LIFT_DURATION);
                    _image.transform.localScale = Vector3.Lerp(Vector3.one, _TARGET_SCALE, _currentStateTime / _HAND_LIFT_DURATION);
                    if(_currentStateTime >= _HAND_LIFT_DURATION)
                    {
                        _State = TutorialArrowAnimationOneDirectionState.Translate;
                    }
                    break;
                case TutorialArrowAnimationOneDirectionState.Translate:
                    // The slide runs between the pressed positions: start and end, each shifted by
                    // _SCALE_OFFSET.
                    transform.position = Vector3.Lerp(_startPosition + _SCALE_OFFSET, _endPosition + _SCALE_OFFSET, _currentStateTime / _translateTime);
                    if (Vector3.Distance(transform.position, _endPosition + _SCALE_OFFSET) < 0.01f)
                    {                    	
                        transform.position = _endPosition + _SCALE_OFFSET;
                        _State = TutorialArrowAnimationOneDirectionState.ScaleUp;
                    }
                    break;
                case TutorialArrowAnimationOneDirectionState.ScaleUp:
                    transform.position = Vector3.Lerp(_endPosition + _SCALE_OFFSET, _endPosition, _currentStateTime / _HAND_LIFT_DURATION);
                    _image.transform.localScale = Vector3.Lerp(_TARGET_SCALE, Vector3.one, _currentStateTime / _HAND_LIFT_DURATION);
                    if(_currentStateTime >= _HAND_LIFT_DURATION)
                    {
                        _State = TutorialArrowAnimationOneDirectionState.FadeOut;
                    }
                    break;
                case TutorialArrowAnimationOneDirectionState.FadeOut:
                    // Example cycle for a 3-unit drag: 0.2 fade in + 0.2 press + 1.5 slide + 0.2
                    // lift + 0.2 fade out, about 2.3 seconds, then FadeIn repeats.
                    SetImageAlpha(1 - (_currentStateTime / _FADE_OUT_DURATION));
                    if(_image.color.a <= 0)
                    {
                        _State = TutorialArrowAnimationOneDirectionState.FadeIn;
                    }

                    break;
            }                                                   
        }

        void SetImageAlpha(float alpha)
        {
            alpha = Mathf.Clamp(alpha, 0, 1);
            _image.color = new Color(_image.color.r, _image.color.g, _image.color.b, alpha);
        }
    }
}
