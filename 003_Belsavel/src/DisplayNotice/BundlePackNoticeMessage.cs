/*
 * Notice wrapping a DisplayNoticeMessage; ControllerNamespaceAndClassName returns a fixed fully
 * qualified view-controller class name, as INoticeMessage requires.
 */
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.DisplayNotice
{
    [ProtoContract]
    public class BundlePackNoticeMessage : ProtobufMessage, INoticeMessage
    {
        [ProtoMember(1)]
        public DisplayNoticeMessage displayNotice;

        public DisplayNoticeMessage DisplayNotice { get { return displayNotice; } }

        public string ControllerNamespaceAndClassName { get { return "Belsavel.BundlePacks.UI.BundlePackViewController"; } }
    }
}
