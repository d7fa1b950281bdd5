/*
 * Describes the matching tiles around one center slot: up to two steps along each axis plus the
 * four diagonals. A neighbor is kept only if its tile can match the center's tile and its row is
 * interactable. From these it derives the run lengths through the center, whether the center
 * corners a 2x2 block, and which slots a flood fill should visit next. Setup must run before any
 * query; the slot sets are filled on first query and cached until the next Setup or Clear.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Belsavel.Game
{
	public class MatchSlotNeighbors
	{
		/// <summary>
		/// Each neighbor is null unless it matched; up uses Y - 1 and down uses Y + 1, following
		/// the offsets in Setup.
		/// </summary>
		public TileSlot center;
		public TileSlot neighborUpUp;
		public TileSlot neighborUpLeft;
		public TileSlot neighborUp;
		public TileSlot neighborUpRight;
		public TileSlot neighborLeftLeft;
		public TileSlot neighborLeft;
		public TileSlot neighborRight;
		public TileSlot neighborRightRight;
		public TileSlot neighborDownLeft;
		public TileSlot neighborDown;
		public TileSlot neighborDownRight;
		public TileSlot neighborDownDown;

		private AppPuzzleBoard _board;
		private HashSet<TileSlot> _centerSlots = new HashSet<TileSlot>();
		private HashSet<TileSlot> _2x2matchSlots = new HashSet<TileSlot>();
		private HashSet<TileSlot> _horizontalMatchSlots = new HashSet<TileSlot>();
		private HashSet<TileSlot> _verticalMatchSlots = new HashSet<TileSlot>();

		public MatchSlotNeighbors ()
		{
		}

		public void Clear ()
		{
			center = null;
			neighborLeft = neighborLeftLeft = null;
			neighborRight = neighborRightRight = null;
			neighborUp = neighborUpUp = null;
			neighborDown = neighborDownDown = null;
			neighborUpLeft = neighborUpRight = null;
			neighborDownLeft = neighborDownRight = null;

			_centerSlots.Clear();
			_2x2matchSlots.Clear();
			_horizontalMatchSlots.Clear();
			_verticalMatchSlots.Clear();
		}

		/// <summary>
		/// A two-step neighbor is looked up only if the one-step neighbor on that side matched, so
		/// runs are always contiguous. A diagonal is looked up only if both orthogonal slots beside
		/// it matched.
		/// </summary>
		public void Setup(TileSlot centerSlot, AppPuzzleBoard board) {

			Clear();

			center = centerSlot;
			_board = board;

			// With no center tile every neighbor stays null, so both run counts are 1 and there
			// are no 2x2 or extended slots.
			if (center.TileObject == null) {
				return;
			}

			neighborLeft = MatchingSlotWithOffset(-1, 0);
			neighborRight = MatchingSlotWithOffset(1, 0);
			neighborUp = MatchingSlotWithOffset(0, -1);
			neighborDown = MatchingSlotWithOffset(0, 1);

			if(neighborLeft != null) {
				neighborLeftLeft = MatchingSlotWithOffset(-2, 0);
			}
			if(neighborRight != null) {
				neighborRightRight = MatchingSlotWithOffset(2, 0);
			}
			if(neighborUp != null) {
				neighborUpUp = MatchingSlotWithOffset(0, -2);
			}
			if(neighborDown != null) {
				neighborDownDown = MatchingSlotWithOffset(0, 2);
			}

			if(neighborLeft != null && neighborUp != null) {
				neighborUpLeft = MatchingSlotWithOffset(-1, -1);
			}
			if(neighborRight != null && neighborUp != null) {
				neighborUpRight = MatchingSlotWithOffset(1, -1);
			}
			if(neighborLeft != null && neighborDown != null) {
				neighborDownLeft = MatchingSlotWithOffset(-1, 1);
			}
			if(neighborRight != null && neighborDown != null) {
				neighborDownRight = MatchingSlotWithOffset(1, 1);
			}
		}

		public bool Has2x2Match ()
		{
			return SlotsIn2x2Match().Count > 0;
		}

		/// <summary>
		/// Adds 1 for the center, which is never in the set; up and down matched gives 3.
		/// </summary>
		public int VerticalMatches ()
		{
			return SlotsInVerticalMatch().Count + 1;
		}

		public int HorizontalMatches ()
		{
			return SlotsInHorizontalMatch().Count + 1;
		}

		/// <summary>
		/// Returns the slots of any run of three or more through the center plus every slot of any
		/// 2x2 block it corners, without the center itself. A non-empty result is cached; an empty
		/// one is recomputed on each call.
		/// </summary>
		public HashSet<TileSlot> CenterSlotsForExtendedMatch()
		{
			if (_centerSlots.Count > 0) {
				return _centerSlots;
			}

			if (HorizontalMatches() >= 3) {
				AddCenterSlots(SlotsInHorizontalMatch());	
			}

			if (VerticalMatches() >= 3) {
				AddCenterSlots(SlotsInVerticalMatch());		
			}

			AddCenterSlots(SlotsIn2x2Match());		
			return _centerSlots;
		}

		private void AddCenterSlots(HashSet<TileSlot> slotsToAdd) {
			foreach (TileSlot tileSlot in slotsToAdd) {
				_centerSlots.Add(tileSlot);						
			}
		}

		/// <summary>
		/// Returns the slot at the offset only when it exists, holds a tile that CanMatchWith the
		/// center tile, and lies on an interactable row; otherwise null.
		/// </summary>
		private TileSlot MatchingSlotWithOffset(int x, int y) {				
			TileSlot tileSlot = _board.SlotAtPosition<TileSlot>(center.X + x, center.Y + y);
			if (tileSlot != null && 
				tileSlot.TileObject != null && 
				tileSlot.TileObject.CanMatchWith(center.TileObject)) {
				if (!_board.RowIsInteractable(tileSlot.Y)) {
					return null;
				}
				return tileSlot;
			}
			return null;
		}

		/// <summary>
		/// Checks the four 2x2 blocks that have the center as a corner; a slot shared by two
		/// blocks, such as neighborDown, is stored once.
		/// </summary>
		private HashSet<TileSlot> SlotsIn2x2Match ()
		{
			if (_2x2matchSlots.Count > 0) {
				return _2x2matchSlots;
			}

			if (neighborLeft != null && neighborDownLeft != null && neighborDown != null) {
				_2x2matchSlots.Add(neighborLeft);
				_2x2matchSlots.Add(neighborDownLeft);
				_2x2matchSlots.Add(neighborDown);
			}
			if (neighborRight != null && neighborDownRight != null && neighborDown != null) {
				_2x2matchSlots.Add(neighborRight);
				_2x2matchSlots.Add(neighborDownRight);
				_2x2matchSlots.Add(neighborDown);
			}

			if (neighborLeft != null && neighborUpLeft != null && neighborUp != null) {
				_2x2matchSlots.Add(neighborLeft);
				_2x2matchSlots.Add(neighborUpLeft);
				_2x2matchSlots.Add(neighborUp);
			}
			if (neighborRight != null && neighborUpRight != null && neighborUp != null) {
				_2x2matchSlots.Add(neighborRight);
				_2x2matchSlots.Add(neighborUpRight);
				_2x2matchSlots.Add(neighborUp);
			}
			return _2x2matchSlots;
		}

		private HashSet<TileSlot> SlotsInHorizontalMatch ()
		{
			if (_horizontalMatchSlots.Count > 0) {
				return _horizontalMatchSlots;
			}

			if (neighborLeftLeft != null) {
				_horizontalMatchSlots.Add(neighborLeftLeft);	
			}
			if (neighborLeft != null) {
				_horizontalMatchSlots.Add(neighborLeft);
			}
			if (neighborRight != null) {
				_horizontalMatchSlots.Add(neighborRight);			
			}
			if (neighborRightRight != null) {
				_horizontalMatchSlots.Add(neighborRightRight);			
			}

			return _horizontalMatchSlots;
		}

		private HashSet<TileSlot> SlotsInVerticalMatch ()
		{
			if (_verticalMatchSlots.Count > 0) {
				return _verticalMatchSlots;
			}

			if (neighborUpUp != null) {
				_verticalMatchSlots.Add(neighborUpUp);				
			}
			if (neighborUp != null) {
				_verticalMatchSlots.Add(neighborUp);				
			}
			if (neighborDown != null) {
				_verticalMatchSlots.Add(neighborDown);
			}
			if (neighborDownDown != null) {
				_verticalMatchSlots.Add(neighborDownDown);
			}

			return _verticalMatchSlots;
		}
	}
}
