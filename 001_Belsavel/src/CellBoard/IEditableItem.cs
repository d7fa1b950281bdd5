using UnityEngine;
using Belsavel.Core.MeshMerge;

namespace Belsavel.CellBoard {
	/// <summary>
	/// Editable game objects need to implement this interface to properly be managed by EditableBoardController
	/// </summary>
	public interface IEditableItem {
		
		/// <summary>
		/// Transform that the editable board moves while the item is being positioned.
		/// </summary>
		Transform ObjectTransform { get; }
		
		int ItemId { get; }

		/// <summary>
		/// Each Can* query is paired with the action that follows it, so a caller can check before
		/// it acts.
		/// </summary>
		bool CanStoreEditableItem();		
		/// <summary>
		/// Returns false when the item could not be put into storage.
		/// </summary>
		bool StoreEditableItem();

		bool CanRotateEditableItem();
		void RotateEditableItem();

		bool CanSellEditableItem();
		void SellEditableItem();

		bool CanSellItemFromStorage();
		void SellItemFromStorage();
		
		/// <summary>
		/// Checks only the current position. CommitPosition and ResetPosition decide what happens
		/// to that position afterwards.
		/// </summary>
		bool IsItemPlacementValid();
		bool IsPlacedInWorld();
		bool AddItem();
		/// <summary>
		/// Use IsItemRemoved to tell this state apart from an item that is placed.
		/// </summary>
		void RemoveItem(); // RemoveItem will remove the item from the board/grid systems, but keeps it in object lists
		bool IsItemRemoved();
		/// <summary>
		/// Returns false when the current position could not be committed.
		/// </summary>
		bool CommitPosition();
		void ResetPosition();
		
		/// <summary>
		/// Exposed so the board can reach the item's mesh merging while it is edited.
		/// </summary>
		MeshMergeController MeshMergeController { get; }

	} // end IEditableItem

} // end Belsavel.CellBoard
