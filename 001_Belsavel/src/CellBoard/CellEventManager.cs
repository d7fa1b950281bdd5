/*
 * Turns per-object drag, rotate, removal and edit-mode notifications into static events that pass
 * along this object's editable grid item. Each static event starts with an empty handler, so
 * raising it never needs a null check, whether or not anyone has subscribed. The private
 * forwarding methods take no part in the event logic beyond naming which event to raise.
 */
using Belsavel.InputHandling;
using UnityEngine;

namespace Belsavel.CellBoard
{
	[RequireComponent( typeof( IGridObject ) )]
	public class CellEventManager : MonoBehaviour
	{
		public delegate void CellDragCallback( IEditableGridItem cell, Vector3 position );

		public delegate void CellRotateCallback( IEditableGridItem cell, Quaternion rotation );


		private IEditableGridItem _editableGridItem;

		public static event CellDragCallback OnCellDragStarted = ( a, b ) => { };
		public static event CellDragCallback OnCellDragUpdated = ( a, b ) => { };
		public static event CellDragCallback OnCellDragEnded = ( a, b ) => { };
		public static event CellRotateCallback OnCellRotated = ( a, b ) => { };
		public static event System.Action<IEditableGridItem> OnCellRemoved = a => { };
		public static event System.Action<IEditableGridItem> OnDidEnterCellEditMode = a => { };
		public static event System.Action<IEditableGridItem> OnWillLeaveCellEditMode = a => { };
		public static event System.Action<IEditableGridItem> OnDidLeaveCellEditMode = a => { };

		public IEditableGridItem EditableGridItem
		{
			get
			{
				// The lookup is cached after the first success; while it keeps returning null, it
				// is tried again on each access.
				if ( _editableGridItem == null )
				{
					_editableGridItem = gameObject.GetComponent<IEditableGridItem>();
				}

				return _editableGridItem;
			}
		}

		private void OnDragStarted( DraggableObject draggableObject )
		{
			// Drag events report the dragged object's world position, read at the moment of the
			// callback.
			OnCellDragStarted( EditableGridItem, draggableObject.transform.position );
		}

		private void OnDragUpdated( DraggableObject draggableObject )
		{
			OnCellDragUpdated( EditableGridItem, draggableObject.transform.position );
		}

		private void OnDragEnded( DraggableObject draggableObject )
		{
			OnCellDragEnded( EditableGridItem, draggableObject.transform.position );
		}

		private void OnObjectRotated( RotatableObject rotatableObject )
		{
			// Rotation reports the local rotation, not the world rotation.
			OnCellRotated( EditableGridItem, rotatableObject.transform.localRotation );
		}

		private void CellRemoved()
		{
			OnCellRemoved( EditableGridItem );
		}

		private void DidEnterCellEditMode()
		{
			OnDidEnterCellEditMode( EditableGridItem );
		}

		private void WillLeaveCellEditMode()
		{
			OnWillLeaveCellEditMode( EditableGridItem );
		}

		private void DidLeaveCellEditMode()
		{
			OnDidLeaveCellEditMode( EditableGridItem );
		}
	}
}
