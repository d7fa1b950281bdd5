/*
 * Wraps the shared LevelProgressMessage for the app and exposes it through ILevelProgressMessage;
 * the constructor allocates it, so LevelProgress is not null on a new instance.
 */
using ProtoBuf;
using Belsavel.Core.Protobuf;
using Belsavel.Levels;

namespace Belsavel.Game
{
    [System.Serializable]
    [ProtoContract]
    public class AppLevelProgressMessage : ProtobufMessage, ILevelProgressMessage
    {
        [ProtoMember(1)]
        public LevelProgressMessage levelProgress;

        public AppLevelProgressMessage()
        {
            levelProgress = new LevelProgressMessage();
        }

        public LevelProgressMessage LevelProgress
        {
            get
            {
                return levelProgress;
            }
        }
    }
}
