/*
 * Protobuf message holding a list of TileSlotMessage key points, an integer pointerAction and an
 * image name.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using Belsavel.Core.Protobuf;
using Belsavel.Puzzle;

namespace Belsavel.Game
{
    [ProtoContract]
    [Serializable]
    public class TutorialComponentArrowMessage : ProtobufMessage
    {
        [ProtoMember(1)]
        public List<TileSlotMessage> keyPoints;
        
        [ProtoMember(2)]
        public int pointerAction;
        
        [ProtoMember(3)]
        public string imageName;
        
        /// <summary>
        /// Starts keyPoints as an empty list, so callers can add to it without a null check.
        /// </summary>
        public TutorialComponentArrowMessage()
        {
            keyPoints = new List<TileSlotMessage>();
        }
    }
}
