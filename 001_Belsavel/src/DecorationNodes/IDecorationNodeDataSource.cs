/*
 * Returns a decoration node message by id, and a random node id for a type string, with a nullable
 * seed and result.
 */
namespace Belsavel.DecorationNodes {
    public interface IDecorationNodeDataSource {
        IDecorationNodeMessage GetDecorationNodeMessageForNodeId(int nodeId);

        int? GetRandomNodeIdForNodeType(string nodeType, ulong? randomSeed);
    }
}
