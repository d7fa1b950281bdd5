/*
 * Content package description: a list of bundle names, a name, an int priority and a minimum
 * level, as fields 1 to 4.
 */
using System.Collections.Generic;
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Core
{
    [ProtoContract]
    public class PackageMessage : ProtobufMessage
    {
        [ProtoMember(1)]
        public List<string> bundles;

        [ProtoMember(2)]
        public string name;

        [ProtoMember(3)]
        public int priority;

        [ProtoMember(4)]
        public int minLevel;
    }
}
