/*
 * Protobuf message for a dialog: a content type, x and y pairs for the portrait, retina portrait,
 * tablet landscape and tablet portrait layouts, two text fields, a video name and a list of image
 * names.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using Belsavel.Core.Protobuf;

namespace Belsavel.Game
{
    [ProtoContract]
    [Serializable]
    public class TutorialComponentDialogMessage : ProtobufMessage
    {
        /// <summary>
        /// protobuf-net stores this enum field as its integer value.
        /// </summary>
        [ProtoMember(1)]
        public TutorialContentType contentType;
        
        [ProtoMember(2)]
        public int portraitX;
        
        [ProtoMember(3)]
        public int portraitY;
        
        [ProtoMember(4)]
        public int retinaPortraitX;
        
        [ProtoMember(5)]
        public int retinaPortraitY;
        
        [ProtoMember(6)]
        public int tabletLandscapeX;
        
        [ProtoMember(7)]
        public int tabletLandscapeY;
        
        [ProtoMember(8)]
        public int tabletPortraitX;
        
        [ProtoMember(9)]
        public int tabletPortraitY;
        
        [ProtoMember(10)]
        public string text;
        
        [ProtoMember(11)]
        public string headerText;
        
        [ProtoMember(12)]
        public string dialogVideo;
        
        /// <summary>
        /// The constructor leaves this list null, so readers must check it before use.
        /// </summary>
        [ProtoMember(13)]
        public List<string> dialogSequenceImages;
        
        public TutorialComponentDialogMessage() {}
    }
}
