/*
 * Protobuf description of a tutorial. It holds ordered steps for before, during and after play, a
 * list of item ids, flags that hide the pause button, the replay button or the end-of-level
 * rewards, and a slot for a pre-game power-up.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using Belsavel.Core.Protobuf;
using Belsavel.Puzzle;

namespace Belsavel.Game
{
    [Serializable]
    [ProtoContract]
    public class TutorialMessage : ProtobufMessage
    {
        
#region Members
        
        [ProtoMember(1)]
        public List<TutorialStepMessage> preGameSteps;
	
        [ProtoMember(2)]
        public List<TutorialStepMessage> inGameSteps;
	
        [ProtoMember(3)]
        public List<TutorialStepMessage> postGameSteps;
	
        [ProtoMember(4)]
        public List<int> itemIds;
	
        [ProtoMember(5)]
        public bool disablePauseButton;
	
        [ProtoMember(6)]
        public bool disableReplayButton;
	
        /// <summary>
        /// Disable the rewards dialog at the end of the level.
        /// </summary>
        [ProtoMember(7)]
        public bool disableEndGameBonus;
	
        [ProtoMember(8)]
        public TileSlotMessage preGamePowerUpSlot;
	
#endregion
        
        
#region Constructors
        
        public TutorialMessage()
        {
            // All four lists are created here, so a newly built message holds empty lists rather
            // than null. preGamePowerUpSlot is left null.
            preGameSteps = new List<TutorialStepMessage>();
            inGameSteps = new List<TutorialStepMessage>();
            postGameSteps = new List<TutorialStepMessage>();
            itemIds = new List<int>();
        }
        
#endregion
        
    }
}
