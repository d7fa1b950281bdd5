/*
 * Relays drag, rotation and edit-mode callbacks for one wall decoration as static events, each
 * carrying the IEditableGridItem found on the same GameObject. Subscribers can listen once for
 * every decoration instead of hooking each object.
 */
using System;
using UnityEngine;
using Belsavel.InputHandling;

namespace Belsavel.CellBoard
	{

public class WallDecoEventManager : MonoBehaviour
	{

	public delegate void WallDecoDragCallback(IEditableGridItem cell, Vector3 position);
	public delegate void WallDecoRotateCallback(IEditableGridItem cell, Quaternion rotation);
	
	/// <summary>
	/// Initialized with empty handlers so raising them without subscribers is safe.
	/// </summary>
	public static event WallDecoDragCallback OnWallDecoDragStarted = (a, b) => {};
	public static event WallDecoDragCallback OnWallDecoDragUpdated = (a, b) => {};
	public static event WallDecoDragCallback OnWallDecoDragEnded = (a, b) => {};
	public static event WallDecoRotateCallback OnWallDecoRotated = (a, b) => {};
	
	public static event Action<IEditableGridItem> OnDidEnterWallDecoEditMode = a => {};
	public static event Action<IEditableGridItem> OnWillLeaveWallDecoEditMode = a => {};
	public static event Action<IEditableGridItem> OnDidLeaveWallDecoEditMode = a => {};
	
	private IEditableGridItem _editableGridItem = null;
	/// <summary>
	/// Looked up lazily and cached; if the GameObject has none, null is passed to listeners and the
	/// lookup repeats on each access.
	/// </summary>
	public IEditableGridItem EditableGridItem {
		get
			{
			if (_editableGridItem == null)
				{
				_editableGridItem = gameObject.GetComponent<IEditableGridItem>();
				}
			
			return _editableGridItem;
			}
		}
	
	private void OnDragStarted(DraggableObject draggableObject)
		{
		// Drag events report the dragged object's world position.
		OnWallDecoDragStarted(EditableGridItem, draggableObject.transform.position);
		}
	
	private void OnDragUpdated(DraggableObject draggableObject)
		{
		OnWallDecoDragUpdated(EditableGridItem, draggableObject.transform.position);
		}
	
	private void OnDragEnded(DraggableObject draggableObject)
		{
		OnWallDecoDragEnded(EditableGridItem, draggableObject.transform.position);
		}
	
	private void OnObjectRotated(RotatableObject rotatableObject)
		{
		// Rotation events report local rotation, relative to the parent, unlike the world
		// positions sent for drags.
		OnWallDecoRotated(EditableGridItem, rotatableObject.transform.localRotation);
		}
	
	private void DidEnterCellEditMode()
		{
		OnDidEnterWallDecoEditMode(EditableGridItem);
		}
	
	private void WillLeaveCellEditMode()
		{
		OnWillLeaveWallDecoEditMode(EditableGridItem);
		}
	
	private void DidLeaveCellEditMode()
		{
		OnDidLeaveWallDecoEditMode(EditableGridItem);
		}
	
	}
}
