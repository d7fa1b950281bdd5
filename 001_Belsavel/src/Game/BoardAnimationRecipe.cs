/*
 * Flies a recipe ingredient image from the board to a target and tells the target when the flight
 * starts and ends. Target behaviour comes from an IBoardAnimationRecipeTarget: the normal recipe,
 * an off-screen counter, or a vortex. Each supplies the prefab name, the scale, whether the start
 * point needs converting between cameras, and the start and end hooks. MakeObject builds the
 * object and calls HandleAnimationStart at once. StartAnimation loads the prefab and, after the
 * given delay, plays the tween, trail particles and Bezier flight. HandleAnimationEnd runs when
 * the flight finishes, and ShouldDestroy also waits for the trail particles to die out.
 */
using System.Collections;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Puzzle;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;

namespace Belsavel.Game
{
    public class BoardAnimationRecipe : MonoBehaviour, IBoardAnimation
    {
        /// <summary>
        /// The value set here is overwritten with the same 1.0 s in MakeObject. It is both the
        /// Bezier flight length and the tween length.
        /// </summary>
        private float _animationDuration = 1.0f;
        private static string kFlyingRecipeName = "FlyingRecipeObject";

        public static BoardAnimationRecipe MakeObject(IBoardAnimationRecipeTarget target, string ingredientImage, Vector3 startPosition, Vector3 targetPosition, float delay)
        {
            GameObject thisGameObject = new GameObject(kFlyingRecipeName);
            thisGameObject.AddComponent<BoardAnimationRecipe>();
            thisGameObject.AddComponent<AnimationBezierCurve>();

            // The board and foreground use different cameras. A board start point is remapped so
            // that it appears at the same screen spot under the foreground camera.
            if (target.ConvertStartPositionFromBoardToForeground)
            {
                thisGameObject.transform.position = CameraManager.CameraPointToCameraPoint(CameraManager.Instance.GameBoardCamera, CameraManager.Instance.ForegroundCamera, startPosition);
            }
            else
            {
                thisGameObject.transform.position = startPosition;
            }
            thisGameObject.transform.localScale = target.FlyingObjectLocalScale;

            Vector3 end = targetPosition;
            end.z = 0.0f; // ForegroundCamera is in 2D mode and the perspective is bad.

            BoardAnimationRecipe boardAnimationRecipe = thisGameObject.GetComponent<BoardAnimationRecipe>();
            boardAnimationRecipe._target = target;
            boardAnimationRecipe._animation = thisGameObject.GetComponent<AnimationBezierCurve>();
            boardAnimationRecipe._endPosition = end;
            // The object shrinks to 80% while it flies. For a normal target, 0.7 × 0.8 gives a
            // final scale of 0.56 on each axis.
            boardAnimationRecipe._targetScale = (thisGameObject.transform.localScale) * 0.8f;
            boardAnimationRecipe._delay = delay;
            boardAnimationRecipe._recipeImageName = ingredientImage;
            boardAnimationRecipe._flyingParticleName = AssetRegistry.Instance.GetAssetName("MATCH_TRAIL");
            boardAnimationRecipe._animationDuration = 1.0f;

            // The start hook runs at creation, not in StartAnimation, so a vortex counts the tile
            // as flying from the moment this object exists.
            boardAnimationRecipe._target.HandleAnimationStart();
            return boardAnimationRecipe;
        }

        IBoardAnimationRecipeTarget _target;
        /// <summary>
        /// Becomes true only through UpdateGameRecipe, after the target's end hook has run.
        /// </summary>
        bool _recipeUpdated;

        AnimationBezierCurve _animation;
        Vector3 _endPosition;
        Vector3 _targetScale;
        float _delay;
        string _recipeImageName;

        GameObject _targetObject;
        /// <summary>
        /// Filled by AddParticle with every ParticleSystem found in the trail prefab. ShouldDestroy
        /// checks these so the trail can fade out before teardown.
        /// </summary>
        List<ParticleSystem> _particleSystems = new List<ParticleSystem>();

        GameObject _prefabObject;
        SpriteRenderer _flyingSprite;
        GameObject _flyingParticle;
        string _flyingParticleName;

        void OnDestroy()
        {
            if (_flyingParticle != null)
            {
                Destroy(_flyingParticle);
            }
        }

        /// <summary>
        /// The object is done only once the end hook has run and no tracked particle system is
        /// still alive. Entries already destroyed (null) are skipped.
        /// </summary>
        public bool ShouldDestroy()
        {
            if (!_recipeUpdated)
            {
                return false;
            }

            foreach (ParticleSystem particleSystem in _particleSystems)
            {
                if (particleSystem == null)
                {
                    // Nothing to do.
                }
                else if (particleSystem.IsAlive())
                {
                    return false;
                }
            }

            return true;
        }

        public void StartAnimation()
        {
            _recipeUpdated = false;
 
            PrefabLoader.InstantiateOnObject(gameObject, _target.FlyingPrefabName, (obj) =>
            {
                _prefabObject = obj;
                _flyingSprite = obj.GetComponent<SpriteRenderer>();
                // The prefab's SpriteRenderer shows the ingredient image, loaded by name.
                _flyingSprite.AsyncLoadSprite(_recipeImageName);
                _flyingSprite.gameObject.SetActive(true);
                _flyingSprite.enabled = true;
            });

            StartCoroutine(StartAnimationAfterDelay());
        }

        IEnumerator StartAnimationAfterDelay()
        {
            // _flyingSprite is null here if the prefab has not finished loading by the end of the
            // delay. In that case the flight is skipped and the target is updated at once.
            yield return new WaitForSeconds(_delay);

            if (_flyingSprite != null)
            {
                // The tween on the flying sprite is optional. When present, it is timed to match
                // the flight.
                Belsavel.UI.TweenController tweenController = _flyingSprite.GetComponent<Belsavel.UI.TweenController>();
                if (tweenController != null)
                {
                    tweenController.DurationInSeconds = _animationDuration;
                    tweenController.Play = true;
                }

                PrefabLoader.InstantiateOnObject(gameObject, _flyingParticleName, loadedParticle =>
                {
                    // The trail is parented to the flying sprite so it moves with it, not with the
                    // root that carries the Bezier component.
                    AddParticle(loadedParticle, _flyingSprite.gameObject.transform);
                });
                
                // The 360 passed here matches the value used by the other flights for rotation.
                // The final argument shrinks the object to _targetScale during the flight.
                _animation.StartAnimation(_endPosition, _animationDuration, 2.5f, 4, 360.0f, _targetScale);
                StartCoroutine(FinishAnimationAfterDelay());
            }
            else
            {
                UpdateGameRecipe();
            }
        }

        IEnumerator FinishAnimationAfterDelay()
        {
            yield return new WaitForSeconds(_animationDuration);
            // The target is updated when the curve arrives. The sprite is then hidden, while the
            // object stays alive for any trail particles still playing.
            UpdateGameRecipe();

            _flyingSprite.enabled = false;
        }

        private void UpdateGameRecipe()
        {
            _target.HandleAnimationEnd();
            _recipeUpdated = true;
        }

        private void AddParticle(GameObject obj, Transform parent)
        {
            if (obj == null)
            {
                return;
            }

            // The particle systems are tracked even when no parent is given, so ShouldDestroy
            // still waits for them.
            _particleSystems.AddRange(obj.GetComponentsInChildren<ParticleSystem>());

            if (parent == null)
            {
                return;
            }

            // With worldPositionStays false, the trail keeps its prefab-local offset relative to
            // the sprite. Copying the layer makes the same camera render it.
            obj.transform.SetParent(parent, false);
            obj.SetLayerRecursively(parent.gameObject.layer);
        }

        public void Destroy()
        {
            if (_flyingParticle != null)
            {
                PrefabLoader.DestroyObject(_flyingParticle, _flyingParticleName, GameContextModel<AppConstantsMessage, AppConstants>.Instance.ObjectPoolLimits);
                _flyingParticle = null;
            }

            if (_prefabObject != null)
            {
                // The pooled prefab is emptied of children, such as the attached trail, and its
                // tween is reset before it goes back to the pool under the target's prefab name.
                _prefabObject.DestroyAllChildren();
                var controller = _prefabObject.GetComponent<Belsavel.UI.TweenController>();
                if (controller != null)
                {
                    controller.ResetController();
                }
                
                PrefabLoader.DestroyObject(_prefabObject, _target.FlyingPrefabName, GameContextModel<AppConstantsMessage, AppConstants>.Instance.ObjectPoolLimits);
                _prefabObject = null;
            }

            Destroy(gameObject);
        }
    }

    //
    // the normal recipe behavior used in campaign and events
    //
    public class BoardAnimationRecipeTargetNormal : IBoardAnimationRecipeTarget
    {
        public WinConditionRecipe winCondition;
        public Recipe recipe;

        public string FlyingPrefabName
        {
            get { return "FlyingTileImage"; }
        }

        public bool ConvertStartPositionFromBoardToForeground
        {
            get { return true; }
        }

        public Vector3 FlyingObjectLocalScale
        {
            get { return new Vector3(0.7f, 0.7f, 0.7f); }
        }

        /// <summary>
        /// Tells the recipe that a tile has started flying toward it.
        /// </summary>
        public void HandleAnimationStart()
        {
            recipe.HandleFlyTileToBaby();
        }

        /// <summary>
        /// On arrival, the recipe records the tile, the win condition is recomputed from the
        /// recipe, and a puzzle-updated event is triggered.
        /// </summary>
        public void HandleAnimationEnd()
        {
            recipe.HandleTileReachedBaby();
            winCondition.UpdateForRecipe(recipe);
            AppGameController.TriggerPuzzleGameUpdated();
        }
    }

    //
    // flying to the required numbers in the top right corner
    //
    public class BoardAnimationRecipeTargetOffScreen : IBoardAnimationRecipeTarget
    {

        public string FlyingPrefabName
        {
            get { return "FlyingTileImage"; }
        }

        public bool ConvertStartPositionFromBoardToForeground
        {
            get { return true; }
        }

        public Vector3 FlyingObjectLocalScale
        {
            get { return new Vector3(0.7f, 0.7f, 0.7f); }
        }

        /// <summary>
        /// Both hooks are empty, so this flight has no gameplay effect.
        /// </summary>
        public void HandleAnimationStart()
        {
        }

        public void HandleAnimationEnd()
        {
        }
    }

    //
    // board challenge - vortex recipe combination
    //
    public class BoardAnimationRecipeTargetVortex : IBoardAnimationRecipeTarget
    {
        public TilePrimaryPropertyVortex vortex;
        public IRecipeIngredient recipeIngredient;

        public string FlyingPrefabName
        {
            get { return "FlyingTileImageVortex"; }
        }

        /// <summary>
        /// The vortex flight uses the start position as given, without the board-to-foreground
        /// camera conversion.
        /// </summary>
        public bool ConvertStartPositionFromBoardToForeground
        {
            get { return false; }
        }

        public Vector3 FlyingObjectLocalScale
        {
            get { return Vector3.one; }
        }

        public void HandleAnimationStart()
        {
            // The ingredient is recorded as collected when the flight starts. The counter is
            // raised here and lowered in HandleAnimationEnd, so it tracks tiles still in the air.
            vortex.TilesFlyingToVortex++;
            vortex.recipeIngredientsCollected.Add(recipeIngredient);
        }

        public void HandleAnimationEnd()
        {
            vortex.TilesFlyingToVortex--;
        }
    }

} // namespace
