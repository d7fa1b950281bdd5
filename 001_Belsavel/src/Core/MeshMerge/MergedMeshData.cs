/*
 * Records where one source mesh's vertices sit inside a combined mesh: the group key and set index
 * that locate the set, plus the offset and count of its vertex slot.
 */
namespace Belsavel.Core.MeshMerge
{
	public class MergedMeshData
    {
        public MergedMeshData(string mergeGroupKey, int mergeSetIndex, int vertexOffset, int vertexCount)
        {
            MergeGroupKey = mergeGroupKey;
            MergeSetIndex = mergeSetIndex;
            VertexOffset = vertexOffset;
            VertexCount = vertexCount;
        }

        public string MergeGroupKey { get; private set; }
        public int MergeSetIndex { get; private set; }
        public int VertexOffset { get; private set; }
        public int VertexCount { get; private set; }

        // Method to update offset in case sorting is done inside
        // MergeSet.
        public void UpdateVertexOffset(int vertexOffset)
        {
            // RecreateFromMergedDatas rewrites this after a rebuild packs the surviving meshes
            // from offset zero.
            this.VertexOffset = vertexOffset;
        }
    }
}
