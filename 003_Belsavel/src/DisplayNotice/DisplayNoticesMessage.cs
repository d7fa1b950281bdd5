/*
 * Holds a notice list of mixed types. DynamicType records each item's type so that differing
 * notice classes round-trip, and OverwriteList makes deserialization replace any existing list
 * rather than append to it.
 */
namespace Belsavel.DisplayNotice
{
    [ProtoBuf.ProtoContract]
    public class DisplayNoticesMessage : Belsavel.Core.Protobuf.ProtobufMessage
    {
        [ProtoBuf.ProtoMember(1, DynamicType = true, OverwriteList = true)]
        public System.Collections.Generic.List<object> displayNotices;
        
        public DisplayNoticesMessage () : base()
        {
        }
    }
}
