/*
 * Groups item requirements in a list that starts empty, so entries can be added to a new component
 * without a null check.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using Belsavel.Core;
using Belsavel.Core.Protobuf;


namespace Belsavel.EntityComponentSystem
{
    [ProtoContract()]
	[Serializable]
    public class ItemRequirementComponentMessage : ProtobufMessage
    {
        [ProtoMember(1)]
        public List<ItemRequirementMessage> requirements = new List<ItemRequirementMessage>();
    }
}
