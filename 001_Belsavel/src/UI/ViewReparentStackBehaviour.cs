/*
 * Lets a UI element be lifted out of its parent into the nearest ViewManager while it keeps
 * following that parent's movement. PushParentData records a return placement at the front of a
 * list and prepares a move target at the end of the view manager's children. RefreshInHierarchy
 * then applies whatever move target is pending. While the list is not empty, Update shifts the
 * element by the world-space movement of the recorded parent's lower-left corner, converted into
 * canvas units. Removing the front entry makes it the next move target, so a following
 * RefreshInHierarchy puts the element back where it was.
 */
using System.Collections.Generic;
using Belsavel.Core;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.UI
{
    public class ViewReparentStackBehaviour : MonoBehaviour
    {
        /// <summary>
        /// Return placements, newest at index 0.
        /// </summary>
        private List<ParentData> _parentDataList = new List<ParentData>();
        /// <summary>
        /// Placement the next RefreshInHierarchy moves to; null when nothing is pending.
        /// </summary>
        private ParentData _moveTarget = null;
        private RectTransform _rectTransform;
        private ViewManager _parentViewManager;
        private Canvas _parentCanvas;
        /// <summary>
        /// World position of the tracked parent's lower-left corner as last seen, used to measure
        /// its movement since then.
        /// </summary>
        private Vector2 _previousPosition;

        private RectTransform RectTransform
        {
            get
            {
                if(_rectTransform == null)
                {
                    _rectTransform = GetComponent<RectTransform>();
                }
                return _rectTransform;
            }
        }

        private ViewManager ParentViewManager
        {
            get
            {
                if(_parentViewManager == null)
                {
                    _parentViewManager = GetComponentInParent<ViewManager>();
                }
                return _parentViewManager;
            }
        }

        private Canvas ParentCanvas
        {
            get
            {
                if(_parentCanvas == null)
                {
                    _parentCanvas = GetComponentInParent<Canvas>();
                }
                return _parentCanvas;
            }
        }

        private void Update()
        {
            if(_parentDataList.Count > 0)
            {
                var delta = GetMovementDelta();
                var position = RectTransform.anchoredPosition;
                // Adds the parent's movement to the element's anchored position so it keeps pace
                // with the parent it was lifted from.
                RectTransform.anchoredPosition = new Vector2(position.x + delta.x, position.y + delta.y);
                // Stored after moving so the next frame measures only new movement.
                StorePreviousPosition();
            }
        }
            
        // This will be triggered through UnityEvents in the hierarchy parent container
        public void RemoveParentData(int index)
        {
            if(index == 0)
            {
                // Queues the first entry as the move target before it is removed, so
                // RefreshInHierarchy restores that parent, sibling index and anchored position.
                _moveTarget = _parentDataList.GetFirst();
            }
            _parentDataList.RemoveAt(index);
        }

        // This will be triggered through UnityEvents in the hierarchy parent container
        public void PushParentData()
        {
            ParentData parentData;
            // If a move target is still pending, that unapplied target becomes the return
            // placement in place of the element's current spot.
            if(_moveTarget == null)
            {
                parentData                  = new ParentData();
                parentData.parent           = transform.parent as RectTransform;
                parentData.siblingIndex     = transform.GetSiblingIndex();
                parentData.anchoredPosition = RectTransform.anchoredPosition;
            }
            else
            {
                parentData = _moveTarget;
            }
            _parentDataList.Insert(0, parentData);

            _moveTarget                  = new ParentData();
            _moveTarget.parent           = ParentViewManager.transform as RectTransform;
            // Using the child count as the index puts the element after all existing children, so
            // it draws above them.
            _moveTarget.siblingIndex     = ParentViewManager.transform.childCount;
            _moveTarget.anchoredPosition = RectTransform.anchoredPosition;
                
        }

        // This will be triggered through UnityEvents in the hierarchy parent container
        public void RefreshInHierarchy()
        {
            if(_moveTarget == null)
            {
                return;
            }

            // The element is reparented without moving on screen, then its anchored position is
            // overwritten with the stored one.
            RectTransform.SetParent(_moveTarget.parent, worldPositionStays: true);
            RectTransform.SetSiblingIndex(_moveTarget.siblingIndex);
            RectTransform.anchoredPosition = _moveTarget.anchoredPosition;
            _moveTarget = null;

            // Resets the baseline after reparenting so the change in hierarchy is not counted as
            // parent movement on the next update.
            StorePreviousPosition();
        }
            
        private Vector2 GetMovementDelta()
        {
            Vector3[] corners = new Vector3[4];
            _parentDataList.GetFirst().parent.GetWorldCorners(corners);
            var currentPosition = new Vector2(corners[0].x, corners[0].y);
            Vector3 canvasScale = ParentCanvas.transform.localScale;

            // World-space movement divided by the canvas scale gives anchored-position units: a
            // 20-unit world move under a canvas scaled by 2 shifts the element by 10.
            return new Vector2(((currentPosition.x - _previousPosition.x) * 1) / canvasScale.x, ((currentPosition.y - _previousPosition.y) * 1 )/ canvasScale.y);
        }

        private void StorePreviousPosition()
        {
            // With no entries there is no parent to track, and the last stored position is kept.
            if(_parentDataList.IsEmpty())
            {
                return;
            }
            Vector3[] corners = new Vector3[4];
            _parentDataList.GetFirst().parent.GetWorldCorners(corners);
            _previousPosition = new Vector2(corners[0].x, corners[0].y);
        }

        /// <summary>
        /// A saved placement: the parent, the index among its siblings, and the anchored position.
        /// </summary>
        private class ParentData
        {
            public int siblingIndex;
            public RectTransform parent;
            public Vector2 anchoredPosition;
        }
    }
}
