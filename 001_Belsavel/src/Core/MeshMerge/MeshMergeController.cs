/*
 * Collects a MeshMergeComponent for every MeshRenderer under a cell's loaded item and passes
 * registration and merge toggling for that list on to the MeshMergeManager singleton. When the
 * item is still loading, collection waits for its load event, so Register called before loading
 * ends finds an empty list and does nothing. Register skips inactive objects, while Unregister,
 * DisableMerge and ReenableMerge act on every non-null component.
 */
using System.Collections.Generic;

using UnityEngine;

namespace Belsavel.Core.MeshMerge
{
    public class MeshMergeController : MonoBehaviour
    {
        // ------------------
        // Private members
        // ------------------
        private int DisableMergeRefCount { get; set; }

        private CellBoard.CellItem _cellItemReference = null;
        private List<MeshMergeComponent> _meshMergeComponents = new List<MeshMergeComponent>();

        private bool _hasDisabledMerge = false;

		void Awake()
        {
            CellBoard.Cell cell = gameObject.GetRequiredComponent<CellBoard.Cell>();
            _cellItemReference = cell.item;

            _hasDisabledMerge = false; // Clear global disable flag

            // An item that has already loaded is handled right away; otherwise
            // HandleCellItemLoaded runs from the load event.
            if(_cellItemReference.IsLoadingItem)
            {
                _cellItemReference.CellItemLoaded += HandleCellItemLoaded;
            }
            else
            {
                HandleCellItemLoaded();
            }
        }

        private void HandleCellItemLoaded()
        {
            // LoadedItem can be null once loading ends; then nothing is collected and every other
            // method loops over an empty list.
            if(_cellItemReference.LoadedItem != null)
            {
                // Go through all children under and apply merge component
                MeshRenderer[] meshRenderers = _cellItemReference.LoadedItem.GetComponentsInChildren<MeshRenderer>();
                for(int i = 0; i < meshRenderers.Length; i++)
                {
                    _meshMergeComponents.Add(meshRenderers[i].gameObject.GetOrAddComponent(typeof(MeshMergeComponent)) as MeshMergeComponent);
                }
            }
        }

		void OnDestroy()
        {
            // Removing a handler that Awake never added leaves the event unchanged, so this is
            // harmless for items that were already loaded.
            _cellItemReference.CellItemLoaded -= HandleCellItemLoaded;
        }

        // ------------------
        // Public methods
        // ------------------
        public void Register()
        {
            // Without a live manager, either not awake yet or already destroyed, the registration
            // is dropped rather than queued.
            if (MeshMergeManager.Instance == null) { return; }

            for(int i = 0; i < _meshMergeComponents.Count; i++)
            {
                // Inactive objects are left out so hidden meshes are not baked into a combined
                // mesh; the manager's ReenableMerge registers a component that was never queued or
                // merged.
                if (_meshMergeComponents[i] != null && _meshMergeComponents[i].gameObject.activeInHierarchy)
                {
                    MeshMergeManager.Instance.Register(_meshMergeComponents[i]);
                }
            }
        }
    
        public void Unregister()
        {
            // Inactive components are still unregistered, so a merged mesh whose object was
            // deactivated still gives up its slot.
            if (MeshMergeManager.Instance == null) { return; }

            for(int i = 0; i < _meshMergeComponents.Count; i++)
            {
                if (_meshMergeComponents[i] != null)
                {
                    MeshMergeManager.Instance.Unregister(_meshMergeComponents[i]);
                }
            }
        }

        public void DisableMerge()
        {
            _hasDisabledMerge = true;
            DisableMergeRefCount++;

            for(int i = 0; i < _meshMergeComponents.Count; i++)
            {
                if (_meshMergeComponents[i] != null)
                {
                    _meshMergeComponents[i].DisableMerge();
                }
            }
        }

        public void ReenableMerge()
        {
            if (!_hasDisabledMerge)
            {
                // Only decrement if a disable has not happened.
                DisableMergeRefCount--;
                if (DisableMergeRefCount > 0) { return; }
                else if (DisableMergeRefCount < 0) { DisableMergeRefCount = 0; }
            }

            for(int i = 0; i < _meshMergeComponents.Count; i++)
            {
                if (_meshMergeComponents[i] != null)
                {
                    _meshMergeComponents[i].ReenableMerge();
                }
            }
        }
	}
}
