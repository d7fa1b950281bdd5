/*
 * Runs the board's falling phase as a fixed-step simulation. On entry it resets obstacle states,
 * tile speeds and refill numbers. It also rebuilds the entrance list and the post-blocked hole
 * list that the fall rules read. Each frame is split into 1/60 s steps, capped at 0.1 s in total.
 * Each step moves tiles straight down, spawns tiles at empty entrances, moves tiles diagonally,
 * then advances positions under gravity. CanFallFromSlotToSlot and WallExistsBetweenSlots are the
 * shared rules behind every move and spawn decision. When a step finds nothing falling or waiting,
 * it leaves for the end-game bonus or the matching state.
 */
using System;
using System.Collections.Generic;
using Belsavel.Puzzle;
using Belsavel.Core;
using Belsavel.Audio;

namespace Belsavel.Game
{
    using UnityEngine;

    public class AppBoardStateFalling : AppBoardStateBehaviour
    {
        public static readonly string stateName = "Falling";

        /// <summary>
        /// Cap on the time simulated per frame, so a long frame does not push tiles through many
        /// slots at once.
        /// </summary>
        private static float MAX_SIMULATION_TIME_STEP = 0.1f;

        /// <summary>
        /// Time.time at the last simulated frame; OnStateEnter resets it so the first update does
        /// not simulate time spent in earlier states.
        /// </summary>
        private float _lastSimulatedTime = 0f;

        /// <summary>
        /// Builds the entrance lists before any update, so FallTilesToEmptyEntrances and the
        /// diagonal checks see this board's current layout.
        /// </summary>
        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            AppBoardControllerObject.ResetObstacleStates();

            FindEntrances();

            // reset tile speeds
            var slotsWithTile = Board.SlotWithTileEnumerator<TileSlot>();
            while (slotsWithTile.MoveNext()) {
                var tile = slotsWithTile.Current.TileObject;
                tile.ResetSpeed();
            }
            AppBoardControllerObject.ResetRefillNumbersForSpecialTiles(false);
            this._lastSimulatedTime = Time.time;
        }

        /// <summary>
        /// For each column, scans downward from topVisibleRow to find runs of holes. It records the
        /// first non-hole slot below a run when the slot above the run has a tile that can't fall,
        /// or when the first hole has a top wall. CanFallFromSlotToSlot then refuses straight-down
        /// falls into those slots, so they can only be filled diagonally.
        /// </summary>
        private void UpdatePostBlockedHoleSlots() {
            AppBoardControllerObject.levelState.postBlockedHoleSlots.Clear();
            var boardLogic = boardController.BoardAsType<PuzzleBoard>();

            for (int x = 0; x < Board.Width; x++) {
                int row = boardLogic.topVisibleRow;
                while (row < boardLogic.FirstNonInteractableRow) {
                    TileSlot slot = boardController.Board.SlotAtPosition<TileSlot>(x, row);
                    if (slot != null && slot.SlotType == TileSlot.Type.Hole) {
                        TileSlot bottomOutSlot = boardController.Board.SlotAtPosition<TileSlot>(slot.X, slot.Y + 1);
                        // Follows consecutive holes down to the first slot that is not a hole;
                        // this becomes null if the holes run off the board.
                        while (bottomOutSlot != null && bottomOutSlot.SlotType == TileSlot.Type.Hole) {
                            bottomOutSlot = boardController.Board.SlotAtPosition<TileSlot>(bottomOutSlot.X, bottomOutSlot.Y + 1);
                        }

                        if (bottomOutSlot) {
                            TileSlot topInSlot = boardController.Board.SlotAtPosition<TileSlot>(slot.X, slot.Y - 1);
                            if (topInSlot != null && topInSlot.TileObject != null && !topInSlot.TileObject.CanFall()) {
                                AppBoardControllerObject.levelState.postBlockedHoleSlots.Add(bottomOutSlot);
                            } else if (slot.properties.ContainsKey(TileSlotPropertyType.WallTop)) {
                                AppBoardControllerObject.levelState.postBlockedHoleSlots.Add(bottomOutSlot);
                            }

                            // Resumes the scan below the run's landing slot, so the holes in the
                            // run are not visited again.
                            row = bottomOutSlot.Y + 1;
                        } else {
                            // The holes reach the board edge, so nothing below them can be
                            // recorded and the column is abandoned.
                            break;
                        }
                    } else {
                        row++;
                    }
                }
            }
        }

        /// <summary>
        /// Entrances are the slots where new tiles are spawned each step.
        /// </summary>
        private void FindEntrances()
		{
            AppBoardControllerObject.levelState.entrances.Clear();

            var boardLogic = BoardAsType<AppPuzzleBoard>();
			// In each column, walks down from the top visible row. It stops at the first slot a
			// tile can't enter from above and adds the first normal slot it reaches. For the top
			// row, fromSlot is usually null, which CanFallFromSlotToSlot accepts only at
			// topVisibleRow without a top wall.
			for (int x = 0; x < Board.Width; x++)
			{
                for (int y = boardLogic.topVisibleRow; y < boardLogic.FirstNonInteractableRow; y++)
				{
					TileSlot slot = Board.SlotAtPosition<TileSlot>(x, y);
					if (slot == null) {
						continue;
					}
					TileSlot fromSlot = Board.SlotAtPosition<TileSlot>(x, y - 1);
					if (!CanFallFromSlotToSlot(fromSlot, slot)) {
						break;
					}
					if (slot.IsNormalType()) {
						AppBoardControllerObject.levelState.entrances.Add(slot);
						break;
					}
				}
			}

			// Every slot directly below a Spawn slot is also an entrance, anywhere on the board. A
			// slot found by both loops is added twice.
			for (int x = 0; x < Board.Width; x++)
			{
                for (int y = boardLogic.topVisibleRow; y < boardLogic.FirstNonInteractableRow; y++)
				{
					TileSlot slot = Board.SlotAtPosition<TileSlot>(x, y);
					if (slot == null) {
						continue;
					}
					TileSlot spawnSlot = Board.SlotAtPosition<TileSlot>(x, y - 1);
					if (spawnSlot != null && spawnSlot.SlotType == TileSlot.Type.Spawn) {
						AppBoardControllerObject.levelState.entrances.Add(slot);
					}
				}
			}

            // Runs after the entrance list is built; it rewrites postBlockedHoleSlots, which
            // CanFallFromSlotToSlot reads.
            UpdatePostBlockedHoleSlots();
		}

        public override void OnStateUpdate(Animator animator, AnimatorStateInfo animatorStateInfo, int layerIndex)
        {
            float timeElapsed = Time.time - this._lastSimulatedTime;
            this._lastSimulatedTime = Time.time;
            // Example: a 0.04 s frame gives floor(0.04 / 0.01667) = 2 full steps, then one extra
            // step of about 0.0067 s for the remainder. The 0.1 s cap allows about six full steps.
            timeElapsed = Math.Min(timeElapsed, AppBoardStateFalling.MAX_SIMULATION_TIME_STEP);

            float simulatedTimeStep = 1.0f / 60.0f;
            int numberOfSimulationTimeSteps = (int)Math.Floor(timeElapsed / simulatedTimeStep);

            string transitionToState = null;
            // transitionToState is overwritten by each step, so only the result of the last step
            // decides the transition.
            for (int i = 0; i < numberOfSimulationTimeSteps; i++) {
                transitionToState = this.Simulate(simulatedTimeStep, animator);
                timeElapsed -= simulatedTimeStep;
            }

            if (timeElapsed > 0.0f) {
                transitionToState = this.Simulate(timeElapsed, animator);
            }

            if (transitionToState != null) {
                StateMachineUtils.TransitionToState(animator, transitionToState);
            }
        }

        /// <summary>
        /// Order matters. Straight drops are claimed before entrance spawns and before diagonal
        /// moves, so a slot reachable from directly above is not taken diagonally. Returns the next
        /// state's name once nothing is falling or waiting out a fall-out delay; otherwise returns
        /// null.
        /// </summary>
        public string Simulate(float timeElapsed, Animator animator)
        {
            this.UpdateBoard(this.NextSlotForTileInSlotWithoutDiagonal, timeElapsed);

			bool isFalling = this.FallTilesToEmptyEntrances();

            this.UpdateBoard(this.NextSlotForTileInSlotWithDiagonal, timeElapsed);

            isFalling |= this.UpdateFalling(timeElapsed);
			if (!isFalling)
			{
                if (AppGameController.Instance.endGameBonusStarted) {
                    return AppBoardStateEndGameBonus.stateName;
                } else {
				    return AppBoardStateMatching.stateName;
                }
			}

            return null;
        }
		
		public override void OnStateExit(Animator animator, AnimatorStateInfo animatorStateInfo, int layerIndex)
        {
            // Calls the object pool's Trim with a count of 5 for each normal tile prefab when the
            // falling phase ends.
            var constants = GameContextModel<AppConstantsMessage, AppConstants>.Instance.TilePrefabs;
            foreach (var tilePair in constants.normalTiles.data) {
                ObjectPool.Instance.Trim(tilePair.Value, 5);
            }
        }

        /// <summary>
        /// Moves every falling tile by one step under gravity and lands those that reach their
        /// destination row. Returns true while any tile is falling or any empty slot still has a
        /// fall-out delay running. Those delays keep the state alive even with no tile moving.
        /// </summary>
        private bool UpdateFalling(float timeElapsed)
		{
			bool isFalling = false;
			float gravity = Tile.GRAVITY;
			var slots = Board.SlotEnumerator<TileSlot>();
			while (slots.MoveNext())
			{
				TileSlot tileSlot = slots.Current;
				Tile tile = tileSlot.TileObject;
				if (tile == null) {
					// The delay counts down to zero, never below, while the slot stays empty.
					if (tileSlot.postTileFallOutDelay > 0f) {
						tileSlot.postTileFallOutDelay = Math.Max(0f, tileSlot.postTileFallOutDelay - timeElapsed);
						isFalling = true;
					}
					continue;
				}
				if (tile.IsFalling())
				{
					isFalling = true;
					float tileSpeed = tile.speed + gravity * timeElapsed;
					float posX = tile.tileBehaviour.Position.x;
					float posY = tile.tileBehaviour.Position.y;
					// Horizontal travel uses the same speed as vertical travel, so diagonal falls
					// move along a 45 degree line. The min/max clamp stops X at destination.x, and
					// the tile then continues straight down.
					if (tile.destination.x == tile.tileBehaviour.Position.x)
					{
						posY += tileSpeed * timeElapsed;
					}
					else if (tile.destination.x > tile.tileBehaviour.Position.x)
					{
						posY += tileSpeed * timeElapsed;
						posX -= tileSpeed * timeElapsed;
						posX = Math.Min(posX, tile.destination.x);
					}
					else if (tile.destination.x < tile.tileBehaviour.Position.x)
					{
						posY += tileSpeed * timeElapsed;
						posX += tileSpeed * timeElapsed;
						posX = Math.Max(posX, tile.destination.x);
					}
					tile.tileBehaviour.Position = new Vector3(posX, posY);
					tile.speed = tileSpeed;
				}
				if (tile.IsFalling()) {
					// A tile lands once its y reaches or passes destination.y. It is snapped
					// exactly onto the destination so overshoot from the step does not remain.
					if (tile.tileBehaviour.Position.y <= tile.destination.y) {
						tile.TileState = Tile.State.Idle;
						tile.speed = 0f;
						tile.tileBehaviour.Position = new Vector3(tile.destination.x, tile.destination.y);
                        AudioController.Instance.PlaySFXNoOverlap(tile.LandingSound, 2, 1.0f);
					}
				}
			}

            return isFalling;
		}

        private delegate TileSlot NextSlotForTileInSlot(TileSlot slot);
        
        /// <summary>
        /// Reassigns tiles to the next slot chosen by nextSlotDel, without moving them. A tile is
        /// handed on only when this step's predicted y would reach its current destination. Moving
        /// tiles therefore chain from slot to slot without stopping. Tiles in other states, or
        /// tiles that can't fall, are left alone.
        /// </summary>
        private void UpdateBoard(NextSlotForTileInSlot nextSlotDel, float timeElapsed)
		{
            var slots = Board.SlotWithTileEnumerator<TileSlot>();
            while (slots.MoveNext())
			{
				TileSlot tileSlot = slots.Current;
				if (tileSlot == null) {
					continue;
				}
				Tile tile = tileSlot.TileObject;
				if (tile == null) {
					continue;
				}
				if (!tile.CanFall()) {
					continue;
				}
				if (!tile.IsIdle() && !tile.IsFalling()) {
					continue;
				}
				// Same speed and position formula as UpdateFalling, computed ahead of time and not
				// stored.
				float tileSpeed = tile.speed + Tile.GRAVITY * timeElapsed;
				float tilePosY = tile.tileBehaviour.Position.y + tileSpeed * timeElapsed;
				bool tileNearBottom = tilePosY <= tile.destination.y;
				if (!tileNearBottom) {
					continue;
				}
				TileSlot fallToSlot = nextSlotDel(tileSlot);
				if (fallToSlot == null) {
					continue;
				}
                // A tile leaving from rest puts a 0.1 s delay on the slot it vacates. Until that
                // runs out, the entrance and next-slot checks treat the slot as closed.
                if (tile.TileState == Tile.State.Idle) {
                    tileSlot.postTileFallOutDelay = 0.1f;
                }
				tileSlot.FallTileToSlot(fallToSlot);
			}
		}

        /// <summary>
        /// Returns true if there is a block wall between the two slots (walls can't be diagonal)
        /// </summary>
        private bool WallExistsBetweenSlots(TileSlot slotA, TileSlot slotB) {

            // Treating a missing slot as wall-free lets callers pass a null fromSlot for tiles
            // entering from above the board.
            if (slotA == null || slotB == null) {
                return false;
            }

            // Check simple top and bottom walls
            if (slotA.Y < slotB.Y) {   
                // For vertically adjacent slots, e.g. A at (3,4) and B at (3,5), topGapSlot is B
                // itself. The test therefore reduces to B having WallTop, a wall on its top edge.
                TileSlot topGapSlot = Board.SlotAtPosition<TileSlot>(slotA.X, slotA.Y + 1);
                if (topGapSlot != null && topGapSlot.properties.ContainsKey(TileSlotPropertyType.WallTop) && slotB.properties.ContainsKey(TileSlotPropertyType.WallTop)) {
                    return true;
                }
            }

            if (slotA.Y > slotB.Y) {   
                TileSlot topGapSlot = Board.SlotAtPosition<TileSlot>(slotB.X, slotB.Y + 1);
                if (topGapSlot != null && topGapSlot.properties.ContainsKey(TileSlotPropertyType.WallTop) && slotA.properties.ContainsKey(TileSlotPropertyType.WallTop)) {
                    return true;
                }
            }

            // Check simple left and right walls
            if (slotA.X < slotB.X) {
                // For horizontal neighbours, e.g. A at (2,4) and B at (3,4), leftGapSlot is A. The
                // test then reduces to A having WallRight, a wall on its right edge.
                TileSlot leftGapSlot = Board.SlotAtPosition<TileSlot>(slotB.X - 1, slotB.Y);
                if (leftGapSlot != null && leftGapSlot.properties.ContainsKey(TileSlotPropertyType.WallRight) && slotA.properties.ContainsKey(TileSlotPropertyType.WallRight)) {
                    return true;
                }
            }

            if (slotA.X > slotB.X) {
                TileSlot rightGapSlot = Board.SlotAtPosition<TileSlot>(slotA.X - 1, slotA.Y);
                if (rightGapSlot != null && rightGapSlot.properties.ContainsKey(TileSlotPropertyType.WallRight) && slotB.properties.ContainsKey(TileSlotPropertyType.WallRight)) {
                    return true;
                }
            }

            // Diagonal checks
            if (slotA.X < slotB.X && slotA.Y < slotB.Y) {
                TileSlot normalGapSlot = Board.SlotAtPosition<TileSlot>(slotA.X, slotA.Y + 1);
                if (normalGapSlot != null && slotA.properties.ContainsKey(TileSlotPropertyType.WallRight) && normalGapSlot.properties.ContainsKey(TileSlotPropertyType.WallTop)) {
                    return true;
                }

                TileSlot flippedGapSlot = Board.SlotAtPosition<TileSlot>(slotB.X - 1, slotB.Y);
                if (flippedGapSlot != null && flippedGapSlot.properties.ContainsKey(TileSlotPropertyType.WallRight) && slotB.properties.ContainsKey(TileSlotPropertyType.WallTop)) {
                    return true;
                }
            }

            // Down-left move: blocked by both walls on B, or by a right wall on the slot left of A
            // together with a top wall on the slot below A.
            if (slotA.X > slotB.X && slotA.Y < slotB.Y) {
                if (slotB.properties.ContainsKey(TileSlotPropertyType.WallRight) && slotB.properties.ContainsKey(TileSlotPropertyType.WallTop)) {
                    return true;
                }

                TileSlot upGapSlot = Board.SlotAtPosition<TileSlot>(slotA.X, slotA.Y + 1);
                TileSlot norightGapSlot = Board.SlotAtPosition<TileSlot>(slotA.X - 1, slotA.Y);
                if (norightGapSlot != null && upGapSlot != null && norightGapSlot.properties.ContainsKey(TileSlotPropertyType.WallRight) && upGapSlot.properties.ContainsKey(TileSlotPropertyType.WallTop)) {
                    return true;
                }
            }

            if (slotA.X < slotB.X && slotA.Y > slotB.Y) {
                if (slotA.properties.ContainsKey(TileSlotPropertyType.WallRight) && slotA.properties.ContainsKey(TileSlotPropertyType.WallTop)) {
                    return true;
                }

                TileSlot upGapSlot = Board.SlotAtPosition<TileSlot>(slotB.X, slotB.Y + 1);
                TileSlot norightGapSlot = Board.SlotAtPosition<TileSlot>(slotB.X - 1, slotB.Y);
                if (norightGapSlot != null && upGapSlot != null && norightGapSlot.properties.ContainsKey(TileSlotPropertyType.WallRight) && upGapSlot.properties.ContainsKey(TileSlotPropertyType.WallTop)) {
                    return true;
                }
            }

            if (slotA.X > slotB.X && slotA.Y > slotB.Y) {
                TileSlot normalGapSlot = Board.SlotAtPosition<TileSlot>(slotB.X, slotB.Y + 1);
                if (normalGapSlot != null && slotB.properties.ContainsKey(TileSlotPropertyType.WallRight) && normalGapSlot.properties.ContainsKey(TileSlotPropertyType.WallTop)) {
                    return true;
                }

                TileSlot flippedGapSlot = Board.SlotAtPosition<TileSlot>(slotA.X - 1, slotA.Y);
                if (flippedGapSlot != null && flippedGapSlot.properties.ContainsKey(TileSlotPropertyType.WallRight) && slotA.properties.ContainsKey(TileSlotPropertyType.WallTop)) {
                    return true;
                }
            }

            return false;
        }

		/// <summary>
		/// Central fall rule used by entrance discovery, straight and diagonal moves, and hole
		/// runs. Both rows must be consecutive, but X is not compared, so diagonal moves pass.
		/// Chains, tiles that can't fall, slots that are neither normal nor holes, walls, and rows
		/// at or past FirstNonInteractableRow all block the fall.
		/// </summary>
		private bool CanFallFromSlotToSlot(TileSlot fromSlot, TileSlot toSlot)
		{
			var logic = BoardAsType<PuzzleBoard>();

			if (fromSlot != null && fromSlot.properties.ContainsKey(TileSlotPropertyType.Chain)) {
				return false;
			}

			if (toSlot != null && toSlot.properties.ContainsKey(TileSlotPropertyType.Chain)) {
				return false;
			}

			if (toSlot == null) {
				return false;
			}

            // A null fromSlot stands for entry from above the board, allowed only into the top
            // visible row.
            if (fromSlot == null && toSlot.Y > logic.topVisibleRow) {
                return false;
            }

            if (fromSlot == null && toSlot.Y == logic.topVisibleRow && toSlot.properties.ContainsKey(TileSlotPropertyType.WallTop)) {
                return false;
            }

			if (fromSlot != null && fromSlot.Y + 1 != toSlot.Y) {
				return false;
			}

			// A fixed tile blocks the fall only when it sits in a visible row.
			if (fromSlot != null && fromSlot.TileObject != null && !fromSlot.TileObject.CanFall() && fromSlot.Y >= logic.topVisibleRow) {
				return false;
			}
			
			if (toSlot.TileObject != null && !toSlot.TileObject.CanFall()) {
				return false;
			}
			
			if (!toSlot.IsNormalType() && toSlot.SlotType != TileSlot.Type.Hole) {
				return false;
			}

			if (fromSlot != null && !fromSlot.IsNormalType() && fromSlot.SlotType != TileSlot.Type.Hole) {
				return false;
			}

			if (WallExistsBetweenSlots(fromSlot, toSlot)) {
				return false;
			}

			if (fromSlot != null && fromSlot.Y >= logic.FirstNonInteractableRow || toSlot != null && toSlot.Y >= logic.FirstNonInteractableRow) {
				return false;
			}
            
            // Post-blocked slots accept only diagonal arrivals, never a fall from directly above.
            if (AppBoardControllerObject.levelState.postBlockedHoleSlots.Contains(toSlot) && fromSlot.X == toSlot.X) {
                return false;
            }
            
			return true;
		}

        /// <summary>
        /// Spawns a tile directly into a top-row slot next to an entrance, starting one row above
        /// the entrance column, so it appears to slide in diagonally. Spawning is skipped if the
        /// target is itself an entrance, is not empty, or still has a fall-out delay. This avoids
        /// spawning there twice.
        /// </summary>
        private bool HandleFallToDiagonalEntranceTarget(TileSlot fallTarget, int xOffset) {
            var logic = BoardAsType<PuzzleBoard>();

			bool didFall = fallTarget != null && fallTarget.IsNormalType() && fallTarget.TileObject == null && fallTarget.postTileFallOutDelay <= 0.0f
                            && fallTarget.Y == logic.topVisibleRow && !AppBoardControllerObject.levelState.entrances.Contains(fallTarget);
            if(didFall) {
                ColorPicker pickerSpecific = (ColorPicker)Board.TilePicker;
                var seedTile = logic.AddFallingTile(fallTarget, logic.WorldPositionFromGamePosition(fallTarget.X + xOffset, fallTarget.Y - 1), pickerSpecific.NextFallingAppTileMessage(logic)) as Tile;
                // The slot below the entrance column supplies the moving tile whose speed is
                // partly inherited, so new tiles keep up with the column.
                TileSlot slot = logic.SlotAtPosition<TileSlot>(fallTarget.X + xOffset, fallTarget.Y + 1);
                if(slot != null && slot.TileObject != null) {
                    // apply a fraction of velocity as initial velocity
                    seedTile.speed = slot.TileObject.speed * Tile.TILE_DIAGONAL_ENTRANCE_VELOCITY_SHARE_RATIO;
                }
            }
            return didFall;
        }

        /// <summary>
        /// Entrance queues are keyed by the row-major slot index. For example, with a width of 9,
        /// slot (2,1) uses key 1*9+2 = 11. The first queued descriptor is removed and returned; a
        /// missing or empty queue gives null.
        /// </summary>
        private AppTileMessage nextQueuedTileDescriptor(TileSlot fallTarget, AppPuzzleBoard board) {
            List<AppTileMessage> queue = null;
            board.entranceTileQueues.TryGetValue(fallTarget.Y * board.Width + fallTarget.X, out queue);
            if(queue != null && queue.Count > 0) {
                var nextTile = queue.GetFirst();
                queue.RemoveAt(0);
                return nextTile;
            }
            return null;
        }

        private AppTileMessage nextTileDescriptorForEntrance(TileSlot fallTarget, AppPuzzleBoard board, ColorPicker picker) {
            AppTileMessage nextTileDescriptor = this.nextQueuedTileDescriptor(fallTarget, board);
            // During the end-game bonus the queued descriptor is still dequeued above, but it is
            // dropped here and a random tile is used.
            if (AppGameController.Instance.endGameBonusStarted) {
                nextTileDescriptor = null;
            }
            if(nextTileDescriptor == null) {
                // if no next queued tile exists, generate one at random
                AppTileMessage generatedTile = picker.NextFallingAppTileMessage(board);
                return generatedTile;
            } else if (nextTileDescriptor.primary.type == (int)TilePrimaryPropertyType.Special &&
                       nextTileDescriptor.primary.special.tileColor == (int)Tile.Color.None) {
                // queued tile has no color, generate one at random
                AppTileMessage requestedColor = picker.NextFallingAppTileColoredMessage(board);
                nextTileDescriptor.primary.special.tileColor = requestedColor.primary.colored.color;
            }
            return nextTileDescriptor;
        }

		/// <summary>
		/// Spawns a tile one row above an empty entrance whose fall-out delay has run out. It uses
		/// the queued or generated descriptor, and the new tile takes a share of the speed of the
		/// tile below.
		/// </summary>
		private bool HandleFallToEntranceTarget(TileSlot fallTarget) {
			bool toDidFall = fallTarget != null && fallTarget.TileObject == null && fallTarget.postTileFallOutDelay <= 0.0f;
			if (toDidFall) {
                var boardLogic = BoardAsType<AppPuzzleBoard>();
                ColorPicker picker = (ColorPicker)Board.TilePicker;
				var seedTile = boardLogic.AddFallingTile(fallTarget, boardLogic.WorldPositionFromGamePosition(fallTarget.X, fallTarget.Y - 1), nextTileDescriptorForEntrance(fallTarget, boardLogic, picker)) as Tile;
				TileSlot slot = boardLogic.SlotAtPosition<TileSlot>(fallTarget.X, fallTarget.Y + 1);
				if (slot != null && slot.TileObject != null) {
					// apply a fraction of velocity as initial velocity
					seedTile.speed = slot.TileObject.speed * Tile.TILE_ENTRANCE_VELOCITY_SHARE_RATIO;
				}
			}
			return toDidFall;
		}

        private bool FallTilesToEmptyEntrances()
        {
			var logic = BoardAsType<PuzzleBoard>();
            bool didFall = false;
            // Each entrance also tries its left and right top-row neighbours. One step can
            // therefore spawn up to three tiles per entrance.
            foreach (var fallTarget in AppBoardControllerObject.levelState.entrances) {
                didFall |= this.HandleFallToEntranceTarget(fallTarget);
                
				TileSlot leftSlot = logic.SlotAtPosition<TileSlot>(fallTarget.X - 1, fallTarget.Y);
				TileSlot rightSlot = logic.SlotAtPosition<TileSlot>(fallTarget.X + 1, fallTarget.Y);
                
                if(leftSlot != null) {
					didFall |= HandleFallToDiagonalEntranceTarget(leftSlot, -1);
                }
                
				if(rightSlot != null) {
					didFall |= HandleFallToDiagonalEntranceTarget(rightSlot, 1);
                }
			}
            return didFall;
		} 

		/// <summary>
		/// Finds the slot straight below for a tile, skipping through any run of holes. A tile
		/// passes all holes in one move and lands in the first non-hole slot. Every link of that
		/// path must satisfy CanFallFromSlotToSlot.
		/// </summary>
		private TileSlot NextSlotForTileInSlotWithoutDiagonal(TileSlot slot)
		{
            TileSlot downSlot = Board.SlotAtPosition<TileSlot>(slot.X, slot.Y + 1);
			if (downSlot == null) {
				return null;
			}
			// A slot whose tile has only just left is not yet available.
			if (downSlot.postTileFallOutDelay > 0f) {
				return null;
			}
			switch (downSlot.SlotType)
			{
                case TileSlot.Type.Normal:
                case TileSlot.Type.Gopher:
					if (downSlot.TileObject != null) {
						return null;
					}
					if (!CanFallFromSlotToSlot(slot, downSlot)) {
						return null;
					}
					return downSlot;
				case TileSlot.Type.Hole:
					TileSlot lastSlot = slot;
					while (downSlot != null && downSlot.SlotType == TileSlot.Type.Hole) {
						if (!CanFallFromSlotToSlot(lastSlot, downSlot)) {
							return null;
						}
						lastSlot = downSlot;
						downSlot = Board.SlotAtPosition<TileSlot>(lastSlot.X, lastSlot.Y + 1);
					}
					if (downSlot == null) {
						return null;
					}
					if (downSlot.TileObject != null) {
						return null;
					}
					if (!CanFallFromSlotToSlot(lastSlot, downSlot)) {
						return null;
					}
					return downSlot;
			}
			return null;
		}

		/// <summary>
		/// The down-right slot is tried before the down-left slot, so when both qualify a tile
		/// always slides right.
		/// </summary>
		private TileSlot NextSlotForTileInSlotWithDiagonal(TileSlot slot)
		{
            TileSlot xRight = Board.SlotAtPosition<TileSlot>(slot.X + 1, slot.Y + 1);
            TileSlot xLeft = Board.SlotAtPosition<TileSlot>(slot.X - 1, slot.Y + 1);
            
            if (xRight != null && this.CanFallFromSlotIntoDiagonalSlot(slot, xRight)) {
                return xRight;
            }
            
			if (xLeft != null && this.CanFallFromSlotIntoDiagonalSlot(slot, xLeft)) {
				return xLeft;
			}

			return null;
        }

		/// <summary>
		/// Allows a diagonal slide only into an empty normal slot with no fall-out delay. The slot
		/// must not be fillable from straight above. No tile nearby may be about to fall into it,
		/// and the moving tile must have no straight drop available.
		/// </summary>
		private bool CanFallFromSlotIntoDiagonalSlot(TileSlot slot, TileSlot potentialSlot)
		{
			if (potentialSlot == null) {
				return false;
			}
			if (potentialSlot.postTileFallOutDelay > 0f) {
				return false;
			}
			if (!potentialSlot.IsNormalType()) {
				return false;
			}
			if (potentialSlot.TileObject != null) {
				return false;
			}
			if (!CanFallFromSlotToSlot(slot, potentialSlot)) {
				return false;
			}

			if (CanBeFilledByEntranceOrDirectFall(potentialSlot)) { 
                // found at least one empty entrance that will eventually fill this slot
                return false;
            }
			// The slot above the source, the slot above the target, and the slot beside the
			// target's top on its far side. These are the tiles that could reach the target by
			// another route.
			TileSlot leftSlot = Board.SlotAtPosition<TileSlot>(slot.X, slot.Y - 1);
			TileSlot slot2 = Board.SlotAtPosition<TileSlot>(slot.X, slot.Y + 1);
			TileSlot leftSlotTop = Board.SlotAtPosition<TileSlot>(potentialSlot.X, potentialSlot.Y - 1);
			TileSlot rightSlot = Board.SlotAtPosition<TileSlot>(potentialSlot.X + 1, potentialSlot.Y - 1);
			
			// A tile above the source could slide into the slot above the target and then drop
			// into it. The slide is refused unless that tile is a fresh entrance tile still above
			// its own destination.
			if (leftSlot != null && CanFallFromSlotToSlot(leftSlot, leftSlotTop) && CanFallFromSlotToSlot(leftSlotTop, potentialSlot) && leftSlot.TileObject != null && leftSlot.TileObject.CanFall())
			{
				if (!(AppBoardControllerObject.levelState.entrances.Contains(leftSlot) && leftSlot.TileObject.tileBehaviour.Position.y > leftSlot.TileObject.destination.y)) {
                    return false;
                }
			}
            
            // The excluded case is when the target is the down-left slot, since this neighbour is
            // then the moving tile's own slot. The slide is allowed past this check when the
            // neighbour is an entrance tile still above the reference height. That height is the
            // destination of the tile above the source, or topRowY when there is none.
            if (rightSlot != null && rightSlot != slot && CanFallFromSlotToSlot(rightSlot, potentialSlot) && rightSlot.TileObject != null && rightSlot.TileObject.CanFall()) {
                var boardLogic = BoardAsType<AppPuzzleBoard>();
				float topRowY = boardLogic.topRowY;
                
                float leftSlotYVelocityComponent = (leftSlot != null && leftSlot.HasTile()) ? leftSlot.TileObject.destination.y : topRowY;
				
                if (!(AppBoardControllerObject.levelState.entrances.Contains(rightSlot) && rightSlot.TileObject.tileBehaviour.Position.y > leftSlotYVelocityComponent)) {
                    return false;
                }
			}
			
			// A tile that can still drop straight down never slides diagonally.
			if (slot2 != null && slot2.IsNormalType() && slot2.TileObject == null && this.CanFallFromSlotToSlot(slot, slot2)) {
				return false;
			}
            
			return true;
		}

		/// <summary>
		/// Walks up the column from slot while each link allows a fall. It returns true at the
		/// first tile found, at an entrance, or at the board top. It returns false at a top wall on
		/// the starting slot, at a blocked link, or at an entrance boxed in by walls on top or on
		/// its sides.
		/// </summary>
		private bool CanBeFilledByEntranceOrDirectFall(TileSlot slot)
		{
            TileSlot leftSlot = Board.SlotAtPosition<TileSlot>(slot.X, slot.Y - 1);
            TileSlot toSlot = slot;
			
			if (toSlot.properties.ContainsKey(TileSlotPropertyType.WallTop)) {
                return false;
            }

			while (leftSlot != null)
			{
				if (!CanFallFromSlotToSlot(leftSlot, toSlot)) {
                    return false;
                }
				if (leftSlot.TileObject != null) {
                    return true;
                }
				if (AppBoardControllerObject.levelState.entrances.Contains(leftSlot))
				{
					if (leftSlot.properties.ContainsKey(TileSlotPropertyType.WallTop)) {
						TileSlot leftOfLeft = Board.SlotAtPosition<TileSlot>(leftSlot.X - 1, leftSlot.Y);
						TileSlot rightOfLeft = Board.SlotAtPosition<TileSlot>(leftSlot.X + 1, leftSlot.Y);
						// An entrance with a top wall whose two neighbours also have top walls
						// can't be fed from its sides.
						if (leftOfLeft != null && leftOfLeft.properties.ContainsKey(TileSlotPropertyType.WallTop) && rightOfLeft != null && rightOfLeft.properties.ContainsKey(TileSlotPropertyType.WallTop)) {
                            return false;
                        }
						// A top-walled entrance with right walls on itself and its left neighbour
						// is also treated as unable to fill.
						if (leftOfLeft != null && leftOfLeft.properties.ContainsKey(TileSlotPropertyType.WallRight) && leftSlot.properties.ContainsKey(TileSlotPropertyType.WallRight)) {
                            return false;
                        }
                    }
                    return true;
				}
				toSlot = leftSlot;
				leftSlot = Board.SlotAtPosition<TileSlot>(toSlot.X,  toSlot.Y - 1);
			}
            return true;
		}
	}
}
