/*
 * Promotion entry with a priority, several image paths, a game name and short name, a points
 * value, and install data (URL, app id, app handler).
 */
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Energy
{
    [ProtoContract]
    public class OutOfEnergyPromotionMessage : ProtobufMessage
    {
        [ProtoMember(1)]
        public int priority;

        [ProtoMember(2)]
        public string imagePath;

        [ProtoMember(3)]
        public string iconImage;

        [ProtoMember(4)]
        public string titleImage;

        [ProtoMember(5)]
        public string gameName;

        [ProtoMember(6)]
        public string shortName;

        [ProtoMember(7)]
        public int points;

        /// <summary>
        /// installUrl, appId and appHandler are plain strings; this message neither checks nor
        /// parses them.
        /// </summary>
        [ProtoMember(8)]
        public string installUrl;

        [ProtoMember(9)]
        public string appId;

        [ProtoMember(10)]
        public string appHandler;
    }
}
