/*
 * Editor tool that draws a conveyor belt of one type by dragging. Each move over a valid slot
 * appends a section, and the first section is built as the start portal. Touch-up either appends a
 * closing portal section or, if that slot is not valid, refreshes the last section against its
 * neighbors. UpdatesOnTouchUp returns true, so the editor delivers the touch-up.
 */
using UnityEngine;
using Belsavel.Game;
using Belsavel.Core;
using Belsavel.Puzzle;
using Image = UnityEngine.UI.Image;

namespace Belsavel.GameEditor
{
	public class BoardToolConveyorBelt : IBoardTool
	{
		public ConveyorBeltType conveyorBeltType;

		public void TouchMovedOnSlot (EditorTileSlot slot, IPuzzleBoard board)
		{
			var puzzleBoard = (AppPuzzleBoard)board;
			if (!CanAddSlotToBelt (slot, puzzleBoard))
				return;

			ConveyorBelt belt;
			puzzleBoard.conveyorBelts.TryGetValue (conveyorBeltType, out belt);
			if (belt == null) {
				belt = new ConveyorBelt ();
				puzzleBoard.conveyorBelts.Add (conveyorBeltType, belt);
			}
			// Only the first section gets isPortal and isStartPortal true. Later sections are
			// plain.
			AddSection (belt, slot, belt.sections.Count == 0, belt.sections.Count == 0);
		}

		public void TouchUpOnSlot (EditorTileSlot slot, IPuzzleBoard board)
		{
			var puzzleBoard = (AppPuzzleBoard)board;

			ConveyorBelt belt;
			puzzleBoard.conveyorBelts.TryGetValue (conveyorBeltType, out belt);
			// With no belt of this type yet, there is nothing to finish.
			if (belt == null)
				return;

			// A valid final slot becomes an end portal, because isPortal is true and isStartPortal
			// is false.
			if (CanAddSlotToBelt (slot, puzzleBoard)) {
				AddSection (belt, slot, true, false);
			} else {
				var firstSection = belt.sections [0];
				var lastSection = belt.sections [belt.sections.Count - 1];
				ConveyorBeltSection previousSection = null;
				ConveyorBeltSection firstSectionToConnect = null;
				if (belt.sections.Count >= 2) {
					previousSection = belt.sections [belt.sections.Count - 2];
				}
				// A loop closes only with three or more sections whose first and last are
				// adjacent. For example, (0,0),(0,1),(1,1),(1,0) closes, because (1,0) touches
				// (0,0).
				if (belt.sections.Count >= 3 && 
				    TileSlot.AreAdjacent (firstSection.message.x, firstSection.message.y, 
				                          lastSection.message.x, lastSection.message.y)) {
					firstSectionToConnect = firstSection;
				}
				lastSection.UpdateWithAdjacentSections (previousSection, firstSectionToConnect);
			}
		}

		bool CanAddSlotToBelt (EditorTileSlot slot, AppPuzzleBoard puzzleBoard)
		{
			// A slot qualifies only if it exists and is Normal, lies in no belt of any type, and
			// is accepted by this type's belt.
			if (slot == null)
				return false;
			
			if (slot.SlotType != TileSlot.Type.Normal)
				return false;
			
			foreach (var existingBelt in puzzleBoard.conveyorBelts.Values) {
				if (existingBelt.ContainsSlot (slot))
					return false;
			}
			ConveyorBelt belt;
			puzzleBoard.conveyorBelts.TryGetValue (conveyorBeltType, out belt);
			if (belt != null && !belt.CanAddSlot (slot))
				return false;

			return true;
		}

		void AddSection (ConveyorBelt belt, EditorTileSlot slot, bool isPortal, bool isStartPortal)
		{
			var message = new ConveyorBeltSectionMessage ();
			message.x = slot.X;
			message.y = slot.Y;
			// Down is a default. From the second section on it is replaced by the direction from
			// the previous section.
			message.direction = ConveyorBeltDirection.Down;
			var newSection = ConveyorBeltSection.MakeSection (
				                 message,
				                 conveyorBeltType,
				                 slot.transform.position);

			ConveyorBeltSection prevSection = null;

			belt.sections.Add (newSection);
			if (belt.sections.Count >= 2) {
				prevSection = belt.sections [belt.sections.Count - 2];
				newSection.message.direction = newSection.DirectionFromPrevious (prevSection);
				ConveyorBeltSection sectionBeforePrev = null;
				if (belt.sections.Count >= 3) {
					sectionBeforePrev = belt.sections [belt.sections.Count - 3];
				}
				// The previous section is refreshed now that it has a successor, so its look
				// matches both neighbors.
				prevSection.UpdateWithAdjacentSections (sectionBeforePrev, newSection);
			}
			// Game objects are set up after the direction is final.
			newSection.SetupGameObjects (isPortal, isStartPortal);
			// A new section next to the first one is linked back to it, using the same
			// three-section rule as touch-up.
			if (belt.sections.Count >= 3 && 
			    TileSlot.AreAdjacent (newSection.message.x, newSection.message.y, 
			                          belt.sections [0].message.x, belt.sections [0].message.y)) {
				newSection.UpdateWithAdjacentSections (prevSection, belt.sections [0]);
			}
		}

		public bool UpdatesOnTouchUp ()
		{
			return true;
		}
	}
}
