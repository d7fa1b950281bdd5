/*
 * Gets and sets the node id at a user-defined node index; the getter returns a nullable int.
 */
namespace Belsavel.DecorationNodes {
    public interface IUserDefinedNodesDataSource {
        int? GetNodeIdForUserDefinedNodeAtIndex(int nodeIndex);

        void SetNodeIdForUserDefinedNodeAtIndex(int nodeIndex, int nodeId);

    }

}
