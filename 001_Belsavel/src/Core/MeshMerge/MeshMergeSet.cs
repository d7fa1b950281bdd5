/*
 * Builds one combined mesh on a holder object from staged MeshFilters under a vertex cap, treating
 * each source mesh as a slot of consecutive vertices. AddMeshFilter only reserves an offset and
 * stages the filter; Merge later combines the current mesh first with everything staged after it.
 * DisableMerge and ReenableMerge edit vertices inside a slot, and UnmergeMergedMesh also counts
 * them as deleted until RecreateFromMergedDatas packs the listed meshes into a fresh mesh.
 */
using System.Collections.Generic;

using UnityEngine;

namespace Belsavel.Core.MeshMerge
{
	public class MeshMergeSet
    {
        /// <summary>
        /// CanAddMeshFilter keeps the running total strictly below this value.
        /// </summary>
        public const int MAX_VERTS_PER_MERGE_SET = 65534;

        public Transform MergedHolder { get; private set; }
        public MeshFilter CombinedMeshFilter { get; private set; }

        /// <summary>
        /// Includes staged and deleted vertices; it drops only when RecreateFromMergedDatas
        /// subtracts the deleted count.
        /// </summary>
        public int TotalVertexCount { get; private set; }
        /// <summary>
        /// Raised only by UnmergeMergedMesh; the manager's Update compares it with TotalVertexCount
        /// to decide on a rebuild.
        /// </summary>
        public int DeletedVertexCount { get; private set; }

        // A mesh merge set is always within 65,534 verts.
        public MeshMergeSet(Material material, int layer, string sortingLayerName, string groupKey)
        {
            _meshFiltersStagedForMerge = new HashSet<MeshFilter>();

            // Needs MeshMergeManager.Instance, so sets can be created only while a manager is
            // alive.
            MergedHolder = Object.Instantiate(MeshMergeManager.Instance.MergedHolderPrefab).transform;
            MergedHolder.parent = MeshMergeManager.Instance.MergedHoldersParent.transform;
            MergedHolder.gameObject.GetOrAddComponent<MeshRenderer>().sharedMaterial = material;
            // The combined mesh lives in the prefab's MeshFilter; DisableMerge returns early when
            // there is none.
            CombinedMeshFilter = MergedHolder.gameObject.GetComponent<MeshFilter>();

            MergedHolder.gameObject.SetLayerRecursively(layer, null);
            MergedHolder.gameObject.SetSortingLayerInChildren(sortingLayerName);

            MergedHolder.gameObject.name = string.Format("Merged_{0}", groupKey);
        }

        public bool CanAddMeshFilter(MeshFilter meshFilter)
        {
            // The long cast keeps the sum from overflowing. Example: with 65,000 vertices counted,
            // a 533-vertex mesh fits (65,533) but a 534-vertex one does not (65,534).
            return (!_meshFiltersStagedForMerge.Contains(meshFilter) && meshFilter.sharedMesh != null && ((long)TotalVertexCount + meshFilter.sharedMesh.vertexCount) < MAX_VERTS_PER_MERGE_SET);
        }
    
        public void AddMeshFilter(MeshFilter meshFilter, out int vertexOffset, out int vertexCount)
        {
            // MeshMergeGroup checks CanAddMeshFilter before calling, so this branch only guards
            // direct calls; a refused filter gets offset and count zero and is not staged.
            if(!CanAddMeshFilter(meshFilter))
            {
                vertexOffset = 0;
                vertexCount = 0;
                return;
            }

            _meshFiltersStagedForMerge.Add(meshFilter);

            // The offset is the running total, so slots are laid out in the order meshes are
            // added. Example: adding 100 then 200 vertices to an empty set gives offsets 0 and 100
            // and a total of 300.
            vertexOffset = TotalVertexCount;
            vertexCount = meshFilter.sharedMesh.vertexCount;

            TotalVertexCount += meshFilter.sharedMesh.vertexCount;
        }

        public void UnmergeMergedMesh(MergedMeshData mergedData)
        {
            DisableMerge(mergedData);
            // Counting happens only here, not in DisableMerge, so a disable can be undone while an
            // unmerged slot waits for a rebuild.
            DeletedVertexCount += mergedData.VertexCount;
        }

        public void DisableMerge(MergedMeshData mergedData)
        {
            if (CombinedMeshFilter == null) { return; }

            Mesh merged = CombinedMeshFilter.sharedMesh;

            int vertOffset = mergedData.VertexOffset;
            int vertCount = mergedData.VertexCount;

            // A slot past the end of the current combined mesh, such as one staged but not merged
            // yet, is left alone.
            if (merged.vertexCount < (vertOffset + vertCount)) { return; }

            Vector3[] currentVerts = merged.vertices;
            for (int j = 0; j < vertCount; j++)
            {
                // Moving every vertex of the slot to the origin collapses its triangles to a
                // point, hiding that mesh while the index buffer stays as it is.
                currentVerts[vertOffset + j] = Vector3.zero;
            }
            // Mesh.vertices returns a copy, so the edited array must be assigned back.
            merged.vertices = currentVerts;
        }

        public void ReenableMerge(MergedMeshData mergedData, MeshFilter meshFilter)
        {
            Mesh merged = CombinedMeshFilter.sharedMesh;

            int vertOffset = mergedData.VertexOffset;
            int vertCount = mergedData.VertexCount;

            // The source mesh must still have exactly the slot's vertex count, or its positions
            // would spill into neighbouring slots.
            if(meshFilter == null || vertCount != meshFilter.sharedMesh.vertexCount || merged.vertexCount < (vertOffset + vertCount)) { return; }

            // Get original mesh's local-to-world matrix
            Vector3[] currentVerts = merged.vertices;
            Matrix4x4 localToWorldMatrix = meshFilter.gameObject.transform.localToWorldMatrix;
            Vector3[] verts = meshFilter.sharedMesh.vertices;
            for (int j = 0; j < meshFilter.sharedMesh.vertexCount; j++)
            {
                // Vertices are written in world space, the same space Merge bakes them into
                // through each filter's localToWorldMatrix.
                currentVerts[vertOffset + j] = localToWorldMatrix.MultiplyPoint3x4(verts[j]);
            }
            merged.vertices = currentVerts;
        }

        public void Merge()
        {
            // With nothing staged the existing combined mesh is kept as it is.
            if (_meshFiltersStagedForMerge.Count == 0)
            {
                return;
            }

            List<MeshFilter> meshFilters = new List<MeshFilter>();
            
            // Listing the current combined mesh first keeps already merged vertices at the front,
            // ahead of newly staged meshes.
            if (CombinedMeshFilter != null && CombinedMeshFilter.sharedMesh != null)
            {
                meshFilters.Add(CombinedMeshFilter);
            }

            HashSet<MeshFilter>.Enumerator enumerator = _meshFiltersStagedForMerge.GetEnumerator();
            while (enumerator.MoveNext())
            {
                MeshFilter meshFilter = enumerator.Current;
                meshFilters.Add(meshFilter);
            }

            CombineInstance[] combineInstances = new CombineInstance[meshFilters.Count];

            for (int i = 0; i < meshFilters.Count; i++)
            {
                combineInstances[i].mesh = meshFilters[i].sharedMesh;
                combineInstances[i].transform = meshFilters[i].gameObject.transform.localToWorldMatrix;
            }

            // The old mesh is one of the combine inputs, so it is destroyed only after
            // CombineMeshes has copied it.
            Mesh previousMesh = CombinedMeshFilter.sharedMesh;
            // Assigning a new Mesh to .mesh replaces the holder's mesh, and sharedMesh then
            // returns that new mesh.
            CombinedMeshFilter.mesh = new Mesh();
            CombinedMeshFilter.sharedMesh.CombineMeshes(combineInstances);
            CombinedMeshFilter.sharedMesh.RecalculateBounds();
            // MarkDynamic hints that vertices will be rewritten often, as DisableMerge and
            // ReenableMerge do.
            CombinedMeshFilter.sharedMesh.MarkDynamic();
            if (previousMesh != null) { Object.Destroy(previousMesh); }

            // Clearing lets the same filters be staged again for a later merge.
            _meshFiltersStagedForMerge.Clear();
        }

        // This gets expensive, try to avoid using this
        public void RecreateFromMergedDatas(Dictionary<MeshFilter, MergedMeshData> mergedMeshDatas)
        {
            // Without a combined mesh there is nothing to rebuild, and the map is ignored.
            if (CombinedMeshFilter != null && CombinedMeshFilter.sharedMesh != null)
            {
                CombineInstance[] combineInstances = new CombineInstance[mergedMeshDatas.Count];

                int overallVertOffset = 0;
                
                int currentCombineInstancesIndex = 0;

                Dictionary<MeshFilter, MergedMeshData>.Enumerator enumerator = mergedMeshDatas.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    MeshFilter meshFilter = enumerator.Current.Key;
                    MergedMeshData mergedMeshData = enumerator.Current.Value;
                    
                    combineInstances[currentCombineInstancesIndex].mesh = meshFilter.sharedMesh;
                    combineInstances[currentCombineInstancesIndex].transform = meshFilter.gameObject.transform.localToWorldMatrix;

                    // Offsets are reassigned in enumeration order. Example: surviving meshes of
                    // 100 and 200 vertices get offsets 0 and 100, closing the gaps left by
                    // unmerged ones.
                    mergedMeshData.UpdateVertexOffset(overallVertOffset);

                    overallVertOffset += meshFilter.sharedMesh.vertexCount;
                    currentCombineInstancesIndex += 1;
                }

                // Subtracting the deleted count and resetting it keeps Update from rebuilding this
                // set again until new deletions build up.
                TotalVertexCount -= DeletedVertexCount;
                DeletedVertexCount = 0;

                Mesh previousMesh = CombinedMeshFilter.sharedMesh;
                CombinedMeshFilter.mesh = new Mesh();
                CombinedMeshFilter.sharedMesh.CombineMeshes(combineInstances);
                CombinedMeshFilter.sharedMesh.RecalculateBounds();
                CombinedMeshFilter.sharedMesh.MarkDynamic();
                Object.Destroy(previousMesh);
            }
        }

        private HashSet<MeshFilter> _meshFiltersStagedForMerge = null;
    }
}
