using System;
using System.Collections.Generic;
using ProtoBuf;
using Belsavel.Core.Protobuf;
using Belsavel.Puzzle;

namespace Belsavel.Game
{
    /// <summary>
    /// One tutorial step: what it does, which components it shows, its timing and the board slots
    /// it highlights.
    /// </summary>
    [Serializable]
    [ProtoContract]
    public class TutorialStepMessage : ProtobufMessage
    {
        
#region Members
        
        [ProtoMember(1)]
        public TutorialActionMessage action;
	
        [ProtoMember(2)]
        public TutorialComponentsMessage components;
	
        /// <summary>
        /// The delay before running the tutorial step, for example to wait for an animation.
        /// </summary>
        [ProtoMember(3)]
        public float stepDelay;
	
        /// <summary>
        /// The delay before running the next tutorial step.
        /// </summary>
        [ProtoMember(4)]
        public float interDialogDelay;
	
        [ProtoMember(5)]
        public List<TileSlotMessage> slotsToHighlight;
	
#endregion
        
        
#region Constructors
        
        /// <summary>
        /// Nested messages and the slot list are created here so a step with no such fields still
        /// has usable, empty members.
        /// </summary>
        public TutorialStepMessage()
        {
            action = new TutorialActionMessage();
            components = new TutorialComponentsMessage();
            slotsToHighlight = new List<TileSlotMessage>();
        }
        
#endregion
        
    }
}
