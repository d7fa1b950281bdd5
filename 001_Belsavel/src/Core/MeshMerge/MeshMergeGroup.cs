/*
 * Holds the merge sets that share one material, layer and sorting layer under one group key,
 * putting each mesh into the first set with room and opening a new set when none fits. The chosen
 * set's index goes into the returned MergedMeshData, and the unmerge, disable and re-enable calls
 * use that index to reach the same set again, which relies on the list keeping its order.
 */
using System.Collections.Generic;

using UnityEngine;

namespace Belsavel.Core.MeshMerge
{
    public class MeshMergeGroup
    {
        public MeshMergeGroup(Material material, string groupKey, int groupLayer, string groupSortingLayerName)
        {
            GroupMaterial = material;
            GroupKey = groupKey;
            GroupLayer = groupLayer;
            GroupSortingLayerName = groupSortingLayerName;

            _mergeSets = new List<MeshMergeSet>();
            // The constructor always adds one empty set, so the first AddMeshFilter has a set to
            // try.
            CreateNewMeshMergeSet();
        }

        public bool AddMeshFilter(MeshFilter meshFilter, out MergedMeshData mergedData)
        {
            // i is declared outside the loop so it ends as the index of the set that fits, or
            // equal to Count when none does.
            int i = 0;
            for(; i < _mergeSets.Count; i++)
            {
                MeshMergeSet mergeSet = _mergeSets[i];
                if (mergeSet.CanAddMeshFilter(meshFilter))
                {
                    break;
                }
            }

            // Check if needs to create a new mergeset
            if (i >= _mergeSets.Count)
            {
                // Example: with one set holding 60,000 vertices and a 10,000-vertex mesh, 70,000
                // is over the cap, i ends at 1, and set 1 is created to take the mesh.
                CreateNewMeshMergeSet();
            }

            MeshMergeSet mergeSetToAddTo = _mergeSets[i];
            // A fresh empty set can still refuse the mesh, for instance when it has no shared mesh
            // or its vertex count alone reaches the cap; then no data is returned.
            if (mergeSetToAddTo.CanAddMeshFilter(meshFilter))
            {
                int vertOffset, vertCount;
                mergeSetToAddTo.AddMeshFilter(meshFilter, out vertOffset, out vertCount);

                mergedData = new MergedMeshData(GroupKey, i, vertOffset, vertCount);
                return true;
            }
                
            mergedData = null;
            return false;
        }

        public void UnmergeMergedMesh(MergedMeshData mergedData)
        {
            // The stored index is used directly, so it must still point at the set that accepted
            // the mesh.
            MeshMergeSet mergeSet = _mergeSets[mergedData.MergeSetIndex];
            if (mergeSet != null)
            {
                mergeSet.UnmergeMergedMesh(mergedData);
            }
        }

        public void DisableMerge(MergedMeshData mergedData)
        {
            MeshMergeSet mergeSet = _mergeSets[mergedData.MergeSetIndex];
            if (mergeSet != null)
            {
                mergeSet.DisableMerge(mergedData);
            }
        }

        public void ReenableMerge(MergedMeshData mergedData, MeshFilter meshFilter)
        {
            MeshMergeSet mergeSet = _mergeSets[mergedData.MergeSetIndex];
            if (mergeSet != null)
            {
                mergeSet.ReenableMerge(mergedData, meshFilter);
            }
        }

        /// <summary>
        /// Sets with nothing staged return at once, so merging every group costs work only in sets
        /// that gained meshes.
        /// </summary>
        public void Merge()
        {
            // Go through all merge sets
            for(int i = 0; i < _mergeSets.Count; i++)
            {
                MeshMergeSet mergeSet = _mergeSets[i];
                mergeSet.Merge();
            }
        }

        private MeshMergeSet CreateNewMeshMergeSet()
        {
            MeshMergeSet ret = new MeshMergeSet(GroupMaterial, GroupLayer, GroupSortingLayerName, GroupKey);
            _mergeSets.Add(ret);
            return ret;
        }

        private List<MeshMergeSet> _mergeSets = null;
        public List<MeshMergeSet> MergeSets { get { return _mergeSets; } }

        // Group merge data
        public Material GroupMaterial { get; private set; }
        public string GroupKey { get; private set; }
        public int GroupLayer { get; private set; }
        public string GroupSortingLayerName { get; private set; }
    }
}
