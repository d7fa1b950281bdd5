/*
 * Notice message that wraps a DisplayNoticeMessage and names the view controller as a fixed, fully
 * qualified class name string.
 */
using System;
using Belsavel.Core.Protobuf;
using ProtoBuf;

namespace Belsavel.DisplayNotice
{
    [Serializable]
    [ProtoContract]
    public class ValuePackNoticeMessage : ProtobufMessage, INoticeMessage
    {
        // For ProtoBuf serialization
        public ValuePackNoticeMessage() : base() { }
        
        [ProtoMember(1)]
        public DisplayNoticeMessage displayNotice;

        public DisplayNoticeMessage DisplayNotice
        {
            get { return displayNotice; }
        }

        /// <summary>
        /// Because this is a string literal, the compiler does not check it; renaming or moving
        /// that class needs a matching edit here.
        /// </summary>
        public string ControllerNamespaceAndClassName
        {
            get { return "Belsavel.Game.ValuePackViewController"; }
        }
    }
}
