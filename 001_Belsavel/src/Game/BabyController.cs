/*
 * Runs the per-recipe state machine for a baby on the puzzle board. The State setter plays sounds,
 * records the state before a gopher visit and refreshes the view. AnimationDidFinish, called by
 * the baby's animation components, picks the next state. Incoming tiles, vortex blocking and
 * first-time babies can divert that state or park it in _queuedState, which later unblocking
 * replays. Present loads the view prefabs, and the constructor picks animation data and the
 * material name from the baby's metadata.
 */
using System;
using System.Collections.Generic;
using Belsavel.Audio;
using Belsavel.Core;
using Belsavel.Core.Initialization;
using Belsavel.Core.Protobuf;
using UnityEngine;

namespace Belsavel.Game
{

    public class BabyController : IS8MeshDelegate, IInitializable
    {
        /// <summary>
        /// BabyStateNone serves as "nothing pending" for _queuedState and _statePriorToGopher, and
        /// as the not-yet-loaded marker checked by BabyHasLoaded and IsInitialized.
        /// </summary>
        public enum BabyState
        {
            BabyStateNone,
            BabyStateIntro,
            BabyStateIntroEat,
            BabyStateIntroSleep,
            BabyStateIntroSleepThirsty,
            BabyStateIntroThirsty,
            BabyStateExit,
            BabyStateIdleSit,
            BabyStateIdleStand,
            BabyStateEatStart,
            BabyStateEatIdle,
            BabyStateEatEnd,
            BabyStateHappy,
            BabyStateUpsellHappy,
            BabyStateSad,
            BabyStateSleepFromWalk,
            BabyStateSleepThirstyFromWalk,
            BabyStateSleepIdle,
            BabyStateSleepToIdle,
            BabyStateSleepThirstyIdle,
            BabyStateSleepThirstyToThirsty,
            BabyStateThirstyIdle,
            BabyStateThirstyDrink,
            BabyStateGopherEnter,
            BabyStateGopherIdle,
            BabyStateGopherExit,
            BabyStateNewBabyHappy,
            BabyStateEncore,
            BabyStateEncoreStayForApplause,
            BabyStateBlockedByVortex,
            BabyStateExited,
        }

		public Recipe recipe;
		public int position;
        public bool recipeCompleted;
        public bool fedPreIntro;
		public BabyView babyView;
		public GameObject throneView;
        public Dictionary<string, string> animations;
        public string materialName;
        public string animationPrefix;
        public Vector3 currentPosition;

        /// <summary>
        /// Counted up each time the stay-for-applause animation finishes; nothing here resets it.
        /// </summary>
        public int encorePlaythroughs;

        public bool butterfly;

        int _tilesFlyingToBaby;
		/// <summary>
		/// A decrease means a tile has arrived. From idle stand or vortex-blocked, that switches
		/// the baby to eating; from any other state only the count changes. Example: going from 3
		/// to 2 while IdleStand gives EatIdle. Increases never change the state.
		/// </summary>
		public int TilesFlyingToBaby
        {
            get { return _tilesFlyingToBaby; }
            set
            {
                if (_tilesFlyingToBaby == value)
                    return;

                if (_tilesFlyingToBaby > value)
                {
                    if (State == BabyState.BabyStateIdleStand
                        || State == BabyState.BabyStateBlockedByVortex)
                    {
                        State = BabyState.BabyStateEatIdle;
                    }
                }
                _tilesFlyingToBaby = value;
            }
        }

        bool _blockedByVortex;
        public bool BlockedByVortex
        {
            get { return _blockedByVortex; }
            set
            {
                // Only a change from true to false replays the queued state; setting true, or
                // false again, just stores the value.
                var shouldUnblockFromVortex = _blockedByVortex && !value;
                _blockedByVortex = value;

                if (shouldUnblockFromVortex)
                {
                    //  Execute queued action after unblocking
                    //  If the baby is gohping twice, hold onto the inner gopher state until the exit is triggered
                    if (_queuedState != BabyState.BabyStateNone)
                    {
                        // A non-None _statePriorToGopher means a gopher visit is under way, so the
                        // queued state becomes the state to resume after the gopher exits.
                        if (_statePriorToGopher != BabyState.BabyStateNone)
                        {
                            _statePriorToGopher = _queuedState;
                        }
                        else
                        {
                            State = _queuedState;
                        }

                        _queuedState = BabyState.BabyStateNone;
                    }
                }
            }
        }
        BabyState _state;
		public BabyState State
		{
		    get
		    {
		        return _state;
		    }
			// The five listed idle-like states pass the equality check, so re-setting one of them
			// plays its sound and refreshes the view again. Any other same-value assignment
			// returns before anything runs.
			set 
			{
                // Prevent resetting current start animation if previous animation is not done since it stops after the animation is done.
                if (_state == value &&
                    (_state != BabyState.BabyStateIdleStand && _state != BabyState.BabyStateEatIdle &&
                     _state != BabyState.BabyStateHappy && _state != BabyState.BabyStateSleepIdle &&
                     _state != BabyState.BabyStateThirstyIdle))
					return;

                if (value == BabyState.BabyStateGopherEnter)
                {
                    // Records the state being left so the gopher-exit branch of AnimationDidFinish
                    // can return to it. A repeated GopherEnter is stopped by the equality check,
                    // so this record is not overwritten with GopherEnter.
                    _statePriorToGopher = _state;
                }

                if(value == BabyState.BabyStateEatIdle)
                {
                    Singleton<AudioController>.Instance.PlaySFXNoOverlap("sfx_pet_eat.wav", 10);
                }
                if(value == BabyState.BabyStateSleepIdle)
                {
                    Singleton<AudioController>.Instance.PlaySFXNoOverlap("sfx_pet_sleep.wav", 60);
                }
                // The throne's Animator gets its Exit flag only if a throne was loaded, which
                // Present does only for plated recipes.
                if(value == BabyState.BabyStateHappy && throneView != null)
                {
                    throneView.GetComponent<Animator>().SetBool("Exit", true);
                }

                _state = value;
 
               	// babyView stays null until the load callback in Present assigns it, so state
               	// changes made before then skip the refresh.
               	if (babyView != null)
					babyView.Refresh();
			}
		}

        /// <summary>
        /// Destroys any previous view before binding the newly loaded Baby prefab, so repeated
        /// calls leave one view per controller. A throne prefab is added only when recipe.plate is
        /// above zero, placed one unit below the board position for this baby's index.
        /// </summary>
        public static void Present(GameObject parent, BabyController babyController)
		{
			PrefabLoader.InstantiateOnObject(parent, "Baby", delegate(GameObject loadedObject)
			{
			    babyController.DestroyBabyView();
				babyController.babyView = loadedObject.GetComponent<BabyView>();
				babyController.babyView.Configure(babyController);
				babyController.babyView.Refresh();
				});

			if(babyController.recipe.plate > 0)
			{
				PrefabLoader.InstantiateOnObject(parent, "classy_prefab", delegate(GameObject loadedObject) 
				{
                    babyController.DestroyThroneView();
                    babyController.throneView = loadedObject;
					Vector3 offset = new Vector3(0f, -1f, 0f);
					babyController.throneView.transform.position = PuzzleViewController.BabyPositionForIndex(babyController.position) + offset;
				});
			}
		}

		public void UpdateAmount()
		{
			if (babyView == null)
				return;
			
			babyView.UpdateAmountText();
		}

        public void Destroy()
        {
            DestroyBabyView();
            DestroyThroneView();
        }

        void DestroyBabyView()
        {
            if (babyView != null)
            {
                // Unity's Object.Destroy takes effect at the end of the frame, so babyView and its
                // butterfly are still reachable on the next lines.
                UnityEngine.Object.Destroy(babyView.gameObject);
                if (babyView.butterfly != null)
                {
                    babyView.butterfly.OnDestroy();
                }
            }
        }

        void DestroyThroneView()
        {
            if (throneView != null)
            {
                UnityEngine.Object.Destroy(throneView);
            }
        }

        bool PerformingIntro()
        {
            var performingIntro = State == BabyState.BabyStateIntro ||
            State == BabyState.BabyStateIntroEat ||
            State == BabyState.BabyStateIntroSleep ||
            State == BabyState.BabyStateIntroSleepThirsty ||
            State == BabyState.BabyStateIntroThirsty;
            return performingIntro;
        }

        

        /// <summary>
        /// Acts only while State is still None, so the intro is chosen once. fedPreIntro wins
        /// first, then sleepy (with or without thirst), then thirsty, else the plain intro.
        /// Example: a sleepy, thirsty recipe not fed before the intro gives IntroSleepThirsty.
        /// </summary>
        public void BabyHasLoaded()
        {
            if (State != BabyState.BabyStateNone)
                return;

            BabyState nextState = BabyState.BabyStateIntro;
            if(fedPreIntro)
            {
                nextState = BabyState.BabyStateIntroEat;
            }
            else if (recipe.HasState(Recipe.RecipeState.RecipeStateSleepy))
            {
                if(recipe.HasState(Recipe.RecipeState.RecipeStateThirsty))
                {
                    nextState = BabyState.BabyStateIntroSleepThirsty;
                }
                else
                {
                    nextState = BabyState.BabyStateIntroSleep;
                }
            }
            else if(recipe.HasState(Recipe.RecipeState.RecipeStateThirsty))
            {
                nextState = BabyState.BabyStateIntroThirsty;
            }
            
            State = nextState;
        }

        /// <summary>
        /// Holds a next state deferred by a new-baby celebration or a vortex block; None means
        /// nothing is pending.
        /// </summary>
        BabyState _queuedState;
        
        /// <summary>
        /// Cases that assign State apply it at once. Cases that set nextState go through the checks
        /// after the switch, which can divert it into a new-baby celebration or a vortex block.
        /// Exited and BlockedByVortex return without changing anything.
        /// </summary>
        public void AnimationDidFinish()
        {
            var nextState = BabyState.BabyStateNone;

            switch(State)
			{
		case BabyState.BabyStateIntro:
                    if (recipeCompleted)
                    {
                        nextState = BabyState.BabyStateHappy;
                    }
                    else
                    {
                        nextState = BabyState.BabyStateIdleStand;
                    }
                    // Fires each time an intro finishes, before the chosen next state is applied
                    // below.
                    RecipeManager.TriggerOnBabiesEntered();
                    break;
            case BabyState.BabyStateIdleStand:
                    State = BabyState.BabyStateIdleStand;
					break;
            case BabyState.BabyStateIntroSleep:
                    nextState = BabyState.BabyStateSleepFromWalk;
					break;
            case BabyState.BabyStateIntroSleepThirsty:
                    nextState = BabyState.BabyStateSleepThirstyFromWalk;
					break;
            case BabyState.BabyStateIntroThirsty:
                    Singleton<AudioController>.Instance.PlaySFXNoOverlap("sfx_pet_thirsty.wav", 10);
                    nextState = BabyState.BabyStateThirstyIdle;
					babyView.SetRecipeBubbleHidden(false, false);
					break;
            case BabyState.BabyStateSleepFromWalk:
                    State = BabyState.BabyStateSleepIdle;
				    babyView.SetRecipeBubbleHidden(false, true);
					break;
            case BabyState.BabyStateSleepIdle:
                    State = BabyState.BabyStateSleepIdle;
					break;
            case BabyState.BabyStateSleepThirstyFromWalk:
                    State = BabyState.BabyStateSleepThirstyIdle;
					break;
            case BabyState.BabyStateSleepToIdle:
                    nextState = BabyState.BabyStateIdleStand;
					break;
            case BabyState.BabyStateSleepThirstyToThirsty:
                    Singleton<AudioController>.Instance.PlaySFXNoOverlap("sfx_pet_thirsty.wav", 10);
                    nextState = BabyState.BabyStateThirstyIdle;
					babyView.SetRecipeBubbleHidden(false, false);
					break;
            case BabyState.BabyStateThirstyIdle:
                    State = BabyState.BabyStateThirstyIdle;
					break;
            // Keeps eating while tiles are still flying in. Otherwise the baby turns happy if the
            // recipe is done, then vortex-blocked, else idle stand. Example: no tiles flying,
            // recipe incomplete and BlockedByVortex true gives BlockedByVortex with nothing
            // queued.
            case BabyState.BabyStateEatIdle:
            {
                    if(TilesFlyingToBaby > 0)
                    {
                        State = BabyState.BabyStateEatIdle;
                    }
                    else if(recipeCompleted)
                    {
                        State = BabyState.BabyStateHappy;
                    }

                    //  Block from vortex only if the recipe is not completed
                    else if (BlockedByVortex)
                    {
                        State = BabyState.BabyStateBlockedByVortex;
                    }
                    else
                    {
                        State = BabyState.BabyStateIdleStand;
                    }
					break;
            }
            case BabyState.BabyStateIdleSit:
                    State = BabyState.BabyStateIdleSit;
					break;
            case BabyState.BabyStateHappy:
                    // Happy always leads to Exit, whose own finish moves the baby to Exited and
                    // fires the exit notifications.
                    State = BabyState.BabyStateExit;
					break;
            case BabyState.BabyStateUpsellHappy:
					State = BabyState.BabyStateIdleStand;
					break;
            case BabyState.BabyStateThirstyDrink:
                    nextState = BabyState.BabyStateIdleStand;
					break;
            case BabyState.BabyStateGopherEnter:
                    State = BabyState.BabyStateGopherIdle;
					break;
            case BabyState.BabyStateGopherExit:
                    // Returns to the state recorded on gopher entry, or to a queued state that
                    // replaced it during the visit, then clears the record so a later visit starts
                    // fresh.
                    State = _statePriorToGopher;
                    _statePriorToGopher = BabyState.BabyStateNone;
					break;
            case BabyState.BabyStateExit:
                    State = BabyState.BabyStateExited;
					RecipeManager.TriggerOnBabiesExited();
                    AppGameController.TriggerOnNewBabyExitedIfNecessary(this.recipe.babyId);
					break;
            // While the vortex still blocks the pending state, that state stays queued so
            // unblocking can replay it. Otherwise it is applied and the queue cleared.
            case BabyState.BabyStateNewBabyHappy:
                    // Exit and resume next state
                    if (BlockedByVortex && CanBeBlockedByVortex(_queuedState))
                    {
                        State = BabyState.BabyStateBlockedByVortex;
                    }
                    else
                    {
                        State = _queuedState;
                        _queuedState = BabyState.BabyStateNone;
                    }
                    break;
            case BabyState.BabyStateEncore:
                State = BabyState.BabyStateEncoreStayForApplause;
                break;
            case BabyState.BabyStateEncoreStayForApplause:
                babyView.Refresh();
                // The view refresh runs before the count goes up, and the state stays on applause,
                // so each further finish adds one more playthrough.
                encorePlaythroughs++;
                break;
            case BabyState.BabyStateSleepThirstyIdle:
                    State = BabyState.BabyStateSleepThirstyIdle;
					break;
            case BabyState.BabyStateExited:
                return;
            case BabyState.BabyStateBlockedByVortex:
                return;
			default:
                {
                    State = BabyState.BabyStateIdleStand;
                    break;
                }
			}

            if (nextState != BabyState.BabyStateNone)
            {
                // The recipe hint is shown for every intro ending with a pending state, whether or
                // not a celebration follows.
                if (PerformingIntro())
                {
                    AppGameController.Instance.ShowNewBabyRecipeHint(recipe);
                }

                // The celebration applies only to an intro of a baby that can be acquired and
                // whose unowned completion is not recorded. The real next state waits in
                // _queuedState until the NewBabyHappy animation ends. This branch is tested before
                // the vortex check.
                if (BabyManager.Instance.CanAcquireBabyWithBabyId(recipe.babyId) && PerformingIntro() && !AppGameController.Instance.IsUnownedBabyCompleted(recipe.babyId))
                {
                    _queuedState = nextState;
                    State = BabyState.BabyStateNewBabyHappy;

                    AppGameController.Instance.ShowNewBabyBigWordsIfNecessary(recipe.babyId);
                }

                // Block post-intro baby actions (i.e. after the baby is already on the board)
                else if (BlockedByVortex && CanBeBlockedByVortex(nextState))
                {
                    // The parked state is replayed either by VortexRemoved or by BlockedByVortex
                    // being set to false.
                    _queuedState = nextState;
                    State = BabyState.BabyStateBlockedByVortex;
                }
                else
                {
                    State = nextState;
                }
            }
        }

        public bool ShouldShowSleeping(BabyState state)
	    {
        switch(state)
            {
            case BabyState.BabyStateSleepFromWalk:
            case BabyState.BabyStateSleepIdle:
            case BabyState.BabyStateSleepThirstyIdle:
		    case BabyState.BabyStateSleepThirstyToThirsty:
            case BabyState.BabyStateIntroSleep:
            case BabyState.BabyStateIntroSleepThirsty:
            return true;
            default:
            return false;
            }
            }

        /// <summary>
        /// SleepThirstyIdle and SleepThirstyToThirsty count only as sleeping, while
        /// SleepThirstyFromWalk counts as thirsty here but also as sleeping above.
        /// </summary>
        public bool ShouldShowThirsty(BabyState state)
	    {
        switch(state)
            {
                case BabyState.BabyStateThirstyIdle:
                case BabyState.BabyStateThirstyDrink:
                case BabyState.BabyStateIntroThirsty:
                case BabyState.BabyStateSleepThirstyFromWalk:

                    return true;
            default:
                return false;
            }
            }

        /// <summary>
        /// A state can be blocked only if it is not already the blocked state and shows neither
        /// sleeping nor thirsty. Example: ThirstyIdle cannot be blocked, while IdleStand can.
        /// </summary>
        public bool CanBeBlockedByVortex(BabyState state)
        {
            return state != BabyState.BabyStateBlockedByVortex &&
                (!this.ShouldShowSleeping(state) && !this.ShouldShowThirsty(state));
        }

        /// <summary>
        /// Does nothing unless the baby is blocked and a state is queued. It leaves the
        /// BlockedByVortex flag unchanged.
        /// </summary>
        public void VortexRemoved()
        {
            if (State == BabyState.BabyStateBlockedByVortex)
            {
                // Return to the state that we were in prior to the vortex
                // and execute any delayed state that was set
                if (_queuedState != BabyState.BabyStateNone)
                {
                    State = _queuedState;
                    _queuedState = BabyState.BabyStateNone;
                }
            }
        }

        BabyState _statePriorToGopher;
        /// <summary>
        /// animationPrefix is null when the constructor found no metadata for the baby.
        /// </summary>
        public void SetupFramesForKey(string key, out int startFrame, out int endFrame)
        {
            BabyPbinUtils.SetupFramesForKey(animationPrefix, key, out startFrame, out endFrame);
		}

		public string InitializeErrorMessage
		{
			get { return null;	}
		}

		public bool InitializedFailed
		{
			get { return false;	}
		}

		public bool IsInitialized
		{
			// BabyHasLoaded is what moves the baby out of None; Initialize and
			// InitializeBeforeLogin do nothing.
			get { return State != BabyState.BabyStateNone; }
		}

		public void Initialize()
		{
		}
		
		public void InitializeBeforeLogin()
		{
        }

        /// <summary>
        /// Looks up the baby by recipe.babyId. If none is found it returns after storing the
        /// recipe, leaving animations, materialName and animationPrefix null. Only four exact
        /// prefixes select an animation table; any other prefix leaves animations null but still
        /// sets the material name and prefix.
        /// </summary>
        public BabyController(Recipe recipe_)
        {
            recipe = recipe_;
            Babies babies = GameContextModel<BabiesMessage, Babies>.Instance;
            MetaBabyMessage baby = babies.BabyForBabyId(recipe.babyId);
            if (baby == null) return;
            AppConstants appConstants = GameContextModel<AppConstantsMessage, AppConstants>.Instance;
            AnimationsMessage animationsMessage = appConstants.Animations;

            if (baby.animationPrefix.Equals("baby_quad"))
            {
                animations = animationsMessage.baby_quad.data;
            }
            else if (baby.animationPrefix.Equals("standard_biped"))
            {
                animations = animationsMessage.standard_biped.data;
            }
            else if (baby.animationPrefix.Equals("gopherObstacle"))
            {
                animations = animationsMessage.gopherObstacle.data;
            }
            else if (baby.animationPrefix.Equals("obstacle_gopher_recipe"))
            {
                animations = animationsMessage.obstacle_gopher_recipe.data;
            }

            var materialSuffix = "material";

            // The material name joins the texture prefix and "material" with an underscore.
            // Example: texture prefix "x" gives "x_material".
            materialName = string.Format("{0}_{1}", baby.texturePrefix, materialSuffix);
            animationPrefix = baby.animationPrefix;
        }
	}
}
