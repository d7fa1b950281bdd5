using UnityEngine;
using System;
using Belsavel.Puzzle;
using Belsavel.InputHandling;

namespace Belsavel.Game
{
	public class SwapDetector {
	
		private const float SLIGHT_MOVE = .2f;

		public TileSlot firstTileSlotTouched;

		private Vector2 _touchBeganPosition;
		private float _touchBeganTime;	
		private const float PRESS_MIN_TIME = 0.02f;

		// Distance (in percent * width) towards the next element
		// to trigger the swap
		private float _tileSwapDistanceThreshold;

		// Angle (in degrees) defining the slice to use to know
		// which tile the player wants to swap
		private float _sideAngle;

		public SwapDetector(float tileSwapDistanceThreshold, float sideAngle) {
			_tileSwapDistanceThreshold = tileSwapDistanceThreshold;
			_sideAngle = sideAngle;
		}

		
		private bool dragging	= false;

		public TileSlot[] SwappedTileSlots(AppBoardController boardController, TouchInput.TouchEventData eventData, TouchPhase phase) {
			AppPuzzleBoard appPuzzleBoard = boardController.BoardAsType<AppPuzzleBoard>();		
			Vector2 newPosition = eventData.TouchPosition;
			
			TileSlot touchSlot = null;
			switch (phase) {
			case TouchPhase.Began:
				touchSlot = BeginTouchAt(newPosition, boardController, appPuzzleBoard);
				if (firstTileSlotTouched != null && touchSlot != null) {
					TileSlot[] swappedTileSlots = new TileSlot[] { firstTileSlotTouched, touchSlot };
					return swappedTileSlots;
				}
				break;

			case TouchPhase.Moved: {
				float distanceFromStart = Vector2.Distance(newPosition, _touchBeganPosition);
				
				// If we didn't reach the distance threshold, we don't try
				// anything and we can return to let the InputController know
				// we should not process the event
				if (distanceFromStart < _tileSwapDistanceThreshold) {
					return null;
				}

				// If we didn't touch anything on touch began, we can always
				// try to touch stuff during the move which can then
				// transform the move operation into a swap
				if (firstTileSlotTouched == null) {
					touchSlot = BeginTouchAt(newPosition, boardController, appPuzzleBoard);
					if (firstTileSlotTouched == null) {
						return null;
					}
				}

				// We decide what tile we are trying to swap with the initial tile
				TileSlot towardTileSlot = appPuzzleBoard.SlotAtTouchPosition(newPosition);
				if (towardTileSlot == firstTileSlotTouched ||
				    (towardTileSlot != null && (Math.Abs(towardTileSlot.X - firstTileSlotTouched.X) +
				                                       Math.Abs(towardTileSlot.Y - firstTileSlotTouched.Y) > 1))) {
					// Swapping with the first tile must be a tile drag
					// Swapping with a tile not in the immediate neighbors is also considered as a
					// tile drag but we need to determine the neighbors to use for the slight
					// tile drag
					if(towardTileSlot!=firstTileSlotTouched)
						dragging						=true;
					
					double angle = Mathf.Atan2(newPosition.y-_touchBeganPosition.y, newPosition.x-_touchBeganPosition.x)*180/System.Math.PI;
				
					int x		=0,
						y		=0;
					// Forget about those complicated if(), we will increment which slot to show based on the following schema
					//	  0
					//	 _-_
					//	|   |
					//	|   |
					//	 -_-
					//	  0
					if(angle>=0-_sideAngle && angle<0+_sideAngle){
						x=1;
					} else if(angle>=90-_sideAngle && angle<90+_sideAngle){
						y=-1;
					} else if(angle>=-90-_sideAngle && angle<-90+_sideAngle){
						y=1;
					} else if(Math.Abs(angle)>=180-_sideAngle && Math.Abs(angle)<180+_sideAngle){
						x=-1;
					}

					TileSlot destSlot	= appPuzzleBoard.SlotAtPosition<TileSlot>(firstTileSlotTouched.X+x, firstTileSlotTouched.Y+y);
					
					if(MovedEnoughToSwap(newPosition)){
						towardTileSlot	=destSlot;
					} else {
						if(firstTileSlotTouched.TileObject!=null && destSlot!=null){
							TileSlot[]	swap	=new TileSlot[] { firstTileSlotTouched, destSlot };
							if (!appPuzzleBoard.IsValidMove(swap) || !AppGameController.Instance.ValidMove(swap)){
								return null;
							}
						}
						return null;
					}
				}
				
				TileSlot[] swappedTileSlots = new TileSlot[] { firstTileSlotTouched, towardTileSlot };			
					
				return swappedTileSlots;
			}
			case TouchPhase.Ended:
				if(dragging){
					if (firstTileSlotTouched != null && firstTileSlotTouched.TileObject != null) {
						RestoreSlot(firstTileSlotTouched);
						firstTileSlotTouched.TileObject.EndShowSelected();
					}
					firstTileSlotTouched							= null;
					dragging										= false;
				} 
				// Case of a simple tap, if it was shor enough, don't consider a Touch Moved as a problem and kill it anyway
				else if (Time.time - _touchBeganTime < PRESS_MIN_TIME
				         && firstTileSlotTouched != null && firstTileSlotTouched.TileObject != null) {
					firstTileSlotTouched.TileObject.EndShowSelected();
					firstTileSlotTouched							= null;
				}
				break;
			}
			
		
			return null;
		}
		
		private TileSlot BeginTouchAt(Vector2 position, AppBoardController boardController, AppPuzzleBoard appPuzzleBoard) {
			TileSlot touchSlot = appPuzzleBoard.SlotAtTouchPosition(position);
			_touchBeganPosition 							=position;
			_touchBeganTime									=Time.time;
			if (touchSlot != null && !boardController.ValidTouch(touchSlot)) {
				touchSlot = null;
			}
			if (touchSlot != null && touchSlot.TileObject != null && touchSlot.TileObject.CanBeSwapped()) {								
				bool firstTouchExists 	= firstTileSlotTouched!=null;			
				if(firstTouchExists) {
					bool adjacentTileTouched = (Math.Abs(touchSlot.X - firstTileSlotTouched.X) + Math.Abs(touchSlot.Y - firstTileSlotTouched.Y) == 1);
					if (adjacentTileTouched) {
						// Not touching the first tile and the first tile is available for a swap so we need to return
						// that TileSlot so we can have a swap of 2 tiles springing from this
						return touchSlot;
					}
					if (touchSlot == firstTileSlotTouched) {
						firstTileSlotTouched.TileObject.EndShowSelected();
						firstTileSlotTouched = null;
					} else {
						// Animate stuff
						firstTileSlotTouched.TileObject.EndShowSelected();

						touchSlot.TileObject.ShowSelected();
						firstTileSlotTouched = touchSlot;
					}
				}
				else {
					// Animate stuff
					firstTileSlotTouched = touchSlot;
					firstTileSlotTouched.TileObject.ShowSelected();
				}
			}
			
			// Touch began on an invalid slot, so let's restore existing first touch if we have one
			if (touchSlot == null && firstTileSlotTouched != null) {
				firstTileSlotTouched.TileObject.EndShowSelected();
				firstTileSlotTouched = null;
			}
			return null;
		}

		private bool SlotHasValidMove(TileSlot slot, IPuzzleBoard board) {
			TileSlot[] swap = new TileSlot[] { slot, null };
			for (int i = 0; i < slot.Neighbors.Count; i++) {
				TileSlot n = (TileSlot)slot.Neighbors[i];
				swap[1] = n;
				if (board.IsValidMove(swap) && AppGameController.Instance.ValidMove(swap)) {
					return true;
				}
			}
			return false;
		}

		private void SlightlyMoveTileOnSlot(TileSlot slot, TileSlot destSlot) {
			Vector3 a = slot.WorldPosition();
			Vector3 b = destSlot.WorldPosition();
			slot.TileObject.TileState = Tile.State.Touched;
			slot.TileObject.destination = new Vector3(a.x * (1 - SLIGHT_MOVE) + b.x * SLIGHT_MOVE, a.y * (1 - SLIGHT_MOVE) + b.y * SLIGHT_MOVE);
			dragging = true;
		}
		
		private void RestoreSlot(TileSlot slot) {
			if (slot.TileObject.TileState == Tile.State.Touched) {
				slot.TileObject.destination = slot.WorldPosition();
				slot.TileObject.EndShowSelected();

			}
		}

		// If we moved less than the swap threshold, we don't want
		// to try to swap with an angle of the movement with a
		// tile two tiles away because we already made
		// that decision but we found out we could only swap
		// with the adjacent in that direction via a slight move
		// but only if we didn't move far enough
		private bool MovedEnoughToSwap(Vector2 p) {
			float thresholdDistance = Vector2.Distance(p, _touchBeganPosition);
			// Distance in the direction we want to use
			float dx = Mathf.Abs(p.x - _touchBeganPosition.x);
			float dy = Mathf.Abs(p.y - _touchBeganPosition.y);
			double ccl = (System.Math.Atan2((double)dx, (double)dy) * 180) / System.Math.PI;
			if (thresholdDistance > _tileSwapDistanceThreshold) {
				if (ccl < 15) {
					return true;
				} else if (ccl > 75) {
					return true;
				}
			}
			return false;
		}

		public void Reset() {
			firstTileSlotTouched = null;
		}
	}
}
