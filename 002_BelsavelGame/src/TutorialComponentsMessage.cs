/*
 * Collects the parts of a tutorial step as a list of component types plus one optional message
 * field per kind, and presents them as a dictionary from type to message. Components is built from
 * types on its first read and is then cached. Add sets the field, appends the type once and passes
 * the entry to the cache through Update.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using Belsavel.Core.Protobuf;

namespace Belsavel.Game
{
    [ProtoContract]
    [Serializable]
    public class TutorialComponentsMessage : ProtobufMessage
    {
        /// <summary>
        /// Serialized list naming which component fields are in use; Components reads only the
        /// fields listed here.
        /// </summary>
        [ProtoMember(1)]
        public List<TutorialComponentType> types;
        
        [ProtoMember(2)]
        public TutorialComponentArrowMessage arrow;
        
        [ProtoMember(3)]
        public TutorialComponentTooltipMessage tooltip;
        
        [ProtoMember(4)]
        public TutorialComponentDialogMessage dialog;
        
        [ProtoMember(5)]
        public TutorialComponentSpotlightMessage spotlight;
        
        /// <summary>
        /// Lazy cache behind Components that is never serialized; once built it is not rebuilt, so
        /// later direct edits to types or the fields do not show in it.
        /// </summary>
        private Dictionary<TutorialComponentType, ProtobufMessage> _components;
        
        /// <summary>
        /// Starts types as an empty list, so Components and Add can iterate over it and append to
        /// it without a null check.
        /// </summary>
        public TutorialComponentsMessage()
        {
            types = new List<TutorialComponentType>();
        }
        
        public Dictionary<TutorialComponentType, ProtobufMessage> Components
        {
            get
            {
                if (_components == null)
                {
                    _components = new Dictionary<TutorialComponentType, ProtobufMessage>();
                    foreach (TutorialComponentType type in this.types)
                    {
                        // A type matched by no case keeps message null and is still passed to
                        // Update.
                        ProtobufMessage message = null;
                        
                        switch (type)
                        {
                        case TutorialComponentType.Arrow:
                            message = this.arrow;
                            break;
                            
                        case TutorialComponentType.Tooltip:
                            message = this.tooltip;
                            break;
                            
                        case TutorialComponentType.Dialog:
                            message = this.dialog;
                            break;
                            
                        case TutorialComponentType.Spotlight:
                            message = this.spotlight;
                            break;
                        }
                        
                        _components.Update(type, message);
                    }
                }
                
                return _components;
            }
        }
        
        /// <summary>
        /// The cast throws InvalidCastException when msg is not the class for type, and a null msg
        /// clears the field.
        /// </summary>
        public void Add(TutorialComponentType type, ProtobufMessage msg)
        {
            ProtobufMessage message = null;
            
            switch (type)
            {
            case TutorialComponentType.Arrow:
                TutorialComponentArrowMessage arrow = (TutorialComponentArrowMessage)msg;
                this.arrow = arrow;
                message = arrow;
                break;
                
            case TutorialComponentType.Tooltip:
                TutorialComponentTooltipMessage tooltip = (TutorialComponentTooltipMessage)msg;
                this.tooltip = tooltip;
                message = tooltip;
                break;
                
            case TutorialComponentType.Dialog:
                TutorialComponentDialogMessage dialog = (TutorialComponentDialogMessage)msg;
                this.dialog = dialog;
                message = dialog;
                break;
                
            case TutorialComponentType.Spotlight:
                TutorialComponentSpotlightMessage spotlight = (TutorialComponentSpotlightMessage)msg;
                this.spotlight = spotlight;
                message = spotlight;
                break;
            }
            
            // The first Components read builds the cache from the listed types, so this test sees
            // them and types gains each kind only once.
            if (!this.Components.ContainsKey(type))
            {
                this.types.Add(type);
            }
            
            this.Components.Update(type, message);
        }
    }
}
