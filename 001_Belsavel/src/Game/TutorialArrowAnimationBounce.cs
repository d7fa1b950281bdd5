/*
 * Makes an arrow bob back and forth along one axis without end. StartAnimation places the arrow
 * beside a target, offset by the target's size plus one unit, and enters TranslateTo. Update then
 * lerps toward the end point; within 0.01 it snaps to the end and flips to TranslateBack, and the
 * reverse happens on the way back, so the arrow keeps bouncing.
 */
using UnityEngine;

namespace Belsavel.Game
{
    public class TutorialArrowAnimationBounce : MonoBehaviour
    {
        enum TutorialArrowAnimationBounceState
        {
            None,
            TranslateTo,
            TranslateBack
        }

        Vector3 _startPosition;
        Vector3 _endPosition;

        float _currentStateTime;
        float _translateTime;  

        /// <summary>
        /// Length of one bounce in world units; with _TRANSLATE_SPEED 1, each leg takes 0.2 / 1 =
        /// 0.2 seconds.
        /// </summary>
        static float _TUTORIAL_BOUNCE_OFFSET = 0.2f;
        static float _TRANSLATE_SPEED = 1;

        [SerializeField]
        TutorialArrowAnimationBounceState _state;
        TutorialArrowAnimationBounceState _State
        {
            get
            {
                return _state;
            }
            set
            {
                // Assigning the current state returns early, so elapsed time is not restarted;
                // calling StartAnimation again while already in TranslateTo keeps the old elapsed
                // time.
                if (_state == value)
                {
                    return;
                }

                switch (value)
                {
                    case TutorialArrowAnimationBounceState.TranslateTo:
                    case TutorialArrowAnimationBounceState.TranslateBack:
                        _translateTime = Vector3.Distance(_startPosition, _endPosition) / _TRANSLATE_SPEED;
                        break;
                }

                _state = value;
                _currentStateTime = 0;
            }           
        }

        public void StartAnimation(Vector3 startPosition_, bool vertical, Vector3[] worldCorners)
        {
            // Vertical: the start sits above startPosition_ by the y gap between worldCorners[0]
            // and [2] plus 1, and the end is 0.2 lower. Example: a gap of 1.5 with y 0 gives a
            // start at y 2.5 and an end at y 2.3.
            if(vertical)
            {
                _startPosition = new Vector3(startPosition_.x, startPosition_.y + Mathf.Abs(worldCorners[0].y - worldCorners[2].y) + 1, startPosition_.z);
                _endPosition = _startPosition + new Vector3(0f, -_TUTORIAL_BOUNCE_OFFSET, 0f);
            }
            else
            {
                // Horizontal: the start sits left of startPosition_ by the x gap between
                // worldCorners[1] and [2] plus 1, and the end is 0.2 to the right.
                _startPosition = new Vector3(startPosition_.x - Mathf.Abs(worldCorners[1].x - worldCorners[2].x) - 1, startPosition_.y, startPosition_.z);
                _endPosition = _startPosition + new Vector3(_TUTORIAL_BOUNCE_OFFSET, 0f, 0f);
            }
            
            transform.position = _startPosition;
            _State = TutorialArrowAnimationBounceState.TranslateTo;
        }

        void Update()
        {        	
            _currentStateTime += Time.deltaTime;

            switch (_state)
            {
                case TutorialArrowAnimationBounceState.TranslateTo:
                    // Lerp clamps t to 1, so once _translateTime has passed the arrow is exactly
                    // at the end point and the 0.01 check fires.
                    transform.position = Vector3.Lerp(_startPosition, _endPosition, _currentStateTime / _translateTime);
                    if (Vector3.Distance(transform.position, _endPosition) < 0.01f)
                    {
                        transform.position = _endPosition;
                        _State = TutorialArrowAnimationBounceState.TranslateBack;
                    }
                    break;
                case TutorialArrowAnimationBounceState.TranslateBack:
                    transform.position = Vector3.Lerp(_endPosition, _startPosition, _currentStateTime / _translateTime);
                    if (Vector3.Distance(transform.position, _startPosition) < 0.01f)
                    {
                        transform.position = _startPosition;
                        _State = TutorialArrowAnimationBounceState.TranslateTo;
                    }           
                    break;
            }                                                   
        }
    }
}
