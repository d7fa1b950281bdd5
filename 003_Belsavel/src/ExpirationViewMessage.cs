/// <summary>
/// This message supplies the view controller with enough info to 
/// set up the expiration view.
/// </summary>
[System.Serializable]
[ProtoBuf.ProtoContract]
public class ExpirationViewMessage : Belsavel.Core.Protobuf.ProtobufMessage
{
    [ProtoBuf.ProtoMember(1)]
    public string image;
    
    [ProtoBuf.ProtoMember(2)]
    public string text;
        
    /// <summary>
    /// Both flags default to false when absent from the data.
    /// </summary>
    [ProtoBuf.ProtoMember(3)]
    public bool skipReward;
    
    [ProtoBuf.ProtoMember(4)]
    public bool showExpirationView;

}
