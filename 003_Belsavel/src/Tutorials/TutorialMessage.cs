/*
 * Data model for tutorials. A TutorialMessage holds arrays of steps and actions, and each step
 * holds its own actions. Each action carries a type string, timing and order, plus six nested info
 * blocks: dialog, game object, cell, state, craft and position. Three change events report
 * completion, skipping and progress updates, each behind a ChangeEventMessage header. Constructors
 * preallocate arrays and nested blocks, so code reading a constructed message finds empty values
 * instead of null.
 */
using System;
using ProtoBuf;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.Protobuf;

namespace Belsavel.Tutorials
{
    /// <summary>
    /// Cell data for an action: a 64-bit cell id plus item id, category and subcategory integers.
    /// </summary>
    [Serializable]
    [ProtoContract]    
    public class TutorialActionCellInfoMessage : ProtobufMessage
    {
        // For ProtoBuf serialization
        public TutorialActionCellInfoMessage() : base() { }
        
        [ProtoMember(1)]
        public ulong cellId;

        [ProtoMember(2)]
        public int itemId;
        
        [ProtoMember(3)]
        public int category;
        
        [ProtoMember(4)]
        public int subcategory;
    }

    /// <summary>
    /// Craft data for an action: craft id, item id, quantity and a fertilize flag.
    /// </summary>
    [Serializable]
    [ProtoContract]
    public class TutorialActionCraftInfoMessage : ProtobufMessage
    {
        public TutorialActionCraftInfoMessage() : base() { }

        [ProtoMember(1)]
        public int craftId;

        [ProtoMember(2)]
        public bool fertilize;

        [ProtoMember(3)]
        public int itemId;

        [ProtoMember(4)]
        public int quantity;
    }

    /// <summary>
    /// Dialog data for an action: header and body text, image and prefab names, and dismissal
    /// settings.
    /// </summary>
    [Serializable]
    [ProtoContract]    
    public class TutorialActionDialogInfoMessage : ProtobufMessage
    {
        // For ProtoBuf serialization
        public TutorialActionDialogInfoMessage() : base() { }
        
        [ProtoMember(1)]
        public string header;
        
        [ProtoMember(2)]
        public string body;
        
        [ProtoMember(3)]
        public string characterImage;

        [ProtoMember(4)]
        public string prefabName;

        [ProtoMember(5)]
        public bool requireDismiss;

        /// <summary>
        /// Held as an int count of milliseconds, so its largest value, 2147483647, is about 24.8
        /// days.
        /// </summary>
        [ProtoMember(6)]
        public int dismissAfterMs;

        [ProtoMember(7)]
        public bool backButtonDismissable;
    }

    [Serializable]
    [ProtoContract]    
    public class TutorialActionGameObjectInfoMessage : ProtobufMessage
    {
        // For ProtoBuf serialization
        public TutorialActionGameObjectInfoMessage() : base() { }
        
        /// <summary>
        /// Field initializers give all three arrays an empty, non-null value, so loops over names,
        /// tags or layers need no null checks.
        /// </summary>
        [ProtoMember(1)]
        public string[] names = new string[]{};
        
        [ProtoMember(2)]
        public string[] tags = new string[]{};
        
        [ProtoMember(3)]
        public string[] layers = new string[]{};
    }

    [Serializable]
    [ProtoContract]    
    public class TutorialActionMessage : ProtobufMessage
    {
        // For ProtoBuf serialization
        public TutorialActionMessage() : base()
        {
            // All six blocks are allocated whatever the type, so code reading dialogInfo.header or
            // cellInfo.cellId on a constructed action never meets a null block.
            dialogInfo      = new TutorialActionDialogInfoMessage();
            gameObjectInfo  = new TutorialActionGameObjectInfoMessage();
            cellInfo        = new TutorialActionCellInfoMessage();
            stateInfo       = new TutorialActionStateInfoMessage();
            craftInfo       = new TutorialActionCraftInfoMessage();
            positionInfo    = new TutorialActionPositionInfoMessage();
        }
        
        /// <summary>
        /// Tags 1 to 5 are the common action fields and the nested blocks sit at 100 to 105; tags 6
        /// to 99 are unused in this class.
        /// </summary>
        [ProtoMember(1)]
        public int actionId;
        
        [ProtoMember(2)]
        public string type;
        
        [ProtoMember(3)]
        public int delayMs;
        
        [ProtoMember(4)]
        public bool revertsOnEnded;

        /// <summary>
        /// order is stored only as data; nothing in these classes sorts by it, so array position
        /// and order can differ.
        /// </summary>
        [ProtoMember(5)]
        public int order;

        [ProtoMember(100)]
        public TutorialActionDialogInfoMessage dialogInfo;
        
        [ProtoMember(101)]
        public TutorialActionGameObjectInfoMessage gameObjectInfo;
        
        [ProtoMember(102)]
        public TutorialActionCellInfoMessage cellInfo;

        [ProtoMember(103)]
        public TutorialActionStateInfoMessage stateInfo;

        [ProtoMember(104)]
        public TutorialActionCraftInfoMessage craftInfo;

        [ProtoMember(105)]
        public TutorialActionPositionInfoMessage positionInfo;
    }

    /// <summary>
    /// Position data for an action: a distance, a position and a rotation as separate floats, plus
    /// a Direction and an Anchor value.
    /// </summary>
    [Serializable]
    [ProtoContract]
    public class TutorialActionPositionInfoMessage : ProtobufMessage
    {
        public TutorialActionPositionInfoMessage() : base() { }

        [ProtoMember(1)]
        public float distance;

        [ProtoMember(2)]
        public float xPosition;

        [ProtoMember(3)]
        public float yPosition;

        [ProtoMember(4)]
        public float zPosition;

        [ProtoMember(5)]
        public float xRotation;

        [ProtoMember(6)]
        public float yRotation;

        [ProtoMember(7)]
        public float zRotation;

        [ProtoMember(8)]
        public Core.Direction direction;

        [ProtoMember(9)]
        public Core.Anchor anchor;

        /// <summary>
        /// Built anew on each read from the three position floats; for 1, 2 and 3 it returns (1, 2,
        /// 3), and writing to the result changes nothing here.
        /// </summary>
        public UnityEngine.Vector3 Position
        {
            get { return new UnityEngine.Vector3(xPosition, yPosition, zPosition); }
        }

        /// <summary>
        /// Packs xRotation, yRotation and zRotation into a new Vector3 the same way Position does.
        /// </summary>
        public UnityEngine.Vector3 Rotation
        {
            get { return new UnityEngine.Vector3(xRotation, yRotation, zRotation); }
        }
    }

    /// <summary>
    /// State data for an action: a state name plus an animator parameter and its value, all kept as
    /// strings.
    /// </summary>
    [Serializable]
    [ProtoContract]
    public class TutorialActionStateInfoMessage : ProtobufMessage
    {
        public TutorialActionStateInfoMessage() : base() { }

        [ProtoMember(1)]
        public string stateName;

        [ProtoMember(2)]
        public string animatorParameter;

        [ProtoMember(3)]
        public string parameterValue;
    }

    /// <summary>
    /// Change event that reports one tutorial id as completed; both constructors leave the
    /// ChangeEventMessage header allocated.
    /// </summary>
    [ProtoContract]
    public class TutorialCompletedChangeEventMessage : ProtobufMessage, IChangeEvent
    {
        public TutorialCompletedChangeEventMessage() : base()
        {
            ChangeEventMessage = new Core.ChangeEvents.ChangeEventMessage();
        }
        public TutorialCompletedChangeEventMessage(int tutorialId) : this()
        {
            this.tutorialId = tutorialId;
        }

        [ProtoMember(1, Name="changeEventMessage", IsRequired = true)]
        public Core.ChangeEvents.ChangeEventMessage ChangeEventMessage
        {
            get;
            set;
        }

        [ProtoMember(2)]
        public int tutorialId;
    }
    
    [Serializable]
    [ProtoContract]
    public class TutorialMessage : ProtobufMessage
    {
        // For ProtoBuf serialization
        public TutorialMessage() : base()
        {
            // Both arrays start empty, so a tutorial built without data still loops cleanly over
            // steps and actions.
            steps = new TutorialStepMessage[]{};
            actions = new TutorialActionMessage[]{};
        }
        
        [ProtoMember(1)]
        public int tutorialId;
        
        /// <summary>
        /// Steps and the tutorial-level actions are separate arrays, and each step keeps its own
        /// actions inside its TutorialStepMessage.
        /// </summary>
        [ProtoMember(2)]
        public TutorialStepMessage[] steps;

        [ProtoMember(3)]
        public TutorialActionMessage[] actions;
    }

    /// <summary>
    /// Change event that carries a full UserTutorialProgressMessage, allocated in the constructor,
    /// rather than bare ids.
    /// </summary>
    [ProtoContract]
    public class TutorialProgressUpdatedChangeEventMessage : ProtobufMessage, IChangeEvent
    {
        public TutorialProgressUpdatedChangeEventMessage() : base()
        {
            ChangeEventMessage = new Core.ChangeEvents.ChangeEventMessage();
            progressMessage = new UserTutorialProgressMessage();
        }
        
        /// <summary>
        /// Always marks the progress as Started, so this constructor cannot produce a completed or
        /// skipped state.
        /// </summary>
        public TutorialProgressUpdatedChangeEventMessage(int tutorialId, int stepId) : this()
        {
            progressMessage.tutorialId = tutorialId;
            progressMessage.stepId = stepId;
            progressMessage.State = TutorialProgressState.Started;
        }

        [ProtoMember(1, Name="changeEventMessage", IsRequired = true)]
        public Core.ChangeEvents.ChangeEventMessage ChangeEventMessage
        {
            get;
            set;
        }

        [ProtoMember(2)]
        public UserTutorialProgressMessage progressMessage;
    }

    /// <summary>
    /// Same shape as the completed event, with one tutorial id and an allocated header, but
    /// reporting a skip.
    /// </summary>
    [ProtoContract]
    public class TutorialSkippedChangeEventMessage : ProtobufMessage, IChangeEvent
    {
        public TutorialSkippedChangeEventMessage() : base()
        {
            ChangeEventMessage = new Core.ChangeEvents.ChangeEventMessage();
        }
        public TutorialSkippedChangeEventMessage(int tutorialId) : this()
        {
            this.tutorialId = tutorialId;
        }

        [ProtoMember(1, Name="changeEventMessage", IsRequired = true)]
        public Core.ChangeEvents.ChangeEventMessage ChangeEventMessage
        {
            get;
            set;
        }

        [ProtoMember(2)]
        public int tutorialId;
    }

    /// <summary>
    /// One step of a tutorial: id, delay, checkpoint flag, order, and its own actions under tag
    /// 100.
    /// </summary>
    [Serializable]
    [ProtoContract]
    public class TutorialStepMessage : ProtobufMessage
    {
        // For ProtoBuf serialization
        public TutorialStepMessage() : base()
        {
            // Starts as an empty array, so a step without actions still loops cleanly.
            actions = new TutorialActionMessage[]{};
        }
        
        [ProtoMember(1)]
        public int stepId;
        
        [ProtoMember(2)]
        public int delayMs;
        
        [ProtoMember(3)]
        public bool checkpoint;
        
        [ProtoMember(4)]
        public int order;

        [ProtoMember(100)]
        public TutorialActionMessage[] actions;
    }
}
