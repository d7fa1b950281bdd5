// AppPuzzleBoard.cs
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using Belsavel.Puzzle;

using Belsavel.Core;
using Belsavel.Audio;
using Belsavel.Levels;

// Special namespace, for convenience sake.
namespace Belsavel.Game {
	public class AppPuzzleBoard : PuzzleBoard {

		// Is there a gopher currently running around?
		public bool hasActiveGopher = false;

		// Where is the gopher?
		public Tile gopherTile = null;
		
		public List<TilePrimaryPropertyVortex> VisibleVortices {
			get {
				if (visibleVortices == null)
					visibleVortices = new List<TilePrimaryPropertyVortex>();
				else 
					visibleVortices.Clear();
					
				SlotWithTileEnumerator<TileSlot> enumerator = SlotWithTileEnumerator<TileSlot>();
				while (enumerator.MoveNext()) {
					if (enumerator.Current.TileObject.PrimaryProperty.PropertyType() == TilePrimaryPropertyType.Vortex) {
						visibleVortices.Add(enumerator.Current.TileObject.PrimaryPropertyForType<TilePrimaryPropertyVortex>());
					}
				}
				return visibleVortices;
			}
		}
		public List<TilePrimaryPropertyVortex> visibleVortices;

		private List<Butterfly> _butterflies;

		public List<Butterfly> Butterflies {
			get {
				if (_butterflies == null) {
					_butterflies = new List<Butterfly>();
				}
				return _butterflies;
			}
		}

		public int butterfliesFlyingToMoveCount;

		public Camera gameCamera;
		public Camera foregroundCamera;
		
		public Dictionary<ConveyorBeltType, ConveyorBelt> conveyorBelts = new Dictionary<ConveyorBeltType, ConveyorBelt>();
		public Dictionary<Tile.Color, Dictionary<int, ChainLock>> colorToChainLocksMap = new Dictionary<Tile.Color, Dictionary<int, ChainLock>>();
		public Dictionary<int, HashSet<TileSlotPropertyChain>> regionToChainMap = new Dictionary<int, HashSet<TileSlotPropertyChain>>();

		public GameObject diggingRope;

		private List<TilePrimaryPropertyAlarm> _allAlarms = new List<TilePrimaryPropertyAlarm>();
		private List<TilePrimaryPropertyAlarm> _allIncompleteAlarms = new List<TilePrimaryPropertyAlarm>();

		// Key is tile slot index for tile entrance. Value is list of tiles for that tile entrance.
		public Dictionary<int, List<AppTileMessage>> entranceTileQueues = new Dictionary<int, List<AppTileMessage>>();

		// The board may have some locks that need to be removed but are waiting for exit animation. We need to keep track of them.
		HashSet<ChainLock> _locksPendingRemoval = new HashSet<ChainLock>();

		// Semi-unique seeded random generator for board.
		public System.Random random = new System.Random();

		public float topRowY;  // Needed to avoid diggin rope from overlapping with the top row. In animation and portrait mode.

		public override void SetupForLevel(ILevelDataMessage levelData) {
			// Reset the board first.
			Reset();

			// Grab the appLevel from levelData.
			var appLevelData = (AppLevelDataMessage)levelData;
			var appLevel = appLevelData.appLevel;

			// Setup metadata.
			this.Height = appLevel.height;

			// Setup slots.
			for (int i = 0; i < Slots.GetLength(0); i++) {
				for (int j = 0; j < Slots.GetLength(1); j++) {
					var slot = (TileSlot)Slots[i, j];
					slot.LevelType = appLevel.goal.levelType;
					slot.Initialize();
				}
			}

			// Do this before processing any property messages.
			this.CleanUp();

			if (this.TilePicker != null) {
				this.TilePicker.Setup(levelData);
			}

			BoardInitializer.SetupBoard(levelData, this);

			AdjustMiningHighlight();

			// Setup gopher
			hasActiveGopher = false;
			gopherTile = null;

			topRowY = SlotAtPosition<TileSlot>(0, 0).WorldPosition().y;
			SetupDiggingRope(appLevel.goal.levelType);
		}
		
		//
		// Sets up the digging rope.
		//
		// @param levelType Type of the level 
		//
		public void SetupDiggingRope(LevelType levelType) {
			if (!SceneManagerUtils.LoadedScenePath().Equals("EditorScene")) {
				Vector3 pos = diggingRope.gameObject.transform.position;
				float ropeY;
				float botRowY = SlotAtPosition<TileSlot>(0, 1).WorldPosition().y;
				if (DeviceUtils.IsGamePortraitOrientation()) {
					ropeY = (topRowY + botRowY) / 2; // Avoids top row overlap.
				} else {
					ropeY = botRowY; // Dig rope should be positioned between the first and second row. Matches the behavior in the animation.
				}
				diggingRope.gameObject.transform.position = new Vector3(pos.x, ropeY);
			}

			diggingRope.gameObject.SetActive(levelType == LevelType.Mining);
		}

		//
		// @override
		// Called when gameobject is destroyed or deactivated.
		//
		void OnDisable() {
			this.CleanUp();

			// Put all the slots back in the pool.
			AddSlotsToObjectPool();
			_slots = null;
		}

		// Clean up after other objects.
		private void CleanUp() {
			// NOTE: Do not call DestroyProperties or slots in the object pool will lose their renderers.

			// Clean up conveyor belts.
			foreach (ConveyorBelt c in this.conveyorBelts.Values) {
				c.Clear();
			}
			this.conveyorBelts.Clear();

			// Clean up chain locks.
			foreach (var pair in this.colorToChainLocksMap) {
				// Check if the Object has been destroyed, make sure we don't notify the garbage collector (http://blogs.unity3d.com/2014/05/16/custom-operator-should-we-keep-it/).
				foreach (var cl in pair.Value.Values) {
					if (cl == null) continue;

					// Destroy the game object for this chain lock.
					GameObject.Destroy(cl.gameObject);
				}
			}
			this.colorToChainLocksMap.Clear();
			regionToChainMap.Clear();

			_locksPendingRemoval.Clear();

			// Clean up entrance queues.
			this.entranceTileQueues.Clear();
			
			// Clean up alarm property lists
			this._allAlarms.Clear();
			this._allIncompleteAlarms.Clear();

			// Clean up butterflies
			for (int i = 0; i < Butterflies.Count; i++) {
				var butterfly = Butterflies[i];
				butterfly.OnDestroy();
			}
			Butterflies.Clear();
			butterfliesFlyingToMoveCount = 0;
		}

		// Sets up the board but with a seed. This allows for board rearrangement.
		public void SetupWithSeed(int seed) {
			// Store the seed in case it was needed later.
			this.random = new System.Random(seed);
			
			// Setup tile picker.
			var colorPicker = (ColorPicker)this.TilePicker;
			colorPicker.SetupWithSeed(seed);
		}

		//
		// Returns the slot at a specified touch position. This uses the real-world
		// position with no offsets, unlike a PuzzleSlot's transform.
		//
		// @param position The position of the touch.
		// @return The TileSlot at that position.
		// 
		public TileSlot SlotAtTouchPosition(Vector2 position) {
			Vector3 worldPosition = Camera.main.ScreenToWorldPoint(new Vector3(position.x, position.y, 0));

			// Calculate the index of the slot being requested.
			int index = (int)((worldPosition.x - _worldOffset.x) + 0.5f);
			int yPos = (int)(-worldPosition.y + _worldOffset.y + MaxBoardHeight + 0.5f);

			if (yPos < topVisibleRow || yPos >= topVisibleRow+MaxBoardHeight)
				return null;

			return SlotAtPosition<TileSlot>(index, yPos);
		}

		// Displacement logic for board slots.
		public void DisplaceTiles(Vector2 position, float size, float magnitude) {
			// AOE size is 0.
			if (size == 0f) {
				return;
			}
			
			float radius = size/2;
			
			int xMin = (int)(position.x - radius);
			int yMin = (int)(position.y - radius);
			
			int xMax = (int)(position.x + radius);
			int yMax = (int)(position.y + radius);
			
			for (int i = xMin; i <= xMax; i++) {
				for (int j = yMin; j <= yMax; j++) {
					var slot = SlotAtPosition<TileSlot>(i,j);
		
					// Make sure the slot exists and has a tile property.
					if (slot == null || !slot.HasTile() || slot.Y < topVisibleRow || slot.Y >= FirstNonInteractableRow) {
						continue;
					}
			
					// Grab the Tile's Displacement property.
					var displacementProperty = slot.TileObject.displacement;
			
					if (displacementProperty == null)
						continue;
		
					// Compute the vector.
					Vector3 vector = new Vector3(i, -j, 0) - new Vector3(position.x, -position.y, 0);
					
					// Scaled unit vector velocity based on distance from center.
					float velocityMagnitude = (1f - (vector.magnitude / radius));
					
					// The point of impact is the center of the tile. Do nothing for that tile.
					if (velocityMagnitude > 0) {
						vector = vector.normalized * velocityMagnitude * magnitude;
		
						// Displace the tile.
						displacementProperty.AddVelocity(vector);
					}
				}
			}	
		}

		//
		// Sets up entrance queues that are defined by app level.
		//
		// @param appLevel Level message
		// @return void.
		//
		public void SetupEntranceQueues(AppLevelMessage appLevel) {
			if (appLevel.entranceTileQueues == null)
				return; // No queues to setup

			for (int i = 0; i < appLevel.entranceTileQueues.Count; i++) {
				// Retreive entrance queue using index
				var entranceTileQueuesMessage = appLevel.entranceTileQueues.ElementAt(i);

				// Copy over list of tiles before passing it down to the entranceTileQueues dictionary.
				var tileDescriptors = new List<AppTileMessage>();
				tileDescriptors.AddRange(entranceTileQueuesMessage.tileDescriptors);

				// Key represents position index. 
				// x + y(width) will compute position. Avoids having to pass Tuples into the dictionary.
				entranceTileQueues.Add(entranceTileQueuesMessage.y * Width + entranceTileQueuesMessage.x, tileDescriptors);
			}
		}

		public void SetupConveyorBelts(AppLevelMessage appLevel) {
			foreach (ConveyorBeltMessage m in appLevel.conveyorBelts) {
				ConveyorBelt belt = new ConveyorBelt();

				ConveyorBeltSectionMessage first = m.sections[0];
				ConveyorBeltSectionMessage last = m.sections[m.sections.Count-1];

				bool containsLoop = false;
				if (m.sections.Count > 2 && TileSlot.AreAdjacent(first.x, first.y, last.x, last.y)) {
					containsLoop = true;
				}

				for (int j=0; j < m.sections.Count; j++) {
					// Create a ConveyorBeltSection for each message

					ConveyorBeltSectionMessage msg = m.sections[j];
					ConveyorBeltSection section = ConveyorBeltSection.MakeSection(msg, m.conveyorBeltType, WorldPositionFromGamePosition(msg.x, msg.y));

					bool isDraggingEdge = !containsLoop && (j==0 || j==m.sections.Count-1);
					bool isJunction = j==0;
					section.SetupGameObjects(isDraggingEdge, (isDraggingEdge && isJunction));

					belt.sections.Add(section);
				}

				conveyorBelts.Add(m.conveyorBeltType, belt);
			}
		}

		public void SetupChains(bool updateDirections) {
			// Setup chains
			TileSlot slot;
			for (int i = 0; i < Slots.GetLength(0); i++) {
				for (int j = 0; j < Slots.GetLength(1); j++) {
					slot = (TileSlot)Slots[i, j];

					if (!slot.properties.ContainsKey(TileSlotPropertyType.Chain))
						continue;

					TileSlotPropertyChain chain = slot.Property<TileSlotPropertyChain>(TileSlotPropertyType.Chain);
					// Need to set the chain relative to the game board.
					chain.x = slot.X;
					chain.y = slot.Y;

					// Need to add all regions with chains to the dictionary.
					foreach (int region in chain.message.regions) {
						AddToRegionChains(region, chain);
					}
				}
			}

			if (updateDirections) {
				UpdateDirections();
			}
		}

		private void UpdateDirections() {
			foreach (var pair in regionToChainMap) {
				foreach (var chain in pair.Value) {
					chain.UpdateDirections(regionToChainMap);
				}
			}
		}

		public void AddToRegionChains(int region, TileSlotPropertyChain chain) {
			HashSet<TileSlotPropertyChain> chainsInRegion;
			this.regionToChainMap.TryGetValue(region, out chainsInRegion);
			if (chainsInRegion == null) {
				chainsInRegion = new HashSet<TileSlotPropertyChain>();
				this.regionToChainMap.Add(region, chainsInRegion);
			}

			chainsInRegion.Add(chain);
		}

		public void SetupChainLocks(AppLevelMessage appLevel) {
			foreach (ChainLockMessage e in appLevel.chainLocks) {
				ChainLock lockInstance = ChainLock.MakeLock(e, WorldPositionFromGamePosition(e.x, e.y));

				// Add this lock to the dictionary based on its color and region number.
				Dictionary<int, ChainLock> colorDictionary;
				this.colorToChainLocksMap.TryGetValue(e.GetColor(), out colorDictionary);
				if (colorDictionary == null) {
					colorDictionary = new Dictionary<int, ChainLock>();
					this.colorToChainLocksMap.Add(e.GetColor(), colorDictionary);
				}
				colorDictionary.Add(e.region, lockInstance);
			}
		}

		public void UpdateLocksForRemovedTile(Tile removedTile, float delay) {
			// Game Play Rule:
			// If a chain lock matches the removed chain's color, then decrement the lock by 1.
			if (removedTile == null)
				return;

			// Game Play rule:
			// If there is a lock that matches the color and region of the chain and its block count is 0, remove it from the board.
			Dictionary<int, ChainLock> colorDictionary;
			this.colorToChainLocksMap.TryGetValue(removedTile.TileColor, out colorDictionary);
			if (colorDictionary == null) {
				// There are no matching locks.
				return;
			}

			var regionsToRemoveForColor = new List<int>();
			foreach (KeyValuePair<int, ChainLock> kvp in colorDictionary) {
				int region = kvp.Key;
				ChainLock lockInstance = kvp.Value;

				// Now that the tile has been removed check the lock to see if it needs to be removed.
				lockInstance.UpdateCount((lockInstance.message.count-1), delay);
				if (lockInstance.message.count > 0)
					continue;

				if (_locksPendingRemoval.Contains(lockInstance))
					continue;

				_locksPendingRemoval.Add(lockInstance);
				regionsToRemoveForColor.Add(region);
			}

			StartCoroutine(RemoveLockAfterDelay(delay, regionsToRemoveForColor, colorDictionary));
		}

		IEnumerator RemoveLockAfterDelay(float delay, List<int> regionsToRemoveForColor, Dictionary<int, ChainLock> lockDictionaryForColor) {
			yield return new WaitForSeconds(delay);
			RemoveLock(regionsToRemoveForColor, lockDictionaryForColor);
		}

		void RemoveLock(List<int> regionsToRemoveForColor, Dictionary<int, ChainLock> lockDictionaryForColor) {
			// Process the lock removals for this color, include removing the associated chains.
			foreach (var region in regionsToRemoveForColor) {
				var lockInstance = lockDictionaryForColor[region];
				RemoveLock(lockInstance, true);
			}

			bool didRemoveChain = false;
			// Check if the lock with the same region has been removed from any other color.
			foreach (var region in regionsToRemoveForColor) {
				// Check if there are any other locks with the same region, if so then don't remove chain yet.
				bool shouldRemoveChain = true;
				foreach (var collection in this.colorToChainLocksMap) {
					if (collection.Value.ContainsKey(region)) {
						// At least one lock with the same region is still on the board, so don't remove chain.
						shouldRemoveChain = false;
						break;
					}
				}

				if (!shouldRemoveChain)
					continue;

				// Remove chain with corresponding region.
				HashSet<TileSlotPropertyChain> chainsInRegion;
				this.regionToChainMap.TryGetValue(region, out chainsInRegion);
				if (chainsInRegion != null) {
					foreach (var chain in chainsInRegion) {
						// Toggle off this region for this chain.
						if (chain.message != null && chain.message.regions != null) {
							chain.message.regions.Remove(region);
						}

						// If there are no regions for this chain, then remove it from the board.
						if (!chain.ShouldBeRemoved())
							continue;

						// Chain needs to be animated and removed.
						didRemoveChain = true;

						// Remove associated chain from board by using it as a trigger.
						var removedChainSlot = this.SlotAtPosition<TileSlot>(chain.x, chain.y);
						if (removedChainSlot != null) {
							// This will remove the chain from the board and the board dictionary and 
							// also start the chain's destroy animation.
							removedChainSlot.RemoveProperty(TileSlotPropertyType.Chain, GetComponent<AppBoardController>());
						}
					}

					// Remove the lock from the regionToChainMap
					regionToChainMap.Remove(region);
				}

				// Play SFX (Only if chain gets removed)
				AudioController.Instance.PlaySFXNoOverlap("sfx_chain_break.wav");
			}

			if (didRemoveChain) {
				// One or more chains were removed, so we need to update chain directions.
				UpdateDirections();
			}
		}
		
		public void RemoveLock(ChainLock lockToRemove, bool removeEmptyColorDictionary) {
			Dictionary<int, ChainLock> lockDictForColor = this.colorToChainLocksMap[lockToRemove.message.GetColor()];
			lockDictForColor.Remove(lockToRemove.message.region);
			_locksPendingRemoval.Remove(lockToRemove);

			if (removeEmptyColorDictionary && lockDictForColor.Count == 0) {
				// Remove color from dictionary since it has no more locks.
				this.colorToChainLocksMap.Remove(lockToRemove.message.GetColor());
			}

			TileSlot lockSlot = SlotAtPosition<TileSlot>(lockToRemove.message.x, lockToRemove.message.y);
			string lockBreakResourceName = AssetRegistry.Instance.GetAssetName("CHAIN_BREAK_LOCK");

			PrefabLoader.InstantiateOnObject(lockSlot.gameObject, lockBreakResourceName);
			GameObject.Destroy(lockToRemove.gameObject);
			
			AudioController.Instance.PlaySFXNoOverlap("sfx_lock_break.wav");
		}

		public void AddAdjacentTilesToMatch(MatchedTiles match) {
			if (match.activatingSpecial != null) {
				if (match.isSpecialSwap && match.slot1ToSwap != null && match.slot2ToSwap != null) {
					// For the specials which swap directly (e.g. BeeHive, HorizontalLine) we also need to handle tiles adjacent to them.
					var fromNeighbors = match.slot1ToSwap.Neighbors;
					for (int i = 0; i < fromNeighbors.Count; ++i) {
						TileSlot neighbor = fromNeighbors[i] as TileSlot;
						if (neighbor.AffectedByAdjacentMatch()) {
							match.adjacentMatchSlots.Add(neighbor);
						}
					}
					
					var toNeighbors = match.slot2ToSwap.Neighbors;
					for (int i = 0; i < toNeighbors.Count; ++i) {
						TileSlot neighbor = toNeighbors[i] as TileSlot;
						if (neighbor.AffectedByAdjacentMatch()) {
							match.adjacentMatchSlots.Add(neighbor);
						}
					}
				}
				
				return;
			}

			// For each tile being matched, store its neighbors that weren't matched separately
			// so that they can be popped after the match animation is complete.
			foreach (TileSlot slot in match.TileSlots) {
				TileSlot matchedSlot = slot;
				for (int i = 0; i < matchedSlot.Neighbors.Count; i++) {
					TileSlot neighbor = (TileSlot)matchedSlot.Neighbors[i];

					if (match.TileSlots.Contains(neighbor) && !match.isSpecialSwap && neighbor.TileObject.PrimaryProperty.PropertyType() != TilePrimaryPropertyType.Morph) {
						// Don't add tiles already slated to be removed even if they can be.
						continue;
					}
					
					// If the other tile is not matched, then it could have been, so we need to check if the
					// current tile's ability is adjacent.
					if (!matchedSlot.AffectsAdjacentMatch(neighbor)) {
						continue;
					}
					
					// If the neighbor should be popped and hasn't already been matched, then add it.
					if (neighbor.AffectedByAdjacentMatch()) {
						// We can arrive at this adjacent tile slot from multiple sources, so we can't rely on the delegates
						// as they'll be different each time. Therefor we set the tile's adjacent match color and check for
						// that instead.
						neighbor.TileObject.AdjacentMatchColor = matchedSlot.TileObject.TileColor;
						match.adjacentMatchSlots.Add(neighbor);
					}
				}
			}
		}

		public int RemainingFiniteResourceForRecipeType(Recipe.RecipeType recipeType) {
			int fulfilled = 0;

			for (int y = topVisibleRow; y < this.Height; y++) {
				for (int x = 0; x < this.Width; x++) {
					TileSlot s = SlotAtPosition<TileSlot>(x, y);
					Tile t = s.TileObject;

					if (t == null)
						continue;

					switch (recipeType) {
					case Recipe.RecipeType.RecipeTypeMiningRecipe:
						if (t.PrimaryProperty.PropertyType() == TilePrimaryPropertyType.BreakableMiningRecipe ||
						    t.PrimaryProperty.PropertyType() == TilePrimaryPropertyType.SuperBreakableMiningRecipe)
							fulfilled++;
						break;
						
					case Recipe.RecipeType.RecipeTypeTileObstacleBreakable: // Since there are other finite recipe types,
					case Recipe.RecipeType.RecipeTypeTileObstacleSuperLayeredBreakable: // it's not enough to assume that anything other than Mining recipe is TileObstacle recipe.
						if (t.PrimaryProperty.RecipeIngredient.FulfillsRecipe(recipeType)) {
							TilePrimaryPropertyBreakable tPB = t.PrimaryPropertyForType<TilePrimaryPropertyBreakable>();
							fulfilled += tPB.message.count;
						}
						break;

					case Recipe.RecipeType.RecipeTypeOrangutanBreakable:
						if (t.PrimaryProperty.PropertyType() == TilePrimaryPropertyType.BreakableOrangutan)
							fulfilled++;
						break;
					}
				}
			}

			return fulfilled;
		}

		public bool ResetObstacleStates(AppBoardController boardController) {
			_allAlarms.Clear();
			_allIncompleteAlarms.Clear();

			SlotWithTileEnumerator<TileSlot> ir = SlotWithTileEnumerator <TileSlot>();
			while (ir.MoveNext()) {
				ITilePrimaryProperty pp = ir.Current.TileObject.PrimaryProperty;
				var tpt = pp.PropertyType();
				switch (tpt) {
				case TilePrimaryPropertyType.Alarm:
					var a = (TilePrimaryPropertyAlarm)pp;
					_allAlarms.Add(a);
					// An alarm might not be complete becasue it was woken up prematurely. I.e. it becomes complete without having tapped 3 times.
					if (!a.IsComplete())
						_allIncompleteAlarms.Add(a);
					break;
				}
			}

			if (_allAlarms.Count > 0 && _allIncompleteAlarms.Count == 0) {
				boardController.ClearRecipeStateForAllVisibleRecipes(Recipe.RecipeState.RecipeStateSleepy);

				for (int i = 0; i < _allAlarms.Count; i++) {
					_allAlarms[i].Reset();
				}
			}

			return false;
		}

		//
		// Returns count of incomplete alarm clocks.
		//
		// @return Count of incomplete alarm clocks
		//
		public int IncompleteAlarmClockCount() {
			var count = 0;

			SlotWithTileEnumerator<TileSlot> ir = SlotWithTileEnumerator <TileSlot>();
			while (ir.MoveNext()) {
				ITilePrimaryProperty pp = ir.Current.TileObject.PrimaryProperty;
				var type = pp.PropertyType();
				switch (type) {
				case TilePrimaryPropertyType.Alarm:
					var alarm = (TilePrimaryPropertyAlarm)pp;
					if (!alarm.IsComplete())
						count++;
					break;
				}
			}

			return count;
		}

		//
		// Sets/Updates the board highlight for mining. This adjusts the slot 
		// highlight in order to enable/disable highlight visibility.
		//
		// @return void
		//
		public void AdjustMiningHighlight() {
			for (int i = 0; i < Width; i++) {
				for (int j = 0; j < Height; j++) {
					TileSlot slot = SlotAtPosition<TileSlot>(i, j);

					slot.SetTutorialOverlayEnabled(j >= topVisibleRow + MaxBoardHeight);
				}
			}
		}

		/** 
		 * Add all silly little tile slots to object pool, this happens we destory or deactivate <code>AppPuzzleBoard</code>.
		 * This is primarily done for performance reasons.
		 * @see AddObject(gameObject, prefabname)
		 * @note SlotsInitialized <type>bool</type> checks whether or not <code>Slots</code> has been accessed/initialized yet or not?
		 * @return <type>void</type>
		 */
		public void AddSlotsToObjectPool() {
			// Check whether or not the slots have been initialized - possible that we don't really need to 'destroy' them yet
			if (!SlotsInitialized)
				return;

			// Get all slots available
			for (int row = 0; row < Width; row++) {
				for (int column = 0; column < Height; column++) {
					// Get the slot
					TileSlot slot = SlotAtPosition<TileSlot>(row, column);
					if (slot == null)
						continue;

					if (ObjectPool.Instance == null)
						continue;

					// Destroy all properties first, otherwise things go haywire
					// Need to be careful as currently PropertyOnTouch call associated props DestroyOnAllParent
					// and unavailable for pooling. It'll be hard if not impossible to recover GameObject from the pool.
					slot.DestroyProperties();

					// Reset it before pooling
					slot.Reset();

					// Add to the pool
					if (!ObjectPool.Instance.AddObject(slot.gameObject, AppTileSlotFactory.PREFAB_NAME, 81)) {
						// Destroy the object
						GameObject.Destroy(slot.gameObject);
					}
				}
			}
		}

		//
		// Helper method to spawn a gopher on the board. The method checks if a gopher can be spawned or not.
		//
		// @return void
		//
		public void SpawnGopher() {
			if (hasActiveGopher)
				return;

			List<TileSlot> gopherSlots = new List<TileSlot>();

			SlotWithTileEnumerator<TileSlot> iter = SlotWithTileEnumerator<TileSlot>();

			while (iter.MoveNext()) {
				TileSlot slot = iter.Current;

				if (slot.SlotType != TileSlot.Type.Gopher)
					continue;

				gopherSlots.Add(slot);
			}


			List<TileSlot> orderedGopherSlots = new List<TileSlot>();
			for (int i = Height - topVisibleRow - 1; i >= topVisibleRow; i--) { // Bottom to Top
				List<TileSlot> slotsExceptChains = new List<TileSlot>();
				List<TileSlot> slotsForChains = new List<TileSlot>();
				for (int j = 0; j < gopherSlots.Count; j++) {
					TileSlot thisSlot = gopherSlots[j];
					if (thisSlot.Y == i) {
						if (thisSlot.TileObject.PrimaryProperty.PropertyType() != TilePrimaryPropertyType.Special) {
							slotsExceptChains.Add(thisSlot);
						} else {
							slotsForChains.Add(thisSlot);
						}
					}	
				}
				if (slotsExceptChains.Count > 0 || slotsForChains.Count > 0) {
					slotsExceptChains.Shuffle(); // random ordering on Fisher-Yates algo
					slotsForChains.Shuffle(); // random ordering on Fisher-Yates algo
					// We don't want to sort slotsForChains because it'll cause the warCry bug.
					// We may want to sort slotsExceptChains but this might change existing behavior.
					orderedGopherSlots.AddRange(slotsExceptChains);
					orderedGopherSlots.AddRange(slotsForChains);
				}
			}
			for (int i=0; i<orderedGopherSlots.Count; i++) {
				TileSlot gopherSlot = orderedGopherSlots[i];

				if (!gopherSlot.CanSpawnGopher())
					continue;

				TilePrimaryPropertyGopher propertyGopher = new TilePrimaryPropertyGopher();
				propertyGopher.SetupWithMessage(new TilePrimaryPropertyBreakableMessage());

				// Replace the tile on the slot with a tile with the gopher property
				gopherSlot.TileObject.PrimaryProperty = propertyGopher;

				hasActiveGopher = true;
				gopherTile = gopherSlot.TileObject;

				AudioController.Instance.PlaySFXNoOverlap("sfx_gopher_move.wav");
				break;
			}
		}

		/** 
		 * Checks if the <code>Tile</code> object has any delayed orang utan exiting within its tile. 
		 * For some weird reason this is the only exit that works retroactively.
		 * @note If DelayedOrangutanExit property doesn't exist.. set <code>state</code> to be <type>null</type>
		 * @note once we are in this function call.. its certain that <code>state.delayedOrangutanExitTileSlot</code> is not <type>null</type>
		 * @return <type>void</type>
		 */
		public void HandleDelayedOrangutanExit() {
			// Create a matched tiles instance from the pool
			// Pay close attention when setting it to the collected tiles, we'll need to defeat the 
			// foreach to non alloc rules, otherwise it'll causes memory leak
			// For this context, we'll need to call MatchedTiles.Registry.Fetch()
			MatchedTiles matchedTiles = MatchedTiles.Registry.Fetch();

			// Clear out all delayed orang utan
			SlotWithTileEnumerator<TileSlot> iter = SlotWithTileEnumerator<TileSlot>();

			while (iter.MoveNext()) {
				// Store the tile slot
				TileSlot slot = iter.Current;

				// Look for delayed orangutan exit
				if (slot.TileObject.PrimaryProperty.PropertyType() == TilePrimaryPropertyType.BreakableOrangutan) {
					matchedTiles.TileSlots.Add(slot);
				}
			}

			if (matchedTiles.TileSlots.Count > 0) {
				matchedTiles.activatingSpecial = new SpecialTileActivation() { removedByOrangutan = true };

				// these get popped automatically, but we need them to count towards the slot groups.
				// This method does so.
				AppGameController.Instance.AddMatchedTilesToBoardLevelState(matchedTiles);
				
				RecipeManager.TriggerOnOrangutanDelayedExitReady();
			}

			AppGameController.Instance.hasDelayedOrangutanExit = false;
		}

		//
		// Returns the slot to use for the given pregame boost item ID.
		//
		// @param <type>int</type> itemId
		// @param <type>List<TileSlot></type> existingPreGameBoostSlots
		// @return <type>TileSlot</type>
		//
		public TileSlot SlotForPreGameBoost(BonusType bonusType, int itemId, List<TileSlot> existingPreGameBoostSlots) {
			TileSlotMessage specifiedSlot = Tutorial.Instance.PreGamePowerUpSlot(itemId);
			if (specifiedSlot == null) {
				// Make list of valid candidate tiles & chose one at random, ensuring that they don't interfere with future ooze spawn, swap suggestion, or portal pairs.
				SlotWithTileEnumerator<TileSlot> iter = SlotWithTileEnumerator<TileSlot>();
				List<TileSlot> candidateSlots = new List<TileSlot>();
				HashSet<TileSlot> highlightedSlots = new HashSet<TileSlot>();

				List<TileSlotMessage> highlightSlotMessageList = Tutorial.Instance.HighlightSlots();
				if (highlightSlotMessageList != null) {
					for (int i = 0; i < highlightSlotMessageList.Count; i++) {
						highlightedSlots.Add(SlotAtPosition<TileSlot>(highlightSlotMessageList[i].x, highlightSlotMessageList[i].y));
					}
				}

				while (iter.MoveNext()) {
					if (existingPreGameBoostSlots.Contains(iter.Current)) continue;
					if (highlightedSlots.Contains(iter.Current)) continue;
					if (iter.Current.properties.ContainsKey(TileSlotPropertyType.Chain)) continue;
					if (iter.Current.TileObject.PrimaryProperty.PropertyType() != TilePrimaryPropertyType.Colored) continue;
					candidateSlots.Add(iter.Current);
				}

				candidateSlots.Shuffle();
				if (candidateSlots.Count > 0) {
					return candidateSlots[0];
				}
			} else {
				return SlotAtPosition<TileSlot>(specifiedSlot.x, specifiedSlot.y);	
			}
			return null;
		}
		
		// Create a drop target for every column in row first non interactable row - 1.
		public void SetupDropTargets() {
			int dropTargetRow = FirstNonInteractableRow - 1;
			for (int i = 0; i < Width; i++) {
				TileSlot s = SlotAtPosition<TileSlot>(i, dropTargetRow);
				if (s == null || !s.IsNormalType())
					continue;
				
				TileSlotProperty tsp = TileSlotPropertyFactory.TileSlotPropertyForProtobufMessage(TileSlotPropertyType.DropTarget, null);
				tsp.gameObject.transform.localPosition = new Vector3(0, -1);
				s.AddProperty(TileSlotPropertyType.DropTarget, tsp);
			}
		}

		/**
		 * Iterate through all vortices to see if any matches the recipe type.
		 * 
		 * @param Recipe.RecipeType recipeType The type of recipe, for which we want to know if vortices are blocking.
		 * @return bool
		 */
		public bool VorticesBlockRecipeType(Recipe.RecipeType recipeType) {
			List<TilePrimaryPropertyVortex> vortices = VisibleVortices;
			for(int i = 0; i< vortices.Count; i++) {
				if (vortices[i].ShouldConsumeRecipeType(recipeType)) {
					return true;
				}
			}
			return false;
		}
		/**
		 * Iterate through visible vortices to find one with a recipe type that matches the recipe ingredient
		 * and also has the smallest distance to the gameobject view for the recipe ingredient.
		 * 
		 * @param GameObject startingGameObject The starting game object we want to know the distance relative to the the vortices.
		 * @param IRecipeIngredient recipeIngredient The recipe ingredient we are trying to match.
		 * @return TilePrimaryPropertyVortex recipeIngredient the vortex with a matching recipe ingredient type that is the closest to the recipe ingredient view.
		 */
		public TilePrimaryPropertyVortex NearestVortexForRecipeIngredient(GameObject startingGameObject, IRecipeIngredient recipeIngredient) {
			List<TilePrimaryPropertyVortex> vortices = VisibleVortices;
			TilePrimaryPropertyVortex nearestVortex = null;
			float nearestDistance = 0f;

			for(int i = 0; i< vortices.Count; i++) {
				if (vortices[i].message.MatchesRecipe(recipeIngredient.VortexRecipeType)) {
					// Match found; Use distance to decide which one to return.
					float distanceFromVortex = Vector3.Distance(vortices[i].gameObject.transform.position, startingGameObject.transform.position);
					if (nearestVortex == null || distanceFromVortex < nearestDistance) {
						nearestDistance = distanceFromVortex;
						nearestVortex = vortices[i];
					}
				}
			}
			return nearestVortex;
		}

		private List<Recipe.RecipeType> _vortexRecipeTypesToMatch = new List<Recipe.RecipeType>();
		private List<TilePrimaryPropertyVortex> _vorticesThatMatch = new List<TilePrimaryPropertyVortex>();

		public List<TilePrimaryPropertyVortex> VorticesForRecipeType(Recipe.RecipeType recipeType) {
			_vortexRecipeTypesToMatch.Clear();
			_vortexRecipeTypesToMatch.Add(recipeType);

			return VorticesForRecipeTypes(_vortexRecipeTypesToMatch);
		}

		public List<TilePrimaryPropertyVortex> VorticesForRecipeTypes(List<Recipe.RecipeType> recipeTypes) {
			_vorticesThatMatch.Clear();

			List<TilePrimaryPropertyVortex> vortices = VisibleVortices;

			for(int i = 0; i< vortices.Count; i++) {
				for (int j = 0; j < recipeTypes.Count; j++) {
					if (vortices[i].message.MatchesRecipe(recipeTypes[j])) {
						_vorticesThatMatch.Add(vortices[i]);
						break;
					}
				}
			}

			return _vorticesThatMatch;
		}

		public bool IsVortexLastofItsRecipeType(TilePrimaryPropertyVortex vortex) {
			var vortices = VorticesForRecipeTypes(vortex.ConsumableRecipeTypes);
			if (vortices.Count == 1 && vortices[0] == vortex) {
				return true;
			}
			return false;
		}
		
		/**
		 * Iterate through all TileSlots.
		 * For each TileSlot find the TileSlots with Butterfly property
		 * Generate Butterfly with it.
		 * @return none.
		 */
		public void SetupBoardButterflies() {
			for (int i = 0; i < Width; i++) {
				for (int j = 0; j < Height; j++) {
					TileSlot s = SlotAtPosition<TileSlot>(i, j);		
					if (s.TileObject != null && s.properties.ContainsKey(TileSlotPropertyType.Butterfly)) {
						// Generate Butterfly
						var butterfly = new Butterfly(s);
						AddButterfly(butterfly);
					}
				}
			}
		}
		public void AddButterfly(Butterfly butterfly) {
			if (butterfly != null) {
				Butterflies.Add(butterfly);
			}
		}
		public void RemoveButterfly(Butterfly butterfly) {
			if (butterfly != null) {
				Butterflies.Remove(butterfly);
			}
		}
	}
}
