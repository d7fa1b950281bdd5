/*
 * Defines one level in a level graph: its id, the ids of child and parent levels, its energy cost,
 * region, page, a side-path flag and a display string. LevelData returns the instance itself for
 * callers working through ILevelDataMessage.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using Belsavel.Core.Protobuf;


namespace Belsavel.Levels
{
    [ProtoContract()]
	[Serializable]
    public class LevelDataMessage: ProtobufMessage, ILevelDataMessage
    {
        /// <summary>
        /// Both id lists start empty, so links can be added without null checks.
        /// </summary>
        public LevelDataMessage()
        {
            childIds = new List<int>();
            parentIds = new List<int>();
        }

        /// <summary>
        /// Copy constructor. The two id lists are copied into new lists, so editing the copy's
        /// links leaves other unchanged. It throws if other or either of its lists is null.
        /// </summary>
        public LevelDataMessage(LevelDataMessage other)
        {
            levelId = other.levelId;
            childIds = new List<int>(other.childIds);
            parentIds = new List<int>(other.parentIds);
            energyCost = other.energyCost;
            regionId = other.regionId;
            pageId = other.pageId;
            sidePathLevel = other.sidePathLevel;
            displayString = other.displayString;
        }

        [ProtoMember(1)]
        public int levelId;

        [ProtoMember(2)]
        public List<int> childIds;

        [ProtoMember(3)]
        public List<int> parentIds;

        [ProtoMember(4)]
        public int energyCost;

        [ProtoMember(5)]
        public int regionId;

        [ProtoMember(6)]
        public int pageId;

        [ProtoMember(7)]
        public bool sidePathLevel;

        [ProtoMember(8)]
        public string displayString;
        
        public LevelDataMessage LevelData
        {
            get { return this; }
        }
    }
}
