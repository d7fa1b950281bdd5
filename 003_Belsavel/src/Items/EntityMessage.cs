namespace Belsavel.Items
{
    /// <summary>
    /// This message defines the archtype for entity item (prefab name + list of game object names for special parts).
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract]
    public class EntityMessage : Belsavel.Core.Protobuf.ProtobufMessage
    {
        /// <summary>
        /// This is the itemId that the entity will reference.
        /// </summary>
        [ProtoBuf.ProtoMember(1)]
        public int entityId;

        /// <summary>
        /// The name of the prefab that will be loaded to configure the entity.
        /// </summary>
        [ProtoBuf.ProtoMember(2)]
        public string archetypePrefabName;

        /// <summary>
        /// The names of the game objects that will get copied over some configuration warehouse in the entity view.
        /// </summary>
        [ProtoBuf.ProtoMember(3)]
        public string[] gameObjectNamesToCopy = new string[0];
    }
}
