namespace Belsavel.DisplayNotice
{
    #region Class Declaration & Scripts

    /// <summary>
    /// A singular notice displayed on Server Infortmation Notice View Controller.
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract]
    public class DisplayNoticeMessage : Belsavel.Core.Protobuf.ProtobufMessage, INoticeMessage
    {
        /// <summary>
        /// Tags 1 to 4 are the wire contract; renaming a field is harmless but changing a tag
        /// breaks older readers.
        /// </summary>
        [ProtoBuf.ProtoMember(1)]
        public string requiredVC;

        [ProtoBuf.ProtoMember(2)]
        public string action;
        
        [ProtoBuf.ProtoMember(3)]
        public string icon;
        
        [ProtoBuf.ProtoMember(4)]
        public int flags;

        #region Class Properties
        
        /// <summary>
        /// This is the message to be displayed
        /// </summary>    
        public DisplayNoticeMessage DisplayNotice
        {
            // A plain notice is its own display notice, so callers can treat every INoticeMessage
            // alike.
            get
            {
                return this;
            }
        }

        public string ControllerNamespaceAndClassName
        {
            get
            {
                // Null means no dedicated view controller; the notice uses the default view.
                return null;
            }
        }
        
        #endregion

    }

    #endregion
}
