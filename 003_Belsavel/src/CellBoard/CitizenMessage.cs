/*
 * Declares no fields, so each decoded entry carries no data of its own.
 */
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.CellBoard
{
    [ProtoContract]
    public class CitizenMessage : ProtobufMessage
    {
    }
}
