/*
 * Message holding a list of PackageMessage entries; the list is null until assigned.
 */
using System.Collections.Generic;
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Core
{
    [ProtoContract]
    public class ContentPackagesMessage : ProtobufMessage
    {
        [ProtoMember(1)]
        public List<PackageMessage> packages;
    }
}
