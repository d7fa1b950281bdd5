namespace Belsavel.DisplayNotice
{
    /// <summary>
    /// This class is the main notice that contains other notices that will be shown individually
    /// in each tab of the FBNotice.pfb.
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract]
    public class FBLoginNoticeMessage : Belsavel.Core.Protobuf.ProtobufMessage, INoticeMessage
    {
        /// <summary>
        /// The wrapped notice feeds the tabs; null leaves DisplayNotice null.
        /// </summary>
        [ProtoBuf.ProtoMember(1)]
        public DisplayNoticeMessage displayNotice;
        
        public DisplayNoticeMessage DisplayNotice
        {
            get { return this.displayNotice; }
        }

        public string ControllerNamespaceAndClassName
        {
            // The controller is resolved by this name, so a rename of that class must be mirrored
            // here.
            get { return "Belsavel.Game.FBLoginViewController"; }
        }
    }
}
