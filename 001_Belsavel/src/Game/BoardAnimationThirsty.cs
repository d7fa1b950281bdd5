/*
 * Holds two water ("thirsty") obstacle animations. BoardAnimationThirsty hides a drop target,
 * plays a pour effect with a sound for 1 s, then fades the drop target back in.
 * BoardAnimationThirstyFlying flies a full-bowl image to a target object and then clears the
 * thirsty state on a recipe. It then plays a splash, holds for 2.5 s, and finishes. Both report
 * completion through ShouldDestroy so the owning list can remove them.
 */
using UnityEngine;
using System.Collections;
using Belsavel.Audio;
using Belsavel.Core;
using Belsavel.Puzzle;

namespace Belsavel.Game
{
    public class BoardAnimationThirsty : MonoBehaviour, IBoardAnimation
    {
        public static BoardAnimationThirsty MakeObject(Vector3 startPosition, TileSlotProperty dropTarget)
        {
            GameObject thisGameObject = new GameObject("PouringThirstyObject");
            thisGameObject.AddComponent<BoardAnimationThirsty>();
            thisGameObject.transform.position = startPosition;

            BoardAnimationThirsty boardAnimationThirsty = thisGameObject.GetComponent<BoardAnimationThirsty>();
            boardAnimationThirsty._animationDuration = 1.0f;
            // The property is cast to TileSlotPropertyDropTarget. Hide and FadeIn are called on
            // that cast result.
            boardAnimationThirsty._oldDropTarget = dropTarget as TileSlotPropertyDropTarget;

            return boardAnimationThirsty;
        }

        TileSlotPropertyDropTarget _oldDropTarget;
        bool _animationDone;
        float _animationDuration;

        public bool ShouldDestroy()
        {
            return _animationDone;
        }

        public void StartAnimation()
        {
            _animationDone = false;
            // The drop target is hidden while the pour plays and faded back in when it ends.
            _oldDropTarget.Hide();
            PrefabLoader.InstantiateOnObject(gameObject, "water_activate", loadedObject =>
            {
                // The 1 s timer starts only after the "water_activate" prefab has loaded, so
                // prefab load time adds to the total.
                StartCoroutine(FinishAnimationAfterDelay());
            });
        }

        IEnumerator FinishAnimationAfterDelay()
        {
            AudioController.Instance.PlaySFX("sfx_board_obstacle_water_pour");
            yield return new WaitForSeconds(_animationDuration);
            // Completion is flagged before FadeIn, but both happen in the same coroutine step.
            _animationDone = true;
            _oldDropTarget.FadeIn();
        }

        public void Destroy()
        {
            Destroy(gameObject);
        }
    }

    public class BoardAnimationThirstyFlying : MonoBehaviour, IBoardAnimation
    {
        public static BoardAnimationThirstyFlying MakeObject(Recipe recipe, Vector3 startPosition, GameObject targetObject)
        {
            // With no target to fly to, the recipe update is applied at once and null is returned.
            // Callers must check for null before adding the result to a list.
            if (targetObject == null)
            {
                // Can happen in Frozen.
                UpdateGameRecipe(recipe);
                return null;
            }

            GameObject thisGameObject = new GameObject("FlyingThirstyObject");
            thisGameObject.AddComponent<BoardAnimationThirstyFlying>();
            thisGameObject.AddComponent<AnimationBezierCurve>();
            thisGameObject.transform.position = startPosition;

            // The flight ends at a fixed offset from the target's position, 0.5 left and 0.7 down.
            Vector3 end = targetObject.transform.position + new Vector3(-0.5f, -0.7f, 0.0f);

            BoardAnimationThirstyFlying boardAnimationThirstyFlying = thisGameObject.GetComponent<BoardAnimationThirstyFlying>();
            boardAnimationThirstyFlying._recipe = recipe;
            boardAnimationThirstyFlying._animation = thisGameObject.GetComponent<AnimationBezierCurve>();
            boardAnimationThirstyFlying._endPosition = end;
            boardAnimationThirstyFlying._targetObject = targetObject;
            // Timeline: 0.5 s flight, 0.0 s wait before the splash, then 2.5 s before the object
            // is done. After the 1.4 s start delay, that is about 4.4 s in total, plus prefab load
            // time.
            boardAnimationThirstyFlying._flyDuration = 0.5f;
            boardAnimationThirstyFlying._waitForEatDuration = 0.0f;
            boardAnimationThirstyFlying._animationDuration = 2.5f;

            return boardAnimationThirstyFlying;
        }

        TileSlot _oldDropTarget;
        Recipe _recipe;
        bool _recipeUpdated = false;
        AnimationBezierCurve _animation;
        Vector3 _endPosition;
        GameObject _targetObject;
        SpriteRenderer _flyingSprite;
        float _flyDuration;
        float _waitForEatDuration;
        float _animationDuration;

        void OnDestroy()
        {
        }

        public bool ShouldDestroy()
        {
            if (!_recipeUpdated)
            {
                return false;
            }
            return true;
        }

        public void StartAnimation()
        {
            _recipeUpdated = false;
            StartCoroutine(FlyAnimationAfterDelay());
        }

        IEnumerator FlyAnimationAfterDelay()
        {
            // The bowl leaves 1.4 s after StartAnimation, the same start delay as the pre-game
            // boost flight.
            yield return new WaitForSeconds(1.4f);
            PrefabLoader.InstantiateOnObject(gameObject, "FlyingTileImageBowl", loadedObject =>
            {
                SpriteRenderer flyingSprite = loadedObject.GetComponent<SpriteRenderer>();

                // If the target was removed during the delay, or the prefab has no SpriteRenderer,
                // the recipe is updated at once. The object is then marked done so the list can
                // remove it.
                if (_targetObject == null || flyingSprite == null)
                {
                    UpdateGameRecipe();
                    _recipeUpdated = true;
                    return;
                }

                _flyingSprite = flyingSprite;
                _flyingSprite.AsyncLoadSprite("obstacle_bowlfull.png");
                _flyingSprite.gameObject.SetActive(true);
                _flyingSprite.enabled = true;
                _animation.StartAnimation(_endPosition, _flyDuration, 1.0f, 4, 0.0f);
                StartCoroutine(FinishAnimationAfterDelay());
            });
        }

        IEnumerator FinishAnimationAfterDelay()
        {
            yield return new WaitForSeconds(_flyDuration);
            // The recipe is updated when the bowl arrives, before the splash and the 2.5 s hold,
            // so game state changes as soon as the bowl lands.
            UpdateGameRecipe();

            yield return new WaitForSeconds(_waitForEatDuration);

            string prefabName = AssetRegistry.Instance.GetAssetName("WATER_DRINK_SPLASH");
            // The splash is parented to the bowl sprite, so it appears where the bowl landed.
            PrefabLoader.InstantiateOnObject(_flyingSprite.gameObject, prefabName, null);

            yield return new WaitForSeconds(_animationDuration);
            _flyingSprite.enabled = false;

            _recipeUpdated = true;
        }

        void UpdateGameRecipe()
        {
            UpdateGameRecipe(_recipe);
        }

        /// <summary>
        /// This is static so MakeObject can apply the same update when it returns null. It triggers
        /// a puzzle-updated event, clears only the thirsty bit of the recipe state with &amp;= ~,
        /// leaving the other flags unchanged, and clears the pending-thirsty flag.
        /// </summary>
        static void UpdateGameRecipe(Recipe recipe)
        {
            AppGameController.TriggerPuzzleGameUpdated();
            recipe.CurrentRecipeState &= ~Recipe.RecipeState.RecipeStateThirsty;
            recipe.pendingThirstyAnimation = false;
        }

        public void Destroy()
        {
            Destroy(gameObject);
        }
    }
}
