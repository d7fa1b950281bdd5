/*
 * Protobuf tooltip for a tutorial that holds its text and a separate x and y position for four
 * layouts: portrait, retina portrait, tablet landscape and tablet portrait. Unset positions read
 * as zero.
 */
using System;
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Game
{
    [Serializable]
    [ProtoContract]
    public class TutorialComponentTooltipMessage : ProtobufMessage
    {
        
#region Members
        
        [ProtoMember(1)]
        public int portraitX;
	
        [ProtoMember(2)]
        public int portraitY;
	
        [ProtoMember(3)]
        public int retinaPortraitX;
	
        [ProtoMember(4)]
        public int retinaPortraitY;
	
        [ProtoMember(5)]
        public int tabletLandscapeX;
	
        [ProtoMember(6)]
        public int tabletLandscapeY;
	
        [ProtoMember(7)]
        public int tabletPortraitX;
	
        [ProtoMember(8)]
        public int tabletPortraitY;
	
        [ProtoMember(9)]
        public string text;
	
#endregion
        
    }
}
