/*
 * Describes an item-driven notice: a nested base DisplayNoticeMessage plus text, images, actions
 * and several integer time and price values. Its two read-only properties hand out the nested
 * notice and a fixed controller class name, so every instance reports the same controller.
 */
namespace Belsavel.DisplayNotice
{
    [System.Serializable]
    [ProtoBuf.ProtoContract]
    public class DynamicItemNoticeMessage : Belsavel.Core.Protobuf.ProtobufMessage, INoticeMessage
    {
        [ProtoBuf.ProtoMember(1)]
        public DisplayNoticeMessage displayNotice;

        [ProtoBuf.ProtoMember(2)]
        public string dynamicType;
 
        [ProtoBuf.ProtoMember(3)]
        public int itemId;
 
        [ProtoBuf.ProtoMember(4)]
        public string backgroundImageUrl;
        
        [ProtoBuf.ProtoMember(5)]
        public string headerText;
        
        [ProtoBuf.ProtoMember(6)]
        public string subTitle;
        
        [ProtoBuf.ProtoMember(7)]
        public string bodyText;
 
        [ProtoBuf.ProtoMember(8)]
        public string mainAction;
 
        [ProtoBuf.ProtoMember(9)]
        public string mainActionText;

        [ProtoBuf.ProtoMember(10)]
        public string secondAction;
        
        /// <summary>
        /// timer, expireTime, startTime and endTime are plain ints; nothing here relates them to
        /// each other or checks them.
        /// </summary>
        [ProtoBuf.ProtoMember(11)]
        public int timer;
        
        [ProtoBuf.ProtoMember(12)]
        public int expireTime;
        
        [ProtoBuf.ProtoMember(13)]
        public int startTime;
        
        [ProtoBuf.ProtoMember(14)]
        public int endTime;
        
        [ProtoBuf.ProtoMember(15)]
        public int salePrice;
        
        [ProtoBuf.ProtoMember(16)]
        public string sideImageUrl;
        
        public DynamicItemNoticeMessage() : base()
        {
        }

        public DisplayNoticeMessage DisplayNotice
        {
            // Returns the nested message itself, which is null if neither the code nor the payload
            // set it.
            get { return this.displayNotice; }
        }

        public string ControllerNamespaceAndClassName
        {
            get { return "Belsavel.DisplayNotice.DynamicItemNoticeViewController"; }
        }
    }
}
