using Belsavel.Core.Protobuf;
using UnityEngine;

namespace Belsavel.DecorationNodes {
    /// <summary>
    /// Describes one placement spot: a fixed node id, a random pick by type, or a player's choice
    /// at an index.
    /// </summary>
    public class DecorationNodeSpecifier {
        public enum NodeSpecifierType {
            EXACT,
            TYPE,
            USER_DEFINED,
        };
        public NodeSpecifierType specifierType;

        /// <summary>
        /// Stays -1 for type-based spots, because the parser only sets it for exact ones.
        /// </summary>
        public int nodeId;

        public string nodeType;
        // the quantity of this node type for this owner, subsequent games use this number as the index to get
        // the object they care about
        public int nodeIndex;

        public Transform parentTransform;

        public DecorationNodeSpecifier (NodeSpecifierType nodeSpecifierType, int nodeId, string nodeType, int nodeIndex, Transform parentTransform) {
            // Every case is accepted unchanged; the fields below are stored as given.
            switch (nodeSpecifierType) {
            case NodeSpecifierType.EXACT:
                break;
            case NodeSpecifierType.TYPE:
                break;
            case NodeSpecifierType.USER_DEFINED:
                break;
            }
            specifierType = nodeSpecifierType;
            this.nodeId = nodeId;
            this.nodeType = nodeType;
            this.nodeIndex = nodeIndex;
            this.parentTransform = parentTransform;
        }
    }// class DecorationNodeSpecifier
}// namespace Belsavel.DecorationNodes
