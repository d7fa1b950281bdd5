/*
 * Builds and runs a one-off tile jump: MakeObject assembles a new GameObject carrying this driver,
 * an AnimationJump and, if asked, an AnimationSqueeze, and loads the "jumping_piece" prefab with
 * the named material onto it. StartAnimation starts the jump toward the destination slot and a
 * coroutine that follows the same timeline. The coroutine fires the landed callback, plays the
 * optional squeeze, then marks the animation complete and fires the done callback. The owner polls
 * ShouldDestroy and then calls Destroy to remove the whole object.
 */
using UnityEngine;
using System;
using System.Collections;
using Belsavel.Core;

namespace Belsavel.Game
{
    public class BoardAnimationJump : MonoBehaviour, IBoardAnimation
    {
        private const float JUMP_DURATION_RANGE_MIN = 0.50f;
        private const float JUMP_DURATION_RANGE_MAX = 0.80f;
        
        private const float SQUEEZE_DURATION = 0.50f;

        /// <summary>
        /// Call StartAnimation on the returned component to begin. Both callbacks receive the new
        /// root GameObject, not the loaded prefab child, and either may be null.
        /// </summary>
        public static BoardAnimationJump MakeObject(Vector3 startPosition, TileSlot destinationSlot, string materialName, bool squeeze, bool rotate, float jumpHeight, Action<GameObject> landedCallback = null, Action<GameObject> animationDoneCallback = null)
        {
            GameObject thisGameObject = new GameObject("JumpingTile");
            thisGameObject.AddComponent<BoardAnimationJump>();
            thisGameObject.AddComponent<AnimationJump>();
            
            if (squeeze)
            {
                thisGameObject.AddComponent<AnimationSqueeze>();
            }
            thisGameObject.transform.position = startPosition;

            // The lambda's gameObject parameter is the loaded prefab instance, so the material
            // goes onto the renderer found under it.
            PrefabLoader.InstantiateOnObject(thisGameObject, "jumping_piece", gameObject => {
                MeshRenderer meshRenderer = gameObject.GetComponentInChildren<MeshRenderer>();
                MaterialLoader.LoadMaterialOnObjectWithRenderer(gameObject, materialName, meshRenderer);
            });

            BoardAnimationJump boardAnimationJump = thisGameObject.GetComponent<BoardAnimationJump>();
            boardAnimationJump._destinationSlot = destinationSlot;
            boardAnimationJump._animation = thisGameObject.GetComponent<AnimationJump>();
            boardAnimationJump._animationSqueeze = squeeze ? thisGameObject.GetComponent<AnimationSqueeze>() : null;
            boardAnimationJump._animationDoneCallback = animationDoneCallback;
            boardAnimationJump._landedCallback = landedCallback;
            boardAnimationJump._flyingPieceGameObject = thisGameObject;
            // Each jump gets its own random length so that several tiles launched together land at
            // slightly different times. For example, a draw of 0.65 gives a 0.65 s jump before the
            // landed callback.
            boardAnimationJump._jumpDuration = UnityEngine.Random.Range(JUMP_DURATION_RANGE_MIN, JUMP_DURATION_RANGE_MAX);
            boardAnimationJump._squeezeDuration = SQUEEZE_DURATION;
            boardAnimationJump._rotate = rotate;
            boardAnimationJump._jumpHeight = jumpHeight;
            return boardAnimationJump;
        }

        /// <summary>
        /// Only WaitAnimation sets this to true, and StartAnimation resets it. ShouldDestroy
        /// reports it to the owning list.
        /// </summary>
        private bool _animationComplete = false;
        private TileSlot _destinationSlot;
        private AnimationJump _animation;
        private float _jumpDuration;
        
        private AnimationSqueeze _animationSqueeze;
        private float _squeezeDuration;
        private bool _rotate;
        private float _jumpHeight;

        private Action<GameObject> _animationDoneCallback;
        private Action<GameObject> _landedCallback;

        private GameObject _flyingPieceGameObject;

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
            // The target is read from the slot's transform now, not when the object was made, so a
            // slot that moved in between is still hit.
            _animation.StartAnimation(_destinationSlot.transform.position, _jumpDuration, _rotate, _jumpHeight);
            StartCoroutine(WaitAnimation());
        }

        private IEnumerator WaitAnimation()
        {
            // This waits the same duration that was given to AnimationJump, so the landed callback
            // lines up with the visual touchdown.
            yield return new WaitForSeconds(_jumpDuration);

            if (_landedCallback != null)
            {
                _landedCallback(_flyingPieceGameObject);
            }

            // Without squeeze, completion follows landing at once. With squeeze, it comes 0.5 s
            // later, about 1.0–1.3 s after start.
            if (_animationSqueeze != null)
            {
                _animationSqueeze.StartAnimation(_squeezeDuration);
                yield return new WaitForSeconds(_squeezeDuration);
            }

            // The flag is set before the done callback runs, so the callback already sees
            // ShouldDestroy as true.
            _animationComplete = true;

            if (_animationDoneCallback != null)
            {
                _animationDoneCallback(_flyingPieceGameObject);
            }
        }

        public void Destroy()
        {
            Destroy(gameObject);
        }
    }
}
