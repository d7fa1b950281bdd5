/*
 * Batches MeshRenderers into combined meshes: Register queues components, and a coroutine waits a
 * fixed delay after the latest new registration, then sorts each queued mesh into a group keyed by
 * shader, texture, layer, sorting layer and a coarse XZ grid cell, stages it in a set and builds
 * the combined meshes. _merged maps each component to its vertex slot so Unregister, DisableMerge
 * and ReenableMerge can zero or restore that slot and toggle the original renderer. Update
 * periodically rebuilds sets where many vertices were unregistered. Awake publishes the instance
 * through Instance, which sets need at construction.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

namespace Belsavel.Core.MeshMerge
{
	public class MeshMergeManager : MonoBehaviour
    {
        private static MeshMergeManager _instance;

        public static MeshMergeManager Instance { get; private set; }
        /// <summary>
        /// Set once the application starts quitting; nothing here resets it.
        /// </summary>
        public static bool IsApplicationQuitting { get; private set; }

        public GameObject MergedHolderPrefab
        {
            get
            {
                return _mergeHolderPrefab;
            }
        }
        public Transform MergedHoldersParent
        {
            get
            {
                return _mergedHoldersParent;
            }
        }

        /// <summary>
        /// Seconds DelayedMerge waits before merging; each new registration restarts this wait.
        /// </summary>
        [SerializeField]
        private float MIN_TIME_BETWEEN_MERGES = 3.0f;
        /// <summary>
        /// Fraction of a set's vertices that may be deleted before Update rebuilds it; 0.4 means 40
        /// percent.
        /// </summary>
        [SerializeField]
        private float MAX_PERCENTAGE_DELETED_COUNT_PER_MERGESET = 0.4f;
        /// <summary>
        /// Update acts only on frames whose Time.frameCount is a multiple of this value.
        /// </summary>
        private int NUMBER_OF_FRAMES_TO_SKIP_BETWEEN_DELETION_CHECK = 60; // Provides check less than once a second.

        // Grouping needs to pass these thresholds.
        [SerializeField]
        private Vector2 _boundCheckOrigin;
        /// <summary>
        /// Together with _boundCheckOrigin this defines the grid used in the group key; each
        /// Vector2's x pairs with world x and its y with world z.
        /// </summary>
        [SerializeField]
        private Vector2 _maxBoundsForMergeGroup;

        /// <summary>
        /// Keyed by the string from GetGroupKeyForMaterialAndPosition; groups are added here and
        /// never removed.
        /// </summary>
        private Dictionary<string, MeshMergeGroup> _mergeGroups = new Dictionary<string, MeshMergeGroup>();

        /// <summary>
        /// Components waiting for the next DelayedMerge; the HashSet keeps repeated Register calls
        /// from queuing one component twice.
        /// </summary>
        private HashSet<MeshMergeComponent> _pendingDelayedMerge = new HashSet<MeshMergeComponent>();
        /// <summary>
        /// An entry stays while its component is disabled and is removed only by Unregister, so
        /// presence means the component owns a slot, not that it is visible.
        /// </summary>
        private Dictionary<MeshMergeComponent, MergedMeshData> _merged = new Dictionary<MeshMergeComponent, MergedMeshData>();

        [SerializeField]
        private GameObject _mergeHolderPrefab;
        [SerializeField]
        private Transform _mergedHoldersParent;

        private void OnApplicationQuit()
        {
            IsApplicationQuitting = true;
        }

        private void Awake()
        {
            // A later instance's Awake replaces Instance, and any instance's OnDestroy sets it to
            // null.
            Instance = this;
        }

        private void OnDestroy()
        {
            Instance = null;
            // Stopping coroutines drops a waiting DelayedMerge, so components still queued are not
            // merged.
            StopAllCoroutines();
        }

        private void Update()
        {
            // Simulation of garbage collection every so often
            // to prevent memory leaks

            if (Time.frameCount % NUMBER_OF_FRAMES_TO_SKIP_BETWEEN_DELETION_CHECK == 0)
            {
                // Go through each merge group in each mergeset to 
                // remake mergesets based on current delete count.
                Dictionary<string, MeshMergeGroup>.Enumerator enumeratorMergeGroups = _mergeGroups.GetEnumerator();
                while (enumeratorMergeGroups.MoveNext())
                {
                    MeshMergeGroup mergeGroup = enumeratorMergeGroups.Current.Value;
                    // Only unregistered vertices count as deleted; disabled slots add nothing to
                    // DeletedVertexCount.
                    for (int i = 0; i < mergeGroup.MergeSets.Count; i++)
                    {
                        MeshMergeSet mergeSet = mergeGroup.MergeSets[i];
                        // Example: a set of 20,000 vertices with 8,000 unregistered meets 8,000 >=
                        // 20,000 × 0.4 and the 13106.8 minimum, so it is rebuilt; a set of 10,000
                        // vertices is never rebuilt however much of it is deleted.
                        if (mergeSet.DeletedVertexCount >= (mergeSet.TotalVertexCount * MAX_PERCENTAGE_DELETED_COUNT_PER_MERGESET)
                            && mergeSet.TotalVertexCount >= 13106.8f)
                        {
                            // Remake
                            RemakeMergeSetInMergeGroup(mergeGroup, i);
                        }
                    }
                }
            }
        }

        // Public methods
        public void Register(MeshMergeComponent meshMergeComponent)
        {
            // A component already queued is ignored, so it does not restart the timer.
            if (!_pendingDelayedMerge.Contains(meshMergeComponent))
            {
                _pendingDelayedMerge.Add(meshMergeComponent);
                // StopAllCoroutines cancels the running wait, so merging happens
                // MIN_TIME_BETWEEN_MERGES after the last new registration; registrations arriving
                // closer together than that keep postponing it.
                StopAllCoroutines();
                StartCoroutine(DelayedMerge(MIN_TIME_BETWEEN_MERGES));
            }
        }

        public void Unregister(MeshMergeComponent meshMergeComponent)
        {
            // A queued component is just dropped, since nothing was built for it yet.
            if (_pendingDelayedMerge.Contains(meshMergeComponent))
            {
                _pendingDelayedMerge.Remove(meshMergeComponent);
            }
            else if (_merged.ContainsKey(meshMergeComponent))
            {
                MeshRenderer meshRenderer = meshMergeComponent.OriginalMeshRenderer;
                MergedMeshData mergedMeshData = _merged[meshMergeComponent];
				
                MeshMergeGroup mergeGroup = GetGroupForGroupKey(mergedMeshData.MergeGroupKey);
                if (mergeGroup != null)
                {
                    // UnmergeMergedMesh zeroes the slot's vertices and adds them to the set's
                    // deleted count, which Update checks; the slot stays in the combined mesh
                    // until a rebuild.
                    mergeGroup.UnmergeMergedMesh(mergedMeshData);
                    if (meshRenderer != null)
                    {
                        meshRenderer.enabled = true; // Ensure original mesh renderer is enabled
                    }
                }

                // The entry is removed even when the group is missing, so the component can be
                // registered again from scratch.
                _merged.Remove(meshMergeComponent);
            }
        }

        /// <summary>
        /// True only when the component has a recorded slot and its group still exists; a disabled
        /// component still counts as merged.
        /// </summary>
        public bool IsMerged(MeshMergeComponent meshMergeComponent)
        {
            if(_merged.ContainsKey(meshMergeComponent))
            {
                MergedMeshData mergedMeshData = _merged[meshMergeComponent];
            
                MeshMergeGroup mergeGroup = GetGroupForGroupKey(mergedMeshData.MergeGroupKey);
                if(mergeGroup != null)
                {
                    return true;
                }
            }

            return false;
        }

        public void DisableMerge(MeshMergeComponent meshMergeComponent)
        {
            if (_pendingDelayedMerge.Contains(meshMergeComponent))
            {
                // Still pending - order matters!
                // Do not disable because DisableMerge was probably called first.
                // Remove from pending to avoid merge.
                _pendingDelayedMerge.Remove(meshMergeComponent);
            }
            else if (_merged.ContainsKey(meshMergeComponent))
            {
                MeshRenderer meshRenderer = meshMergeComponent.OriginalMeshRenderer;
                // The _merged entry is kept, so ReenableMerge can restore this same slot later.
                MergedMeshData mergedMeshData = _merged[meshMergeComponent];

                MeshMergeGroup mergeGroup = GetGroupForGroupKey(mergedMeshData.MergeGroupKey);
                if (mergeGroup != null)
                {
                    // The slot is zeroed without being counted as deleted, so disabled meshes
                    // never cause a rebuild in Update.
                    mergeGroup.DisableMerge(mergedMeshData);
                    if (meshRenderer != null)
                    {
                        meshRenderer.enabled = true; // Ensure original mesh renderer is enabled
                    }
                }
                
            }
        }

        public void ReenableMerge(MeshMergeComponent meshMergeComponent)
        {
            if (_pendingDelayedMerge.Contains(meshMergeComponent))
            {
                // Merging is still pending, nothing to reenable.
                return;
            }

            if(_merged.ContainsKey(meshMergeComponent))
            {
                MeshRenderer meshRenderer = meshMergeComponent.OriginalMeshRenderer;
                MergedMeshData mergedMeshData = _merged[meshMergeComponent];

                MeshMergeGroup mergeGroup = GetGroupForGroupKey(mergedMeshData.MergeGroupKey);
                if (mergeGroup != null)
                {
                    if (meshRenderer != null)
                    {
                        // The slot is refilled from the renderer's MeshFilter at its current world
                        // transform, so a mesh that moved while disabled shows up at its new
                        // position.
                        mergeGroup.ReenableMerge(mergedMeshData, meshRenderer.gameObject.GetComponent<MeshFilter>());
                        meshRenderer.enabled = false; // Ensure original mesh renderer is disabled
                    }
                }
            }
            else
            {
                // Not yet pending or merged, so add to pending to merge.
                // Likely just didn't get registered while Merge was disabled.
                Register(meshMergeComponent);
            }
        }

        // Private methods
        // Helper function to form group key from MeshRenderer
        private string GetGroupKeyForMaterialAndPosition(Material material, Vector3 position, int layer, string sortingLayer)
        {          
            string retVal = material.shader.name;
            if(material.mainTexture != null)
            {
                retVal += material.mainTexture.name;
            }

            retVal += $"{UnityEngine.LayerMask.LayerToName(layer)},{sortingLayer}:";
            
            // Each axis is shifted by the origin, truncated to an integer, divided by the bound
            // and rounded up. Example: origin (0,0), bounds (50,50), x = 120 and z = 10 give 2.4 →
            // 3 and 0.2 → 1, so the key ends in "3,1".
            float xPosClamped = Mathf.Ceil((int)((position.x) - _boundCheckOrigin.x) / _maxBoundsForMergeGroup.x);
            float zPosClamped = Mathf.Ceil((int)((position.z) - _boundCheckOrigin.y) / _maxBoundsForMergeGroup.y);
            retVal += xPosClamped.ToString() + "," + zPosClamped.ToString();

            return retVal;
        }
        
        private MeshMergeGroup GetGroupForMeshRenderer(MeshRenderer meshRenderer, bool create = false)
        {
            // A renderer without a material gets no group, and DelayedMerge then leaves it
            // unmerged.
            if (meshRenderer.sharedMaterial == null) { return null; }

            string groupKey = GetGroupKeyForMaterialAndPosition(meshRenderer.sharedMaterial, meshRenderer.transform.position, meshRenderer.gameObject.layer, meshRenderer.sortingLayerName);
            if(_mergeGroups.ContainsKey(groupKey))
            {
                return _mergeGroups[groupKey];
            }
            else if(create)
            {
                // The new group takes this renderer's material, layer and sorting layer for every
                // set it creates.
                MeshMergeGroup newGroup = new MeshMergeGroup(meshRenderer.sharedMaterial, groupKey, meshRenderer.gameObject.layer, meshRenderer.sortingLayerName);
                _mergeGroups[groupKey] = newGroup;
                return newGroup;
            }

            return null;
        }

        private MeshMergeGroup GetGroupForGroupKey(string groupKey)
        {
            MeshMergeGroup group = null;
            // TryGetValue leaves group null when the key is absent, so callers test for null.
            _mergeGroups.TryGetValue(groupKey, out group);

            return group;
        }

        private IEnumerator DelayedMerge(float delaySeconds)
        {
            // Register may stop this coroutine during the wait and start a fresh one.
            yield return new WaitForSeconds(delaySeconds);

            HashSet<MeshMergeComponent>.Enumerator enumerator = _pendingDelayedMerge.GetEnumerator();
            while (enumerator.MoveNext())
            {
                MeshMergeComponent meshMergeComponent = enumerator.Current;

                MeshRenderer meshRenderer = meshMergeComponent.OriginalMeshRenderer;
                MeshFilter meshFilter = meshMergeComponent.OriginalMeshFilter;
                if (meshFilter == null) { continue; } // This would make a better assert check than a direct return

                // Check to see if merge group exists for specific parameters
                // Create merge group if needed
                MeshMergeGroup mergeGroup = GetGroupForMeshRenderer(meshRenderer, true);
                if (mergeGroup != null)
                {
                    // Merge group exists or is newly created - add meshRenderer to it
                    MergedMeshData mergedData = null;
                    // Only a successful add records the slot and hides the original renderer; a
                    // refused mesh is still cleared from the queue below and keeps drawing itself.
                    if (mergeGroup.AddMeshFilter(meshFilter, out mergedData) && mergedData != null)
                    {
                        _merged[meshMergeComponent] = mergedData;
                        meshRenderer.enabled = false; // Ensure original mesh renderer is disabled
                    }
                }
            }

            // Do the actual merging per merge group
            Dictionary<string, MeshMergeGroup>.Enumerator enumeratorMergeGroups = _mergeGroups.GetEnumerator();
            // Every group is merged after staging, because staging only reserves offsets and the
            // combined meshes change only here.
            while (enumeratorMergeGroups.MoveNext())
            {
                MeshMergeGroup meshMergeGroup = enumeratorMergeGroups.Current.Value;
                meshMergeGroup.Merge();
            }

            // Clearing comes after the loop because changing a HashSet while enumerating it
            // throws.
            _pendingDelayedMerge.Clear();
        }

        private void RemakeMergeSetInMergeGroup(MeshMergeGroup mergeGroup, int mergeSetIndex)
        {
            // Keyed by the original MeshFilter so the set can re-read each mesh and its current
            // transform; the MergedMeshData values are the same objects held in _merged, so offset
            // updates reach them.
            Dictionary<MeshFilter, MergedMeshData> mergedMeshDatas = new Dictionary<MeshFilter, MergedMeshData>();
            Dictionary<MeshMergeComponent, MergedMeshData>.Enumerator enumerator = _merged.GetEnumerator();
            while (enumerator.MoveNext())
            {
                MeshMergeComponent meshMergeComponent = enumerator.Current.Key;
                MergedMeshData meshMergedData = enumerator.Current.Value;
                // Disabled components are still in _merged and so are included in the rebuild.
                if (meshMergedData.MergeGroupKey == mergeGroup.GroupKey && meshMergedData.MergeSetIndex == mergeSetIndex)
                {
                    MeshFilter meshFilter = meshMergeComponent.OriginalMeshFilter;
                    mergedMeshDatas.Add(meshFilter, meshMergedData);
                }
            }

            MeshMergeSet mergeSet = mergeGroup.MergeSets[mergeSetIndex];
            mergeSet.RecreateFromMergedDatas(mergedMeshDatas);
        }
    }
}
