/*
 * Models an alarm-clock tile obstacle as a countdown held in _currentValue. The countdown starts
 * from the setup message and is lowered by matches on or next to the tile. SetupWithMessage must
 * run before SetupGameObject, which loads the clock prefab asynchronously and only then caches the
 * Animator that TriggerUpdate and Reset use. Each hit runs UpdateWithMatch, DecrementCount,
 * ScheduleUpdate and then TriggerUpdate, either at once or after a coroutine delay. Reaching zero
 * notifies the game controller and switches the clock to its active animation, and Reset refills
 * the countdown to maxValue with the ringing effects.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.Protobuf;
using Belsavel.Core.Utils;
using Belsavel.Audio;

namespace Belsavel.Game
{
    public class TilePrimaryPropertyAlarm : ITilePrimaryProperty
    {
        /// <summary>
        /// Private copy of the setup message that MessageCopy copies. _currentValue is never
        /// written back into it, so a copy carries the setup value and not the current countdown.
        /// </summary>
        public TilePrimaryPropertyAlarmMessage message;
        public GameObject gameObject;

        protected GameObject _prefabGameObject;
        protected string _prefabName;
        protected Animator _animator;
        /// <summary>
        /// Remaining countdown, where 0 means complete. DecrementCount never takes it below 0, and
        /// IncrementCount wraps it back to 1 once it passes message.maxValue.
        /// </summary>
        protected int _currentValue;

        protected MeshRenderer _renderer;
        /// <summary>
        /// Looked up lazily among the holder's children and cached. It stays null while no holder
        /// object exists.
        /// </summary>
        protected MeshRenderer Renderer {
            get {
                if (_renderer == null && gameObject != null) {
                    _renderer = gameObject.GetComponentInChildren<MeshRenderer>();
                }
                return _renderer;
            }
        }

        public TilePrimaryPropertyType PropertyType()
        {
            return TilePrimaryPropertyType.Alarm;
        }

        protected List<ParticleDescriptor> _removalParticles;
        /// <summary>
        /// Built on first read and cached. It holds a single descriptor named by
        /// _DamageParticleName, with no special tile type.
        /// </summary>
        public List<ParticleDescriptor> RemovalParticles 
        {
            get {
                if (_removalParticles == null) {
                    _removalParticles = new List<ParticleDescriptor>();
                    _removalParticles.Add(new ParticleDescriptor(_DamageParticleName, SpecialTileType.None));
                }
                return _removalParticles;
            }
        }

        protected string _DamageParticleName {
            get {
                return null;
            }
        }

        public string LandingSFXName
        {
            get {
                return "sfx_board_piece_fall.wav";
            }
        }

        protected IRecipeIngredient _recipeIngredient;
        /// <summary>
        /// Created on first read and cached, using RecipeIngredientNoMatch.
        /// </summary>
        public IRecipeIngredient RecipeIngredient 
        {
            get {
                if (_recipeIngredient == null) {
                    _recipeIngredient = new RecipeIngredientNoMatch();
                }
                return _recipeIngredient;
            }
        }

        // Clone

        public void SetupWithMessage(ProtobufMessage msg)
        {
            // Builds a new message from the incoming one instead of keeping the caller's instance,
            // and seeds the countdown from its value.
            message = new TilePrimaryPropertyAlarmMessage((TilePrimaryPropertyAlarmMessage)msg);
            _currentValue = message.value;
        }

        public void SetupGameObject(Tile parent, ITileProperty previousPrimaryProperty)
        {
            // Releases any objects this instance already holds, so a repeated setup does not leave
            // a second visual on the tile.
            DestroyGameObject();

            gameObject = GameObjectUtil.GetGameObject();
            parent.tileBehaviour.AddChild(gameObject.transform, false);

            TileToPrefabMapMessage tileToPrefabMapping = GameContextModel<AppConstantsMessage, AppConstants>.Instance.TilePrefabs;
            // The prefab name comes from the app-wide table, indexed by the numeric value of
            // PropertyType().
            _prefabName = tileToPrefabMapping.propertyTiles.data[(int)PropertyType()];

            PrefabLoader.InstantiateOnObject(gameObject, _prefabName, delegate(GameObject loadedObject) 
            {
                // The previous property's visual is removed only after the new prefab has loaded,
                // so the tile is not left empty in between.
                if (previousPrimaryProperty != null) {
                    previousPrimaryProperty.DestroyGameObject();
                }
                _animator = loadedObject.GetComponent<Animator>();
                _prefabGameObject = loadedObject;
                // An alarm that is set up already at zero goes straight to the active clock
                // animation.
                if (_currentValue==0) {
                    _animator.SetTrigger("clock_active");
                }
            });
        }

        /// <summary>
        /// Returns early when no holder exists. Otherwise it hands the prefab back to PrefabLoader
        /// with the configured pool limits, then releases the holder object, and clears both
        /// fields.
        /// </summary>
        public void DestroyGameObject(bool shouldScore=false, bool isRecipe=false, bool isBlastRemoval=false)
        {
            if (gameObject == null) {
                return;
            }

            PrefabLoader.DestroyObject(_prefabGameObject, _prefabName, GameContextModel<AppConstantsMessage, AppConstants>.Instance.ObjectPoolLimits);
            _prefabGameObject = null;

            GameObjectUtil.DestroyOrAddToObjectPool(gameObject);
            gameObject = null;
        }

        public ProtobufMessage MessageCopy()
        {
            return new TilePrimaryPropertyAlarmMessage(message);
        }

        /// <summary>
        /// With a tile remover special, a countdown already at zero returns false; any other value
        /// is forced to 1 so the next decrement ends it, e.g. 3 becomes 1 and then 0. Any other hit
        /// lowers the countdown by one and returns true, even when it was already zero.
        /// </summary>
        public bool UpdateWithMatch(Tile t, MatchedTiles match, float delay)
        {
            if (match != null && match.activatingSpecial != null && match.activatingSpecial.bonusType==BonusType.BonusTypeTileRemover) {
                if (_currentValue==0) {
                    return false;
                }
                _currentValue = 1;
            }
            DecrementCount(delay);
            return true;
        }

        public void UpdateWithAdjacentMatch(Tile removedTile, float delay)
        {
            // An adjacent match counts as a plain hit with no special.
            UpdateWithMatch(removedTile, null, delay);
        }

        public bool CanBeRemoved()
        {
            return false;
        }

        public bool CanFall()
        {
            return false;
        }

        public bool CanBeSwapped()
        {
            return false;
        }

        public bool CanMatchWith(Tile t)
        {
            return false;
        }

        public bool AffectedByBoost(BonusType bonusType)
        {
            return false;
        }

        public bool AffectedBySpecialTileType(SpecialTileType specialTileType)
        {
            if (specialTileType == SpecialTileType.TypeDestroyer) {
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
                return false;
            }
            return true;
        }

        public bool Reshufflable()
        {
            return false;
        }

        public bool AffectedByAdjacentMatch(TileSlot slot = null)
        {
            return true;
        }

        public bool AffectUnderlyingSlotOnMatch()
        {
            return true;
        }

        public bool FulfillsRecipeByLayer()
        {
            return false;
        }

        public int NumberOfLayers()
        {
            return 1;
        }

        public bool PreventsScroll()
        {
            return false;
        }

        public void StartFall()
        {
        }

        public void EndFall()
        {
        }

        public int AffectedBySpreadableWithPriority()
        {
            return 0;
        }

        public List<Tile.TileType> TypesForQuestCounts()
        {
            return new List<Tile.TileType>() { Tile.TileType.TileTypeAlarm };
        }

        // Alarm-only methods

        public void IncrementCount()
        {
            // Raises the countdown and wraps past maxValue back to 1, e.g. with maxValue 3 the
            // sequence is 2, 3, 1. It does not refresh the animation.
            _currentValue++;
            if (_currentValue > message.maxValue) {
                _currentValue = 1;
            }
        }

        public void DecrementCount(float delay = 0)
        {
            // Clamps at zero, so extra hits on a finished alarm never go negative. For example, 3
            // becomes 2 and scores property damage, 1 becomes 0 and raises the blocked-babies
            // update, and 0 stays 0 with no event. Every path still schedules the visual update.
            int previousValue = _currentValue;
            _currentValue = System.Math.Max(0, _currentValue-1);
            if (previousValue == _currentValue) {
                ScheduleUpdate(delay);
            } else {
                if (_currentValue > 0) {
                    ScoreCalculator.TriggerScoreUpdatedForType(ScoreCalculator.ScoreType.PropertyDamage);
                } else {
                    AppGameController.TriggerOnBlockedBabiesNeedUpdating();
                }
                ScheduleUpdate(delay);
            }
        }

        private void ScheduleUpdate(float delay)
        {
            // The delayed path needs a live holder and an active MonoBehaviour among its parents
            // to run the coroutine. Without one, the update runs immediately rather than being
            // dropped.
            if (delay > 0 && gameObject != null) {
                MonoBehaviour runner = gameObject.GetComponentInParent<MonoBehaviour>();
                if (runner != null && runner.isActiveAndEnabled) {
                    runner.StartCoroutine(TriggerUpdateAfterDelay(delay));
                    return;
                }
            }
            TriggerUpdate();
        }

        /// <summary>
        /// Refills the countdown to maxValue and plays the ringing trigger, particle and sound. The
        /// prefab must already be loaded, because _animator is only set in the load callback.
        /// </summary>
        public void Reset()
        {
            _currentValue = message.maxValue;

            _animator.SetTrigger("clock_ringing");

            string particleName = AssetRegistry.Instance.GetAssetName("CLOCK_RING_PARTICLE");

            PrefabLoader.InstantiateOnObject(gameObject, particleName, null);

            AudioController.Instance.PlaySFXNoOverlap("sfx_board_obstacle_alarm_ring.wav");
        }

        public bool IsComplete()
        {
            return _currentValue==0;
        }

        /// <summary>
        /// Waits the given seconds before applying a hit's visual result.
        /// </summary>
        private IEnumerator TriggerUpdateAfterDelay(float delay)
        {
            yield return new WaitForSeconds(delay);
            TriggerUpdate();
        }

        private void TriggerUpdate()
        {
            // Spawns the damage particle as a pooled one-shot, capped at 10 instances.
            string prefabName = _DamageParticleName;
            PrefabLoader.InstantiateOnObject(gameObject, prefabName, delegate(GameObject loadedObject) 
                                             {
                OneShotParticle particle = loadedObject.GetComponent<OneShotParticle>();
                if(particle != null) {
                    particle.shouldPool = true;
                    particle.limit = 10;
                    particle.prefabName = prefabName;
                }
            });

            // Only a clock still in its inactive animation state with a countdown of zero switches
            // to active and plays the hit sound. This is where a delayed hit that finished the
            // alarm shows its result.
            if (StateMachineUtils.IsCurrentState(_animator, "clock_inactive") && _currentValue==0) {
                _animator.SetTrigger("clock_active");
                AudioController.Instance.PlaySFXNoOverlap("sfx_board_obstacle_alarm_hit.wav");
            }
        }

        public void TileActivationDidChange(bool active)
        {
        }
    }
}
