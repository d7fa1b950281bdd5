/*
 * Drives one baby character's on-screen look from its BabyController. Configure binds the
 * animation mesh to the controller, loads its material asynchronously, places the baby and hides
 * the recipe bubble. Refresh is called for the controller's current state: it picks a frame range,
 * play count, looping, particle effect and optional translate animation, then restarts playback
 * through LoadAsset. The recipe bubble, amount text, plate and blocked overlay are derived from
 * the recipe's state flags. Update fades the blocked overlay in or out each frame, and each fade
 * setup clears the opposite fade flag.
 */
using System;
using Belsavel.Core;
using Belsavel.Audio;
using TMPro;
using UnityEngine;

namespace Belsavel.Game
{
	/// <summary>
	/// Almost every member dereferences _controller, so Configure has to run before Refresh, Update
	/// or the bubble methods are used.
	/// </summary>
	public class BabyView : MonoBehaviour, Belsavel.Core.IConfigurable<BabyController>
	{
		private enum HorizontalDirection
		{
			Left,
			Right
		}

		/// <summary>
		/// Intro states start here; StartBabyOffScreen adds the controller's position to x, so
		/// position 2 starts at x = 10.
		/// </summary>
		private static Vector3 _defaultStartPosition = new Vector3(8f, 3.8f, 0f);
		/// <summary>
		/// Exit and encore shift this by (3 - position) * -3 on x, so position 0 uses x = -17 and
		/// position 3 uses x = -8.
		/// </summary>
		public static Vector3 exitPosition = new Vector3(-8f, 3.8f, .0f);
		/// <summary>
		/// Update divides Time.deltaTime by this, so with 1 second a full fade from 0 to 1 takes
		/// one second of frames.
		/// </summary>
		private static float _blockedSpriteFadeDuration = 1f;
		/// <summary>
		/// Fade-in restarts from this alpha, and while the recipe is still vortex-blocked, fade-out
		/// stops at this alpha.
		/// </summary>
		private static float _blockedSpriteFadeMinAlpha = 0.3f;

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
		[SerializeField]
		private SpriteRenderer _blockedSprite;
		[SerializeField]
		private GameObject _newTag;
		[SerializeField]
		private SpriteRenderer _plateSprite;
		[SerializeField]
		private SpriteRenderer _recipeBackground;

		public Butterfly butterfly;

		/// <summary>
		/// Assigned in Configure and shared as the animation delegate and as the controller of each
		/// translate component.
		/// </summary>
		private BabyController _controller;
		private BabyAnimation _currentAnimation;
		private GameObject _particle;
		/// <summary>
		/// Name of the last particle requested, kept after loading so a repeat request for a
		/// still-alive effect can be ignored.
		/// </summary>
		private string _currentParticleName;
		/// <summary>
		/// Non-null while a particle load is pending; the load callback discards its result if this
		/// no longer matches.
		/// </summary>
		private string _currentlyLoadingParticleName;
		private string _currentIngredientImageName;
		/// <summary>
		/// Starts at 0, so UpdateAmountText leaves the text untouched while the amount is still 0.
		/// </summary>
		private int _currentlyDisplayedIngredientAmount;
		/// <summary>
		/// Becomes true only inside the material load callback, not when Configure returns.
		/// </summary>
		public bool isInitialized;

		public SpriteRenderer ingredientSpriteRenderer;

		public GameObject flyTarget;

		/// <summary>
		/// Set by the intro walk states but consumed by the following Refresh, so it randomizes the
		/// start frame of the animation after the walk.
		/// </summary>
		private bool _randomizeNextAnimationFrame;

		private bool _fadeInBlockedSprite;
		private bool _fadeOutBlockedSprite;

		/// <summary>
		/// The controller must be stored first because pbinPath is built from its animationPrefix;
		/// a prefix "baby1" gives "baby1/baby1.pbin".
		/// </summary>
		public void Configure(BabyController controller)
		{
			this._controller = controller;

			// setup of Smesh
			this._babyAnimation.animationDelegate = this._controller;
			this._babyAnimation.SetFrameRange = true;
			this._babyAnimation.pbinPath = string.Format("{0}/{0}.pbin", this._controller.animationPrefix);

			// disable renderer to prevent default material from showing up quickly before new material loads
			_meshRenderer.enabled = false;
			// load the material for the mesh
			MaterialLoader.LoadMaterialOnObject(_babyAnimation.gameObject, _controller.materialName, delegate(Material material)
			{
				_babyAnimation.shareMaterial = true; // it's sharing a material all right
				this._babyAnimation.material = material; // these babies all use the same material
				this._meshRenderer.enabled = true; // re-enable renderer now that a material has been assigned
				this._meshRenderer.sharedMaterial = material;

				// Set only after the material has been applied, so isInitialized tells whether the
				// mesh is visible with its real material.
				isInitialized = true;
			});
			this.transform.position = this._controller.currentPosition;
			this._blockedSprite.enabled = false;

			this._plateSprite.enabled = false;
			// Besides hiding the bubble, this also clears recipe.BaseRecipeStarted, which keeps
			// the blocked overlay from appearing until the bubble is shown with its amount.
			SetRecipeBubbleHidden(true, false);

			UpdateAmountText();

			// The butterfly is requested from the game controller only when the controller has
			// one.
			if (controller.butterfly) { butterfly = AppGameController.Instance.AddButterflyForBabyView(this); }
		}

		/// <summary>
		/// Shows or hides the bubble and writes showAmount into recipe.BaseRecipeStarted. The
		/// ingredient sprite is reloaded only when its image name changes. Hiding does not disable
		/// the plate or the blocked sprite.
		/// </summary>
		public void SetRecipeBubbleHidden(bool hidden, bool showAmount)
		{
			if (!hidden)
			{
				string ingredientImage = _controller.recipe.IngredientImage();
				if (!ingredientImage.Equals(_currentIngredientImageName))
				{
					ingredientSpriteRenderer.AsyncLoadSprite(ingredientImage);
					_currentIngredientImageName = ingredientImage;
				}

				if (showAmount)    // force an update to the ingredient amount when showing the recipe amount
				{
					UpdateAmountText();
				}

				RefreshNewTag();
			}
			else
			{
				_newTag.SetActive(false);	// hide tag
			}

			this._recipeBubbleParent.SetActive(!hidden);
			// This has to be written before ShowBlockedRecipeIfNecessary runs below, because that
			// method returns early when the flag is false; a call with (false, false) therefore
			// never shows the blocked overlay.
			this._controller.recipe.BaseRecipeStarted = showAmount;
			this._recipeAmountParent.SetActive(showAmount);

			// Plate and blocked overlay are only checked while the bubble is visible and the
			// recipe still needs ingredients.
			if (!hidden && _controller.recipe.CurrentRecipeAmount > 0)
			{
				ShowBlockedRecipeIfNecessary();
				ShowPlateIfNecessary();
			}
		}

		public void UpdateAmountText()
		{
			int amount = 0;
			// A sleepy recipe shows its blocking amount instead of the remaining recipe amount.
			if (_controller.recipe.HasState(Recipe.RecipeState.RecipeStateSleepy))
			{
				amount = _controller.recipe.blockingRecipeAmount;
			}
			else
			{
				amount = _controller.recipe.CurrentRecipeAmount;
			}

			// Text is written and the message is broadcast only on a real change, so repeated
			// calls with the same amount cost nothing.
			if (amount != _currentlyDisplayedIngredientAmount)
			{
				this._recipeAmount.text = amount.ToString();
				_currentlyDisplayedIngredientAmount = amount;
				// BroadcastMessage reaches this GameObject and its children; DontRequireReceiver
				// avoids an error when nothing handles it.
				BroadcastMessage("RecipeAmountChanged", SendMessageOptions.DontRequireReceiver);
			}
		}

		/// <summary>
		/// Each call first resets the facing to left. States left out of the switch keep playTimes
		/// 0 and looping false, so LoadAsset does not restart playback for them.
		/// </summary>
		public void Refresh()
		{
			int playTimes = 0;
			bool looping = false;
			bool randomStart = false;
			SetBabyHorizontalDirection(HorizontalDirection.Left);
			switch (this._controller.State)
			{
			case BabyController.BabyState.BabyStateIdleStand:
				// set frame range
				SetupFramesForKey(RandomIdleAnimation());
				
				
				// The standing idle brings the bubble back with its amount only while ingredients
				// are still needed.
				if(_controller.recipe.CurrentRecipeAmount > 0)
				{
					SetRecipeBubbleHidden(false,true);
				}
				
				playTimes = 1;
				DestroyParticle();
				break;

			// No play count or looping is set here, so LoadAsset returns early and the new frame
			// range is not restarted by this call.
			case BabyController.BabyState.BabyStateIdleSit:
				// set frame range
				SetupFramesForKey("idle2");
				DestroyParticle();
				break;

			case BabyController.BabyState.BabyStateEatIdle:
				// set frame range
				SetupFramesForKey("eat");
				playTimes = 1;
				PlayParticleIfNeeded(AssetRegistry.Instance.GetAssetName("BABY_EAT"));
				break;

			case BabyController.BabyState.BabyStateHappy:
			case BabyController.BabyState.BabyStateUpsellHappy:
				// set frame range
				SetupFramesForKey("happy");
				playTimes = 1;
				DestroyParticle();
				break;
			
			case BabyController.BabyState.BabyStateSad:
				// set frame range
				SetupFramesForKey("sad");
				// Looping with 20 plays.
				playTimes = 20;
				DestroyParticle();
				looping = true;	// after playing once
				break;

			case BabyController.BabyState.BabyStateIntro:
			case BabyController.BabyState.BabyStateIntroSleep:
			case BabyController.BabyState.BabyStateIntroSleepThirsty:
			case BabyController.BabyState.BabyStateIntroThirsty:
				// set frame range
				SetupFramesForKey("walk");
				looping = true;
				playTimes = 10;
				
				// start baby off-screen to the right
				StartBabyOffScreen();
				// translate to final position
				AddTranslateAnimation(PuzzleViewController.BabyPositionForIndex(this._controller.position));
				// Only flags the next Refresh; this walk animation itself is started with the
				// flag's previous value.
				randomStart = true;
				break;
			
			case BabyController.BabyState.BabyStateIntroEat:
				// set frame range
				SetupFramesForKey("eat");
				looping = true;	// not really looping, but has to play as many times as the eat animation
				playTimes = 20;
				
				// start baby off-screen to the right
				StartBabyOffScreen();
				// translate to final position
				AddTranslateAnimation(PuzzleViewController.BabyPositionForIndex(this._controller.position));
				break;
			
			case BabyController.BabyState.BabyStateExit:
				if (butterfly != null) { butterfly.FreeButterfly(); }
				SetRecipeBubbleHidden(true, false);
				// set frame range
				SetupFramesForKey("walk");
				// walk off screen to the left

				looping = true;
				playTimes = 10;

				// Walks toward the exit point for this slot, and destroyGameObject is true for the
				// exit translation.
				AddTranslateAnimation(exitPosition + new Vector3((3 - _controller.position) * -3, 0, 0), true);
				break;
			
			case BabyController.BabyState.BabyStateSleepFromWalk:
			case BabyController.BabyState.BabyStateSleepThirstyFromWalk:
				// set frame range
				SetupFramesForKey("sleep_intro");
				// play once
				playTimes = 1;
				
				DestroyParticle();
				break;
			
			case BabyController.BabyState.BabyStateSleepIdle:
			case BabyController.BabyState.BabyStateSleepThirstyIdle:
				SetRecipeBubbleHidden(false, true);
				// set frame range
				SetupFramesForKey("sleep_idle");
				PlayParticleIfNeeded("Baby_zzz");
				// play once
				playTimes = 1;
				break;
			
			case BabyController.BabyState.BabyStateSleepToIdle:
			case BabyController.BabyState.BabyStateSleepThirstyToThirsty:
				// set frame range
				SetupFramesForKey("sleep_outro");
				// play once
				playTimes = 1;
				
				DestroyParticle();
				break;
			
			case BabyController.BabyState.BabyStateThirstyIdle:
				DestroyParticle();
				// set frame range
				SetupFramesForKey("thirsty_idle");
				// play once
				playTimes = 1;
				break;
			
			case BabyController.BabyState.BabyStateThirstyDrink:
				AudioController.Instance.PlaySFXNoOverlap("sfx_pet_drink.wav");
				// set frame range
				SetupFramesForKey("thirsty_drink");
				// play once
				playTimes = 1;
				break;
			
			// Looping with playTimes 0 still plays, because LoadAsset only skips when both are
			// unset.
			case BabyController.BabyState.BabyStateBlockedByVortex:
				SetupFramesForKey("gopher_idle");
				
				looping = true;
				DestroyParticle();

				SetRecipeBubbleHidden(false, true);
				break;

			case BabyController.BabyState.BabyStateGopherEnter:
				// set frame range

				SetupFramesForKey("gopher_enter");
				// Speed 14 instead of the default 8; gopher enter moves the baby to the gopher
				// position for its index.
				AddTranslateAnimation(PuzzleViewController.BabyGopherPositionForIndex(_controller.position), false, 14);

				SetRecipeBubbleHidden(true, false);

				playTimes = 1;
				DestroyParticle();
				break;
			
			case BabyController.BabyState.BabyStateGopherIdle:
				// set frame range
				SetupFramesForKey("gopher_idle");
				// Only the baby in slot 0 faces right while idling as a gopher.
				if (this._controller.position == 0)
				{
					SetBabyHorizontalDirection(HorizontalDirection.Right);
				}

				looping = true;
				break;

			case BabyController.BabyState.BabyStateGopherExit:
				// set frame range
				SetupFramesForKey("gopher_exit");
				AddTranslateAnimation(PuzzleViewController.BabyPositionForIndex(_controller.position));

				// The bubble is shown without the amount, so BaseRecipeStarted becomes false and
				// the blocked overlay stays off.
				SetRecipeBubbleHidden(false, false);	

				playTimes = 1;
				break;
			
			case BabyController.BabyState.BabyStateNewBabyHappy:
				SetupFramesForKey("new_baby_happy");

				playTimes = 1;

				PlayParticleIfNeeded(AssetRegistry.Instance.GetAssetName("BABY_NEW"));
				break;
			
			// Show the baby walking across to left to right
			case BabyController.BabyState.BabyStateEncore:
				// Walk from left to right after flipping scale
				SetupFramesForKey("walk");
				looping = true;
				// Negates the root transform's x scale rather than _babyAnimation's, so each
				// refresh in this state toggles the facing again.
				this.transform.localScale = new Vector3(-1f * this.transform.localScale.x,this.transform.localScale.y, transform.localScale.z);
				// Starts from the same exit point the Exit state walks to, then walks back to the
				// slot.
				transform.position = exitPosition + new Vector3((3 - _controller.position ) * -3, 0, 0);
				AddTranslateAnimation(PuzzleViewController.BabyPositionForIndex(_controller.position));
				break;
			
			// Show the baby idle when iterating for a encore
			case BabyController.BabyState.BabyStateEncoreStayForApplause:				
				// An even split between "idle2" and "happy".
				if(UnityEngine.Random.Range(0f, 1f) >= .5f)
				{
					SetupFramesForKey("idle2");	
				}
				else
				{
					SetupFramesForKey("happy");
				}
				
				playTimes = 2;
				break;
			}

			// load asset
			LoadAsset(playTimes, looping, this._randomizeNextAnimationFrame);
			// Clearing after use makes the randomized start apply to exactly one animation.
			this._randomizeNextAnimationFrame = false;

			// The tag is only re-evaluated while it is visible; a hidden tag is reconsidered when
			// the bubble is shown.
			if(_newTag.activeSelf)
			{
				RefreshNewTag();
			}

			if (randomStart)
			{
				this._randomizeNextAnimationFrame = true;
			}
		}

		/// <summary>
		/// Shown only when the baby can be acquired and its unowned run is not yet completed.
		/// </summary>
		private void RefreshNewTag()
		{
			_newTag.gameObject.SetActive(BabyManager.Instance.CanAcquireBabyWithBabyId(_controller.recipe.babyId) && !AppGameController.Instance.IsUnownedBabyCompleted(_controller.recipe.babyId));
		}

		/// <summary>
		/// Reads the sign of _babyAnimation's x scale; a scale of exactly 0 counts as left.
		/// </summary>
		HorizontalDirection CurrentHorizontalDirection()
		{
			if(_babyAnimation.transform.localScale.x > 0)
			{
				return HorizontalDirection.Right;
			}
			else
			{
				return HorizontalDirection.Left;
			}
		}

		void SetBabyHorizontalDirection(HorizontalDirection targetDirection)
		{
			if(targetDirection != CurrentHorizontalDirection())
			{
				// Mirrors only x, so y and z scale are kept.
				_babyAnimation.transform.localScale = Vector3.Scale(_babyAnimation.transform.localScale, new Vector3(-1f, 1f, 1f));
			}
		}

		/// <summary>
		/// Weighted pick. With {"idle1": 3, "idle3": 1} the total is 4 and random falls in 0..3;
		/// values 0 to 2 return "idle1" and 3 returns "idle3". Entries with weight 0 or less are
		/// never chosen. If the total is 0, Range(0, 0) gives 0, no entry qualifies and "idle1" is
		/// returned.
		/// </summary>
		string RandomIdleAnimation()
		{
			var idleProbablities = GameContextModel<AppConstantsMessage, AppConstants>.Instance.IdleAnimationProbabilities;
			if(idleProbablities == null)
			{
				return "idle1";
			}

			int totalWeight = 0;
			foreach(int weight in idleProbablities.Values)
			{
				totalWeight += weight;
			}

			int random = UnityEngine.Random.Range(0, totalWeight);
			int bottomOfCurrentRange = 0;
			foreach(var kvp in idleProbablities)
			{
				if(kvp.Value <= 0) continue;

				bottomOfCurrentRange += kvp.Value;
				if(random < bottomOfCurrentRange)
				{
					return kvp.Key;
				}
			}

			return "idle1";
		}

		void SetupFramesForKey(string key)
		{
			// The controller writes the start and end frames for the key straight into the
			// animation's fields.
			this._controller.SetupFramesForKey(key, out this._babyAnimation.startFrame, out this._babyAnimation.endFrame);
		}

		void PlayParticleIfNeeded(string particleName)
		{
			if (particleName == null)
			{
				return;
			}

			// The same effect is kept only while at least one child particle system is still
			// alive; a finished one is spawned again.
			if (_particle != null && particleName.Equals(_currentParticleName))
			{
				ParticleSystem[] particleSystems = _particle.GetComponentsInChildren<ParticleSystem>();
				bool alive = false;
				for (int i = 0; i < particleSystems.Length; ++i)
				{
					if (particleSystems[i].IsAlive())
					{
						alive = true;
						break;
					}
				}
				if (alive)
				{
					// Currently playing this particle, don't do anymore
					return;
				}
			}
			else if (particleName.Equals(_currentlyLoadingParticleName))
			{
				// Already loading this particle
				return;
			}

			// Both names are set before the asynchronous load, so a later DestroyParticle or
			// another request can invalidate this load.
			DestroyParticle();
			_currentParticleName = particleName;
			_currentlyLoadingParticleName = particleName;
			PrefabLoader.InstantiateOnObject(gameObject, particleName, delegate (GameObject loadedObject)
			{
				// A newer request or DestroyParticle has changed the pending name, so this late
				// result is destroyed instead of being kept.
				if (!particleName.Equals(_currentlyLoadingParticleName))
				{
					UnityEngine.Object.Destroy(loadedObject);
					return;
				}
				_currentlyLoadingParticleName = null;
				_particle = loadedObject;
			});
		}

		void DestroyParticle()
		{
			// Clearing the pending name first makes any load still in flight destroy its object
			// when it arrives.
			_currentlyLoadingParticleName = null;
			if (_particle == null)
			{
				return;
			}

			UnityEngine.Object.Destroy(_particle);
			_particle = null;
		}

		void StartBabyOffScreen()
		{
			transform.position = _defaultStartPosition + new Vector3(_controller.position, 0, 0);
			// The controller's stored position is kept in step with the jump off-screen.
			_controller.currentPosition = transform.position;
		}

		void AddTranslateAnimation(Vector3 endPosition, bool destroyGameObject = false, float speed = 8)
		{
			// Removes the previous translate component so that only one translation moves the baby
			// at a time.
			Destroy(this._currentAnimation);
			BabyAnimationTranslate animation = gameObject.AddComponent<BabyAnimationTranslate>();
			animation.controller = this._controller;
			animation.endPosition = endPosition;
			animation.speed = speed;
			animation.destroyGameObject = destroyGameObject;
			this._currentAnimation = animation;
		}

		void LoadAsset(int numberOfPlays, bool looping, bool randomStartFrame)
		{
			// With no plays and no looping, the current animation keeps running untouched.
			if (numberOfPlays == 0 && !looping)
			{
				return;
			}

			// play animation
			this._babyAnimation.numberOfPlays = numberOfPlays;
			this._babyAnimation.loopedAnimation = looping;
			this._babyAnimation.RandomizeStartingFrame = randomStartFrame;
			this._babyAnimation.ResetAndPlay();
		}

		/// <summary>
		/// Enables the vortex overlay for a blocked recipe and starts its fade-in. It never
		/// disables the overlay itself; Update fades it out once the block ends.
		/// </summary>
		public void ShowBlockedRecipeIfNecessary()
		{

			// Don't show until the bubble has appeared
			if(this._controller.recipe.BaseRecipeStarted == false)
			{
				return;
			}
			
			// Thirsty or sleepy recipes show no blocked overlay.
			if(this._controller.recipe.HasState(Recipe.RecipeState.RecipeStateThirsty) || this._controller.recipe.HasState(Recipe.RecipeState.RecipeStateSleepy))
			{
				return;
			}

			if (this._controller.recipe.HasState(Recipe.RecipeState.RecipeStateBlockedByVortex))
			{
				string spriteName = null;

				if(_controller.recipe.recipeType >= Recipe.RecipeType.RecipeTypeTile1 && _controller.recipe.recipeType <= Recipe.RecipeType.RecipeTypeTile6)
				{
					// Tile types map to 1 through 6 by their offset from Tile1, so Tile3 gives
					// "gopherkid_x_3.png"; any other type uses the honey image.
					int gopherkidIndex = (int)(_controller.recipe.recipeType - Recipe.RecipeType.RecipeTypeTile1 + 1);
					spriteName = string.Format("gopherkid_x_{0}.png", gopherkidIndex);
				}
				else
				{
					spriteName = "gopherkid_x_honey.png";
				}

				this._blockedSprite.AsyncLoadSprite(spriteName);
				this._blockedSprite.enabled = true;

				SetupFadeInBlockedSpriteIfNecessary();
			}
		}

		public void ShowPlateIfNecessary()
		{
			// A plate value of 0, or a thirsty or sleepy recipe, hides the plate.
			if(this._controller.recipe.plate == 0 || this._controller.recipe.HasState(Recipe.RecipeState.RecipeStateThirsty) || this._controller.recipe.HasState(Recipe.RecipeState.RecipeStateSleepy) )
			{
				this._plateSprite.enabled = false;
				return;
			}

			string spriteName = null;
			switch(this._controller.recipe.plate)
			{
			case 1:
				spriteName = "plate_normal.png";
				break;
			case 2:
				spriteName = "plate_silver.png";
				break;
			case 3:
				spriteName = "plate_gold.png";
				break;
			case 4:
				spriteName = "plate_xmas.png";
				break;
			
			default:
				break;
			}
			
			// Values outside 1 to 4 leave the plate as it was. The fancy bubble background is set
			// only here and is not reset when the plate hides.
			if(spriteName != null)
			{
				this._plateSprite.AsyncLoadSprite(spriteName);
				this._plateSprite.enabled = true;
				this._recipeBackground.AsyncLoadSprite("fancy_recipe_bubble.png");
			}
		}

		/// <summary>
		/// Does nothing while fade-out conditions hold or a fade-in is already running. Otherwise a
		/// hidden or partly transparent overlay is enabled and its alpha snaps to 0.3 before Update
		/// raises it.
		/// </summary>
		public void SetupFadeInBlockedSpriteIfNecessary()
		{
			if(!ShouldFadeOutBlockedSprite() && !_fadeInBlockedSprite)
			{
				if(_blockedSprite.enabled == false || _blockedSprite.color.a < 1f)
				{
					_blockedSprite.enabled = true;
					_fadeInBlockedSprite = true;
					_fadeOutBlockedSprite = false;

					_blockedSprite.color = new Color(_blockedSprite.color.r, _blockedSprite.color.g, _blockedSprite.color.b, _blockedSpriteFadeMinAlpha);
				}
			}
		}

		/// <summary>
		/// The floor drops to 0 once the block is gone, so fade-out reaches 0 and disables the
		/// sprite. While still blocked but tiles are flying, it stops at 0.3.
		/// </summary>
		public float BlockedSpriteFadeOutMinAlpha() {
			if (!this._controller.recipe.HasState(Recipe.RecipeState.RecipeStateBlockedByVortex)) { 
				return 0; 
			}
			return _blockedSpriteFadeMinAlpha;
		}

		private void UpdateFadeInBlockedSpriteIfNecessary(float delta)
		{
			if(_fadeInBlockedSprite)
			{
				// Clamped at 1, which also ends the fade; from 0.3 at 60 frames a second (delta
				// about 0.0167) that takes roughly 42 frames.
				float alpha = Mathf.Min(1f, _blockedSprite.color.a + delta);
				if(alpha >= 1f)
				{
					_fadeInBlockedSprite = false;
				}

        _blockedSprite.color = new Color(_blockedSprite.color.r, _blockedSprite.color.g, _blockedSprite.color.b, alpha);
      }
    }

		private bool ShouldFadeOutBlockedSprite()
		{
			// The overlay dims while tiles are flying to the baby or once the recipe is no longer
			// vortex-blocked.
			return (_controller.TilesFlyingToBaby > 0) || !_controller.recipe.HasState(Recipe.RecipeState.RecipeStateBlockedByVortex);
		}

		private void SetupFadeOutBlockedSpriteIfNecessary()
		{
			if(!_fadeOutBlockedSprite)
			{
				_fadeOutBlockedSprite = true;
				_fadeInBlockedSprite = false;
				// The fade-out starts from full alpha, so a fade-in stopped halfway at 0.5 jumps
				// to 1 before dimming.
				_blockedSprite.color = new Color(_blockedSprite.color.r, _blockedSprite.color.g, _blockedSprite.color.b, 1f);
			}
		}

		private void UpdateFadeOutBlockedSpriteIfNecessary(float delta)
		{
			if (_fadeOutBlockedSprite)
			{
				float alpha = Mathf.Max(BlockedSpriteFadeOutMinAlpha(), _blockedSprite.color.a - delta);
				if (alpha <= 0)
				{
					// Reaching 0 is only possible once the floor is 0, meaning the block has
					// ended; the disabled sprite also stops Update from touching it.
					_blockedSprite.enabled = false;					
				}
			
				_blockedSprite.color = new Color(_blockedSprite.color.r, _blockedSprite.color.g, _blockedSprite.color.b, alpha);
			}
		}
		
		public void Update()
		{
			// Dividing by the duration turns the frame time into an alpha step.
			float delta = Time.deltaTime / BabyView._blockedSpriteFadeDuration;
			// A disabled overlay is never faded in from here; ShowBlockedRecipeIfNecessary has to
			// enable it first.
			if(_blockedSprite == null || !_blockedSprite.enabled)
			{
				return;
			}

			if(ShouldFadeOutBlockedSprite())
			{
				SetupFadeOutBlockedSpriteIfNecessary();
				UpdateFadeOutBlockedSpriteIfNecessary(delta);
			}
			else
			{
				// Once tiles stop flying while still blocked, the fade-out is dropped and the
				// dimmed overlay fades back up to full.
				_fadeOutBlockedSprite = false;
				if(_blockedSprite.color.a < 1f)
				{
					SetupFadeInBlockedSpriteIfNecessary();
					UpdateFadeInBlockedSpriteIfNecessary(delta);
				}
			}
		}
  }


}
