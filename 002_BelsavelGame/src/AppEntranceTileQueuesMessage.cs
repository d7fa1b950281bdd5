/*
 * Pairs the integers x and y with an ordered list of tile messages; the constructor creates the
 * list, so it is empty rather than null on a new instance.
 */
using System.Collections.Generic;
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Game
{
    [System.Serializable]
    [ProtoContract]
    public class AppEntranceTileQueuesMessage : ProtobufMessage
    {
        [ProtoMember(1)]
        public int x;

        [ProtoMember(2)]
        public int y;

        [ProtoMember(3)]
        public List<AppTileMessage> tileDescriptors;

        public AppEntranceTileQueuesMessage()
        {
            tileDescriptors = new List<AppTileMessage>();
        }
    }
}
