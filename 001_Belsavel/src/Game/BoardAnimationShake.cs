/*
 * Shakes a given GameObject for a set duration and strength. MakeObject creates a separate
 * "Earthquake" object holding this driver and an AnimationShake that acts on the target.
 * StartAnimation starts the shake and a coroutine that marks completion after the same duration.
 * The owning list then destroys only the driver object, not the shaken target.
 */
using System.Collections;
using UnityEngine;

namespace Belsavel.Game
{
    public class BoardAnimationShake : MonoBehaviour, IBoardAnimation
    {
        public static BoardAnimationShake MakeObject(GameObject targetGameObject, float duration, float magnitude)
        {
            GameObject thisGameObject = new GameObject("Earthquake");
            thisGameObject.AddComponent<BoardAnimationShake>();
            thisGameObject.AddComponent<AnimationShake>();

            // The local name does not match the type; this variable holds the BoardAnimationShake
            // component.
            BoardAnimationShake boardAnimationPregameBoost = thisGameObject.GetComponent<BoardAnimationShake>();
            boardAnimationPregameBoost._targetGameObject = targetGameObject;
            boardAnimationPregameBoost._animation = thisGameObject.GetComponent<AnimationShake>();
            boardAnimationPregameBoost._animationDuration = duration;
            boardAnimationPregameBoost._magnitude = magnitude;

            return boardAnimationPregameBoost;
        }

        bool _animationComplete;

        GameObject _targetGameObject;
        float _animationDuration;

        AnimationShake _animation;
        float _magnitude;

        public bool ShouldDestroy()
        {
            if (!_animationComplete)
            {
                return false;
            }
            return true;
        }

        public void StartAnimation()
        {
            _animationComplete = false;
            _animation.StartAnimation(_targetGameObject, _animationDuration, _magnitude);
            StartCoroutine(WaitAnimation());
        }

        /// <summary>
        /// Completion is timed by waiting the same duration that was given to AnimationShake, not
        /// by any signal from the shake itself.
        /// </summary>
        IEnumerator WaitAnimation()
        {
            yield return new WaitForSeconds(_animationDuration);
            _animationComplete = true;
        }

        public void Destroy()
        {
            // This destroys only the "Earthquake" object. The shaken target is left in place.
            Destroy(gameObject);
        }
    }
}
