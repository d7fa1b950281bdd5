/*
 * Drives a creature obstacle that sits on a tile, loses a hit to each direct or adjacent match and
 * eats recipe ingredients flying to it. Its state is a protobuf message. The count is the number
 * of hits left, and the color or slot property type picks the prefab and the recipe and quest
 * types it answers to. SetupGameObject loads the prefab and gives this instance to every
 * VortexStateMachineBehaviour on its Animator. From then on those states read count,
 * TilesFlyingToVortex and the scoring flags to move between idle, hit, eat and exit. Removal of
 * the object and removal scoring happen in the Exit state, after DestroyGameObject has fired the
 * Exit trigger.
 */
using UnityEngine;
using System.Collections.Generic;

using Belsavel.Core;
using Belsavel.Core.Protobuf;
using Belsavel.Core.Utils;
using Belsavel.Audio;

namespace Belsavel.Game
{ 
    public class TilePrimaryPropertyVortex : ITilePrimaryProperty
    {
        public List<IRecipeIngredient> recipeIngredientsCollected = new List<IRecipeIngredient>();
        public TilePrimaryPropertyVortexMessage message;
        public GameObject gameObject;
        public bool shouldScore; // True when this Vortex ITileSlotProperty is about to be destoryed
        /// <summary>
        /// Read together with shouldScore by the Exit state. When both are true, the removal score
        /// fires twice.
        /// </summary>
        public bool isBlastRemoval;

        /// <summary>
        /// Stays null until the prefab-load callback in SetupGameObject runs, which is why every
        /// use checks it first.
        /// </summary>
        private Animator _animator;

        private int _tilesFlyingToVortex;
        public int TilesFlyingToVortex
        {
            get { return _tilesFlyingToVortex; }
            // Only a rise in the in-flight count can start eating. Going from 0 to 1 plays the eat
            // sound and fires EatStart. Going from 1 to 2 while a gather state is playing adds
            // nothing. A drop only stores the value, which the eat loop polls.
            set
            {
                if (value == _tilesFlyingToVortex) 
                {
                    return;
                }
                
                if (_tilesFlyingToVortex < value 
                    && _animator != null 
                    && !StateMachineUtils.IsCurrentState(_animator, "gopherkid_gather_start")
                    && !StateMachineUtils.IsCurrentState(_animator, "gopherkid_gather_loop")
                    && !StateMachineUtils.IsCurrentState(_animator, "gopherkid_gather_end"))
                {
                    AudioController.Instance.PlaySFXNoOverlap("sfx_gopherkid_eat.wav",10);
                    _animator.SetTrigger("EatStart");
                }
                _tilesFlyingToVortex = value;
            }
        }

        private List<Recipe.RecipeType> _consumableRecipeTypes;
        public List<Recipe.RecipeType> ConsumableRecipeTypes
        {
            get
            {
                // Built once from the message and cached, so later changes to color or slot type
                // are not picked up.
                if (_consumableRecipeTypes == null)
                {
                    _consumableRecipeTypes = new List<Recipe.RecipeType>();
                    if (message.color != 0)
                    {
                        // Color is 1-based, and 0 means uncolored. Color 3 gives
                        // RecipeTypeTileObstacleVortex1 + 2, which relies on the colored recipe
                        // types being consecutive in the enum.
                        int color = message.color - 1;
                        _consumableRecipeTypes.Add(Recipe.RecipeType.RecipeTypeTile1 + color);
                    }
                    if (message.tileSlotPropertyType == (int)TileSlotPropertyType.Honey)
                    {
                        _consumableRecipeTypes.Add(Recipe.RecipeType.RecipeTypeTileSlotHoney);
                    }
                }
                return _consumableRecipeTypes;
            }
        }

        public TilePrimaryPropertyType PropertyType()
        {
            return TilePrimaryPropertyType.Vortex;
        }


        private List<ParticleDescriptor> _removalParticles;
        public List<ParticleDescriptor> RemovalParticles 
        {
            get
            {
                if (_removalParticles == null)
                {
                    _removalParticles = new List<ParticleDescriptor>();
                    // DamageParticleName always returns null in this class, so this list stays
                    // empty.
                    if (!string.IsNullOrEmpty(DamageParticleName()))
                    {
                        _removalParticles.Add(new ParticleDescriptor(DamageParticleName(), SpecialTileType.None));
                    }
                }
                return _removalParticles;
            }
        }

        public string LandingSFXName { get { return null; } }

        private IRecipeIngredient _recipeIngredient;    
        public IRecipeIngredient RecipeIngredient
        {
            get
            {
                if (_recipeIngredient == null)
                {
                    _recipeIngredient = new RecipeIngredientNoMatch();
                }
                return _recipeIngredient;
            }
        }

        public void SetupWithMessage(ProtobufMessage msg)
        {
            // Copies the incoming message, then caps its count at the app's default vortex count;
            // a zero count falls back to that default. With a default of 4, an incoming 7 becomes
            // 4, 2 stays 2 and 0 becomes 4.
            message = new TilePrimaryPropertyVortexMessage((TilePrimaryPropertyVortexMessage)msg);
            message.count = Mathf.Min(GameContextModel<AppConstantsMessage, AppConstants>.Instance.DefaultVortexCount, message.count);
            if (message.count == 0)
            {
                message.count = GameContextModel<AppConstantsMessage, AppConstants>.Instance.DefaultVortexCount;
            }
        }

        public void SetupGameObject(Tile parent, ITileProperty previousPrimaryProperty)
        {
            // Destory old GameObject
            DestroyGameObject();

            // With default arguments, the DestroyGameObject call above only clears shouldScore and
            // isBlastRemoval and fires no trigger. A fresh holder object is then taken from
            // GameObjectUtil and parented to the tile.
            gameObject = GameObjectUtil.GetGameObject();
            parent.tileBehaviour.AddChild(gameObject.transform, false);

            TileToPrefabMapMessage tilePrefabs = GameContextModel<AppConstantsMessage, AppConstants>.Instance.TilePrefabs;

            // Colored vortexes look up their prefab by color; uncolored ones look it up by the
            // slot property type they carry.
            string prefabName = null;
            if (message.color != 0)
            {            
                prefabName = tilePrefabs.vortexColoredTiles.data.GetValueOrDefault(message.color);
            }
            else
            {
                prefabName = tilePrefabs.vortexTileSlotPropertyTiles.data.GetValueOrDefault(message.tileSlotPropertyType);
            }

            // The previous property's object is destroyed only once the new prefab has loaded, so
            // the tile keeps a visual in between.
            PrefabLoader.InstantiateOnObject(gameObject, prefabName, delegate(GameObject loadedObject)
            {
                if (previousPrimaryProperty != null)
                {
                    previousPrimaryProperty.DestroyGameObject();
                }

                _animator = loadedObject.GetComponent<Animator>();

                // Every state behaviour reads the vortex field, so each one gets this
                // back-reference here, right after the Animator becomes available.
                var behaviours = _animator.GetBehaviours<VortexStateMachineBehaviour>();
                foreach (var behaviour in behaviours)
                {
                    behaviour.vortex = this;
                }
            });
        }

        /// <summary>
        /// Removes nothing by itself. When shouldScore_ is set and the animator exists, it plays
        /// the clear sound and fires Exit. VortexStateBehaviourExit later frees the objects and
        /// scores, using the flags stored below.
        /// </summary>
        public void DestroyGameObject(bool shouldScore_ = false, bool isRecipe_ = false, bool isBlastRemoval_ = false)
        {
            if (gameObject == null)
            {
                return;
            }

            if (_animator != null && shouldScore_)
            {
                AudioController.Instance.PlaySFXNoOverlap("sfx_gopherkid_clear.wav",10);
                _animator.SetTrigger("Exit");
            }

            shouldScore = shouldScore_;
            isBlastRemoval = isBlastRemoval_;
        }

        public ProtobufMessage MessageCopy()
        {
            return new TilePrimaryPropertyVortexMessage(message);
        }

        public bool UpdateWithMatch(Tile t, MatchedTiles match, float delay)
        {
            // A count of zero means the vortex is already cleared, so the match is not consumed.
            if (message.count == 0)   
            {
                return false;
            }

            DecrementCount(delay);
            return true;
        }

        public void UpdateWithAdjacentMatch(Tile removedTile, float delay)
        {
            // An adjacent match costs a hit just like a direct one, but passes no match data.
            UpdateWithMatch(removedTile, null, delay);
        }

        public bool CanBeRemoved() 
        { 
            if (message.count == 0)
            {
                return true;
            }
            return false; 
        }
        public bool CanFall() { return false; }
        public bool CanBeSwapped() { return false; }
        public bool CanMatchWith(Tile t) { return false; }
        public bool AffectedByBoost(BonusType bonusType) { return true; }
        public bool AffectedBySpecialTileType(SpecialTileType specialTileType) 
        {
            // Destroyer specials skip this obstacle, and the three destroyer swap combinations
            // below do too.
            if (specialTileType == SpecialTileType.TypeDestroyer)
            {
                return false;
            }
            return true;
        }

        public bool AffectedBySpecialSwapType(SpecialSwapType specialSwapType)
        {
            switch (specialSwapType)
            {
                case SpecialSwapType.TypeDestroyer:
                case SpecialSwapType.TypeDestroyerPlusLineBlaster:
                case SpecialSwapType.TypeDestroyerPlusCrossBlaster:
                    {
                        return false;
                    }
                default:
                    {
                        return true;
                    }
            }
        }

        public bool Reshufflable() { return false; }
        public bool AffectedByAdjacentMatch(TileSlot slot = null) { return true; }
        public bool AffectUnderlyingSlotOnMatch() { return true; }
        public bool FulfillsRecipeByLayer() { return false; }
        public int NumberOfLayers() { return 1; }
        public bool PreventsScroll() { return false; }
        public void StartFall() { }
        public void EndFall() { }
        public int AffectedBySpreadableWithPriority() { return 0; }

        public List<Tile.TileType> TypesForQuestCounts()
        {
            // A new list is built on every call. Color 2 adds TileTypeGopherObstacleVortex1 + 1,
            // and a honey slot type adds the honey vortex type, so a colored honey vortex reports
            // both.
            List<Tile.TileType> typesForQuestCounts = new List<Tile.TileType>();
            if (message.color != 0)
            {
                int color = message.color - 1;
                typesForQuestCounts.Add(Tile.TileType.TileTypeBreakableVortexMin + color);
            }
            
            if (message.tileSlotPropertyType == (int)TileSlotPropertyType.Honey)
            {
                typesForQuestCounts.Add(Tile.TileType.TileTypeBreakableVortexHoney);
            }
            return typesForQuestCounts;
        }

        public void IncrementCount()
        {
            message.count += 1;
            // Wraps past five: 5 goes to 6 and is reset to 1.
            if (message.count > 5)
            {
                message.count = 1;
            }
        }

        public void DecrementCount(float delay = 0)
        {
            // Only a hit that leaves layers plays the hit sound, fires Hit and scores damage.
            // Going from 1 to 0 is silent here; the Idle state later sees the zero and moves to
            // Exit.
            message.count -= 1;
            if (message.count > 0)
            {
                AudioController.Instance.PlaySFXNoOverlap("sfx_gopherkid_hit.wav",10);
                if (_animator != null)
                {
                    _animator.SetTrigger("Hit");
                }
                ScoreCalculator.TriggerScoreUpdatedForType(ScoreCalculator.ScoreType.PropertyDamage);
            }
            
        }

        public string DamageParticleName() 
        { 
            return null; 
        }

        public void TileActivationDidChange(bool active)
        {
        }

        public bool ShouldConsumeRecipeType(Recipe.RecipeType recipeType)
        {
            // A vortex with no hits left accepts no ingredient, even when the recipe type matches
            // its message.
            if (!message.MatchesRecipe(recipeType))
            {
                return false;
            }
            if (message.count == 0)
            {
                return false;
            }
            return true;
        }

        public string IdleState()
        {
            // Picks one of four idle animations: count 0 or 1 gives Idle1, count 3 gives Idle3 and
            // count 5 gives Idle4.
            return "Idle" + Mathf.Clamp(message.count, 1, 4);
        }
    }


    public class VortexStateBehaviourEnter : VortexStateMachineBehaviour
    {
        /// <summary>
        /// Once the entry animation has played through, moves to the idle state for the current
        /// count.
        /// </summary>
        public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            if (!AnimationDone(stateInfo))
            {
                return;
            }
            StateMachineUtils.TransitionToState(animator, vortex.IdleState());
        }
    }

    public class VortexStateBehaviourExit : VortexStateMachineBehaviour
    {
        public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            // Pools the vortex object, destroys the object it was parented under and clears the
            // reference. Any later DestroyGameObject call then returns at once.
            GameObject transformParent = vortex.gameObject.transform.parent.gameObject;
            GameObjectUtil.DestroyOrAddToObjectPool(vortex.gameObject);
            GameObject.Destroy(transformParent);
            transformParent = null;
            vortex.gameObject = null;

            // Scores PropertyRemoval once for a normal removal, or twice for a blast removal.
            if (vortex.shouldScore)
            {
                if (vortex.isBlastRemoval)
                {
                    ScoreCalculator.TriggerScoreUpdatedForType(ScoreCalculator.ScoreType.PropertyRemoval);
                }
                ScoreCalculator.TriggerScoreUpdatedForType(ScoreCalculator.ScoreType.PropertyRemoval);
            }
        }
    }
    
    public class VortexStateBehaviourEatLoop : VortexStateMachineBehaviour
    {
        public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            if (!AnimationDone(stateInfo))
            {
                return;
            }

            // Keeps looping while any ingredient is still in flight, and only then plays the end
            // of eating.
            if (vortex.TilesFlyingToVortex > 0)
            {
                return;
            }
            StateMachineUtils.TransitionToState(animator, VortexStateBehaviourEatEnd.stateName);
        }
    }

    public class VortexStateBehaviourEatEnd : VortexStateMachineBehaviour
    {
        /// <summary>
        /// The eat loop uses this name as its transition target.
        /// </summary>
        public static readonly string stateName = "EatEnd";
        public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            if (!AnimationDone(stateInfo))
            {
                return;
            }
            StateMachineUtils.TransitionToState(animator, vortex.IdleState());
        }
    }

    public class VortexStateBehaviourHit : VortexStateMachineBehaviour
    {
        /// <summary>
        /// When the hit reaction finishes, returns to the idle animation for the reduced count.
        /// </summary>
        public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            if (!AnimationDone(stateInfo))
            {
                return;
            }
            StateMachineUtils.TransitionToState(animator, vortex.IdleState());
        }
    }

    public class VortexStateBehaviourIdle: VortexStateMachineBehaviour
    {
        public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            if (!AnimationDone(stateInfo))
            {
                return;
            }
            // Checked at the end of each idle cycle. This is how a vortex whose count reached zero
            // leaves the board: it plays the clear sound and moves to Exit.
            if (vortex.message.count == 0)
            {
                AudioController.Instance.PlaySFXNoOverlap("sfx_gopherkid_clear.wav",10);
                StateMachineUtils.TransitionToState(animator, "Exit");
            }
        }
    }

    public abstract class VortexStateMachineBehaviour : StateMachineBehaviour
    {
        /// <summary>
        /// Assigned in the SetupGameObject load callback and null before that.
        /// </summary>
        public TilePrimaryPropertyVortex vortex;
        /// <summary>
        /// Normalized time reaches 1 at the end of the first full pass and keeps rising in looping
        /// states, so this stays true after the first loop.
        /// </summary>
        public bool AnimationDone(AnimatorStateInfo stateInfo)
        {
            return stateInfo.normalizedTime >= 1;
        }
    }

}
