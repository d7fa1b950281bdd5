/*
 * Editor tool that places chain locks while dragging. It reads region and count from two input
 * fields and clears any lock already on the touched slot. Touching a lock with the same color and
 * region only removes it. Otherwise any lock with the same color and region elsewhere is removed,
 * and a new lock is built at the slot with an "EditorLock" label showing its region. The new lock
 * is stored in colorToChainLocksMap under color, then region.
 */
using UnityEngine;
using Belsavel.Core;
using Belsavel.Game;
using System.Collections.Generic;
using Belsavel.Puzzle;
using Image = UnityEngine.UI.Image;
using InputField = UnityEngine.UI.InputField;

namespace Belsavel.GameEditor
{
	public class BoardToolChainLock : IBoardTool
	{
		public InputField worldField;
		public InputField countField;
		public ChainLockMessage message = new ChainLockMessage ();

		public void TouchMovedOnSlot (EditorTileSlot slot, IPuzzleBoard board)
		{
			int region, count;
			// If either field fails to parse, the touch does nothing.
			if (!int.TryParse (worldField.text, out region) || !int.TryParse (countField.text, out count)) {
				return;
			}
			message.region = region;
			message.count = count;

			var puzzleBoard = (AppPuzzleBoard)board;

			ChainLock existingLock = null;
			// The break leaves only the inner loop. The scan continues through the remaining
			// colors, and a later match would replace existingLock.
			foreach (var locksArr in puzzleBoard.colorToChainLocksMap.Values) {
				foreach (var chainLock in locksArr.Values) {
					if (chainLock.message.x == slot.X && 
					    chainLock.message.y == slot.Y) {
						existingLock = chainLock;
						break;
					}
				}
			}
			if (existingLock != null) {
				bool sameColor = existingLock.message.GetColor () == message.GetColor ();
				bool sameRegion = existingLock.message.region == message.region;
				puzzleBoard.RemoveLock (existingLock, true);
				if (sameColor && sameRegion) {
					// Toggle off if we touched an existing lock of the same color & region we are trying to add.
					return;
				}
			}

			// Creates the per-color region map the first time a color is used.
			var locks = puzzleBoard.colorToChainLocksMap.GetValueOrDefault (message.GetColor ());
			if (locks == null) {
				locks = new Dictionary<int, ChainLock> ();
				puzzleBoard.colorToChainLocksMap.Add (message.GetColor (), locks);
			}

			// Keeps at most one lock per color and region by clearing the previous holder before
			// adding.
			var lockToRemove = locks.GetValueOrDefault (message.region);
			if (lockToRemove != null) {
				puzzleBoard.RemoveLock (lockToRemove, false);
			}

			// The position is written just before MakeLock so that the message carries this slot's
			// coordinates.
			message.x = slot.X;
			message.y = slot.Y;

			ChainLock chainLockWeapon = ChainLock.MakeLock (
				message, 
				puzzleBoard.WorldPositionFromGamePosition (slot.X, slot.Y));

			PrefabLoader.InstantiateOnObject (
			chainLockWeapon.gameObject,
			"EditorLock",
			(loadedObject) => {

				TextMesh textMesh = loadedObject.GetComponent<TextMesh> ();
				// The label shows the lock's region number.
				textMesh.text = message.region.ToString ();
			});

			locks.Add (message.region, chainLockWeapon);
		}

		public void TouchUpOnSlot (EditorTileSlot slot, IPuzzleBoard board)
		{

		}

		public bool UpdatesOnTouchUp ()
		{
			return false;
		}
	}
}
