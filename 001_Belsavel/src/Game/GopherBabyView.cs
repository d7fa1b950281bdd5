/*
 * Drives the on-screen look of one puzzle baby from its GopherBabyController. Configure binds the
 * controller, loads the material and places the baby. Refresh then maps the controller's State to
 * an animation frame range, a recipe bubble setting and particle cleanup, and plays that range
 * once. The recipe bubble shows the ingredient sprite and a count that UpdateAmountText keeps in
 * step with the recipe. The last shown image name and amount are cached, so repeat calls do no
 * work. StartPreEating delays the switch to the eat-start state, and particles are tracked by name
 * so a live or still-loading effect is not spawned twice.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Puzzle;
using TMPro;
using UnityEngine;

namespace Belsavel.Game
{
    public class GopherBabyView : MonoBehaviour, IConfigurable<GopherBabyController>
    {
        [SerializeField]
        private TextMeshPro _recipeAmount;

        [SerializeField]
        private S8Mesh _babyAnimation;

        [SerializeField]
        private GameObject _recipeBubbleParent;

        [SerializeField]
        private GameObject _recipeAmountParent;

        [SerializeField]
        private MeshRenderer _meshRenderer;

        private GopherBabyController _controller;

        private BabyAnimation _currentAnimation;

        private RectTransform _rectTransform;

        private GameObject _particle;

        private string _currentParticleName;

        private string _currentlyLoadingParticleName;

        private string _currentIngredientImageName;

        private int _currentlyDisplayedIngredientAmount;

        public bool isInitialized;

        public SpriteRenderer ingredientSpriteRenderer;

        public GameObject flyTarget;

        /// <summary>
        /// World positions for the baby, picked in Configure by isOrangutan;
        /// _orangutanRecipePosition is the recipe bubble's world position for orangutans.
        /// </summary>
        private Vector3 _gopherPosition = new Vector3(0f, 2.95f, 0f);

        private Vector3 _orangutanPosition = new Vector3(0f, 3.3f, 0f);

        private Vector3 _orangutanRecipePosition = new Vector3(0f, 5f, 0f);

        /// <summary>
        /// Seconds that StartEatingAfterDelay waits before setting the eat-start state.
        /// </summary>
        private float gopherEatStartAnimationDelay = 0.55f;

        public void Configure(GopherBabyController controller)
        {
            _controller = controller;
            _babyAnimation.animationDelegate = _controller;
            _babyAnimation.SetFrameRange = true;
            _babyAnimation.pbinPath = controller.PbinName();
            // The renderer stays off until the material callback below has run, and isInitialized
            // turns true only there, so callers can tell when the baby can be drawn.
            _meshRenderer.enabled = false;
            MaterialLoader.LoadMaterialOnObject(_babyAnimation.gameObject, _controller.materialName, delegate (Material material)
            {
                _babyAnimation.shareMaterial = true;
                _babyAnimation.material = material;
                _meshRenderer.enabled = true;
                _meshRenderer.sharedMaterial = material;
                isInitialized = true;
            });
            // Sets the world position, so a gopher lands at (0, 2.95, 0) and an orangutan at (0,
            // 3.3, 0).
            base.transform.position = (_controller.isOrangutan ? _orangutanPosition : _gopherPosition);
            UpdateAmountText();
        }

        public void SetRecipeBubbleHidden(bool hidden, bool showAmount)
        {
            if (!hidden)
            {
                string ingredientImage = _controller.recipe.IngredientImage();
                // Reloads the sprite only when the image name changes; the cached name starts
                // null, so the first shown bubble always loads its sprite.
                if (!ingredientImage.Equals(_currentIngredientImageName))
                {
                    ingredientSpriteRenderer.AsyncLoadSprite(ingredientImage);
                    _currentIngredientImageName = ingredientImage;
                }

                if (showAmount)
                {
                    UpdateAmountText();
                }
            }

            _recipeBubbleParent.SetActive(!hidden);
            // Runs whether or not the bubble is hidden, so hiding with showAmount false also marks
            // the base recipe as not started.
            _controller.recipe.BaseRecipeStarted = showAmount;
            _recipeAmountParent.SetActive(showAmount);
            if (_controller.isOrangutan)
            {
                // Sets a world position, not a local one, so an orangutan's bubble sits at (0, 5,
                // 0) wherever the baby itself is placed.
                _recipeBubbleParent.transform.position = _orangutanRecipePosition;
            }
        }

        private IEnumerator StartEatingAfterDelay()
        {
            yield return new WaitForSeconds(gopherEatStartAnimationDelay);
            // Only the state changes here; nothing in this method replays the animation.
            _controller.State = BabyController.BabyState.BabyStateEatStart;
        }

        public void StartPreEating()
        {
            StartCoroutine(StartEatingAfterDelay());
        }

        public void UpdateAmountText()
        {
            int ingredientAmount = 0;
            // A sleepy recipe shows its blocking amount instead of its current amount.
            if (_controller.recipe.HasState(Recipe.RecipeState.RecipeStateSleepy))
            {
                ingredientAmount = _controller.recipe.blockingRecipeAmount;
            }
            else
            {
                ingredientAmount = _controller.recipe.CurrentRecipeAmount;
            }

            // Writes and notifies only on a change. With 5 shown and the recipe at 3, the text
            // becomes "3", and RecipeAmountChanged goes to every component on this object and its
            // children, with no error if none has that method. The cache starts at 0, so a first
            // amount of 0 leaves the text as it was authored.
            if (ingredientAmount != _currentlyDisplayedIngredientAmount)
            {
                _recipeAmount.text = ingredientAmount.ToString();
                _currentlyDisplayedIngredientAmount = ingredientAmount;
                BroadcastMessage("RecipeAmountChanged", SendMessageOptions.DontRequireReceiver);
            }
        }

        public void Refresh()
        {
            // Every state plays its range once without looping. A State with no case keeps the
            // previous frame range and replays it.
            int numberOfPlays = 1;
            bool looping = false;
            switch (_controller.State)
            {
                case BabyController.BabyState.BabyStateIdleStand:
                    SetupFramesForKey("idle1");
                    // Standing idle shows the bubble with its amount; the idle and happy states
                    // also remove any particle.
                    SetRecipeBubbleHidden(false, true);
                    DestroyParticle();
                    break;
                case BabyController.BabyState.BabyStateIdleSit:
                    SetupFramesForKey("idle_sit");
                    DestroyParticle();
                    break;
                case BabyController.BabyState.BabyStateEatStart:
                    SetupFramesForKey("eat_start");
                    break;
                case BabyController.BabyState.BabyStateEatIdle:
                    SetupFramesForKey("eat_idle");
                    break;
                case BabyController.BabyState.BabyStateEatEnd:
                    SetupFramesForKey("eat_end");
                    break;
                case BabyController.BabyState.BabyStateHappy:
                    SetRecipeBubbleHidden(true, false);
                    SetupFramesForKey("happy");
                    DestroyParticle();
                    break;
                case BabyController.BabyState.BabyStateIntro:
                    SetupFramesForKey("intro");
                    break;
                case BabyController.BabyState.BabyStateExit:
                    SetupFramesForKey("exit");
                    break;
            }

            LoadAsset(numberOfPlays, looping);
        }

        private void SetupFramesForKey(string key)
        {
            // Writes the start and end frames straight into the animation's fields through out
            // parameters.
            _controller.SetupFramesForKey(key, out _babyAnimation.startFrame, out _babyAnimation.endFrame);
        }

        private string AssetForKey(string key)
        {
            // Returns null when the key is missing.
            return _controller.animations.GetValueOrDefault(key);
        }

        private void PlayParticleIfNeeded(string particleName)
        {
            // If the same effect is already loaded, it is kept while any of its particle systems
            // is still alive; otherwise a fresh one is loaded. A different or absent effect is
            // skipped only when that same name is mid-load.
            if (_particle != null && particleName.Equals(_currentParticleName))
            {
                ParticleSystem[] componentsInChildren = _particle.GetComponentsInChildren<ParticleSystem>();
                bool particleAlive = false;
                for (int i = 0; i < componentsInChildren.Length; i++)
                {
                    if (componentsInChildren[i].IsAlive())
                    {
                        particleAlive = true;
                        break;
                    }
                }

                if (particleAlive)
                {
                    return;
                }
            }
            else if (particleName.Equals(_currentlyLoadingParticleName))
            {
                return;
            }

            // Both names are set before the load starts, so a second call during the load returns
            // early. The callback clears the loading name and stores the instance.
            _currentParticleName = particleName;
            _currentlyLoadingParticleName = particleName;
            PrefabLoader.InstantiateOnObject(base.gameObject, particleName, delegate (GameObject loadedObject)
            {
                _currentlyLoadingParticleName = null;
                _particle = loadedObject;
            });
        }

        private void DestroyParticle()
        {
            // Unity's null comparison also treats an already destroyed object as null. Clearing
            // the field lets PlayParticleIfNeeded load an effect again.
            if (!(_particle == null))
            {
                UnityEngine.Object.Destroy(_particle);
                _particle = null;
            }
        }

        private void LoadAsset(int numberOfPlays, bool looping)
        {
            // A call with zero plays and no looping leaves the animation untouched.
            if (numberOfPlays != 0 || looping)
            {
                _babyAnimation.numberOfPlays = numberOfPlays;
                _babyAnimation.loopedAnimation = looping;
                _babyAnimation.ResetAndPlay();
            }
        }
    }
}
