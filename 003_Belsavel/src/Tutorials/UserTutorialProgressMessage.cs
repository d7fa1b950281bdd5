/*
 * Tracks a user's place in one tutorial: tutorial id, current step id, and an integer state
 * exposed as a TutorialProgressState enum with two query helpers.
 */
using System;
using ProtoBuf;
using Belsavel.Core.Protobuf;
using UnityEngine;

namespace Belsavel.Tutorials
{
    [Serializable]
    [ProtoContract]
    public class UserTutorialProgressMessage : ProtobufMessage
    {      
        // For ProtoBuf serialization
        public UserTutorialProgressMessage() : base() {}

        [ProtoMember(1)]
        public int tutorialId;
        
        [ProtoMember(2)]
        public int stepId;        

        /// <summary>
        /// Stored as an int under the schema name "state"; the State property is the typed view
        /// over it and casts without range checks.
        /// </summary>
        [ProtoMember(3, Name="state")]
        [SerializeField]
        public int _state;   
        
        public TutorialProgressState State
        {
            get { return (TutorialProgressState)_state; }
            set { _state = (int)value; }
        }

        public bool IsInProgress()
        {
            // Only Started counts as in progress; no single value is both in progress and
            // completed or skipped.
            return State == TutorialProgressState.Started;
        }

        public bool IsCompletedOrSkipped()
        {
            return State == TutorialProgressState.Completed ||
                   State == TutorialProgressState.Skipped;
        }
    }
}
