/*
 * Describes a conveyor belt as a type plus an ordered list of sections, with a deep copy
 * constructor and order-sensitive value equality and hashing.
 */
using Belsavel.Core.Protobuf;
using System.Collections.Generic;
using ProtoBuf;
using System;

namespace Belsavel.Game
{
    [System.Serializable]
    [ProtoContract]
    public class ConveyorBeltMessage : ProtobufMessage
    {
        [ProtoMember(1)]
        public ConveyorBeltType conveyorBeltType;

        [ProtoMember(2)]
        public List<ConveyorBeltSectionMessage> sections;

        public ConveyorBeltMessage()
        {
            sections = new List<ConveyorBeltSectionMessage>();
        }

        /// <summary>
        /// Each section goes through its own copy constructor into a new list, so the copy's list
        /// and section objects are distinct from the source's.
        /// </summary>
        public ConveyorBeltMessage(ConveyorBeltMessage other)
        {
            conveyorBeltType = other.conveyorBeltType;
            sections = new List<ConveyorBeltSectionMessage>();
            foreach (var section in other.sections)
            {
                sections.Add(new ConveyorBeltSectionMessage(section));
            }
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            var other = obj as ConveyorBeltMessage;

            if (other == null)
                return false;

            if (conveyorBeltType != other.conveyorBeltType)
                return false;

            // Lengths are compared first so that the index loop below never reads past the end of
            // other.sections. Sections must then match pairwise in the same order, so sections [A,
            // B] and [B, A] are not equal.
            if (sections.Count != other.sections.Count)
                return false;

            for (var i = 0; i < sections.Count; i++)
            {
                if (!sections[i].Equals(other.sections[i]))
                    return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            int hash = 0;
            // Convert.ToInt32 turns the enum into its number before the sections are folded in one
            // by one, in list order.
            hash = (hash * 397) ^ Convert.ToInt32(conveyorBeltType);

            foreach (var section in sections)
            {
                hash = (hash * 397) ^ section.GetHashCode();
            }

            return hash;
        }
    }
}
