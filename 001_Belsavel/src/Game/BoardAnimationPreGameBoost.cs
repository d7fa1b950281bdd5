/*
 * Flies a pre-game boost onto a board slot and applies it there. MakeObject creates a GameObject
 * with this driver and an AnimationBezierCurve placed at the start point. StartAnimation waits 1.4
 * s, loads the flying boost prefab with a rainbow trail, and flies it along a 0.5 s curve to the
 * target slot. When the flight ends, the boost's AttemptToUse runs on that slot with the board
 * controller. The flag set afterward lets the owning list destroy the object.
 */
using UnityEngine;
using System.Collections;
using Belsavel.Core;
using Belsavel.Puzzle;

namespace Belsavel.Game
{
    public class BoardAnimationPreGameBoost : MonoBehaviour, IBoardAnimation
    {
        public static BoardAnimationPreGameBoost MakeObject(IBoost boost, Vector3 startPosition, TileSlot targetSlot, AppBoardController boardController)
        {
            GameObject thisGameObject = new GameObject("FlyingPreGameBoost");
            thisGameObject.AddComponent<BoardAnimationPreGameBoost>();
            thisGameObject.AddComponent<AnimationBezierCurve>();
            thisGameObject.transform.position = startPosition;

            BoardAnimationPreGameBoost boardAnimationPregameBoost = thisGameObject.GetComponent<BoardAnimationPreGameBoost>();
            boardAnimationPregameBoost._animation = thisGameObject.GetComponent<AnimationBezierCurve>();
            boardAnimationPregameBoost._targetSlot = targetSlot;
            boardAnimationPregameBoost._boardController = boardController;
            // The flight lasts 0.5 s. FinishAnimationAfterDelay waits this same value, so the
            // boost is applied when the curve arrives.
            boardAnimationPregameBoost._animationDuration = 0.5f;
            boardAnimationPregameBoost._boost = boost;

            return boardAnimationPregameBoost;
        }

        TileSlot _oldDropTarget;
        IBoost _boost;
        /// <summary>
        /// Set only after AttemptToUse has run. ShouldDestroy stays false until then.
        /// </summary>
        bool _boostUpdated = false;

        AnimationBezierCurve _animation;
        TileSlot _targetSlot;
        float _animationDuration;

        AppBoardController _boardController;

        void OnDestroy()
        {
        }

        public bool ShouldDestroy()
        {
            if (!_boostUpdated)
            {
                return false;
            }
            return true;
        }

        public void StartAnimation()
        {
            _boostUpdated = false;
            StartCoroutine(FlyAnimationAfterDelay());
        }

        IEnumerator FlyAnimationAfterDelay()
        {
            // The flight starts 1.4 s after StartAnimation. With the 0.5 s flight, the boost lands
            // about 1.9 s after start, plus any prefab load time.
            yield return new WaitForSeconds(1.4f);
            PrefabLoader.InstantiateOnObject(gameObject, "FlyingPreGameBoost", loadedObject =>
            {
                // The trail is parented under the loaded boost prefab, not the root, so it follows
                // the flying visual.
                PrefabLoader.InstantiateOnObject(loadedObject, "rainbowTrail", null);

                // The curve and the finish timer start only inside the load callback, so neither
                // runs until the prefab exists.
                _animation.StartAnimation(_targetSlot.transform.position, _animationDuration, 1.0f, 4, 0.0f);
                StartCoroutine(FinishAnimationAfterDelay());
            });
        }

        IEnumerator FinishAnimationAfterDelay()
        {
            yield return new WaitForSeconds(_animationDuration);
            _boost.AttemptToUse(_targetSlot, _boardController);
            _boostUpdated = true;
        }

        public void Destroy()
        {
            Destroy(gameObject);
        }
    }
}
