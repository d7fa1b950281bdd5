/*
 * Request to generate and start a bingo game, built in one step from the room, the card counts and
 * the per-card energy bet. Only this four-argument constructor is declared, so the class has no
 * parameterless constructor.
 */
namespace Belsavel.Core.API
{
    [System.Serializable]
    [ProtoBuf.ProtoContract]
    public class GenerateAndStartBingoGameMessage : Belsavel.Core.Protobuf.ProtobufMessage, IAPIRequest, Belsavel.Core.ISerializableByteArray
    {
        [ProtoBuf.ProtoMember(2)]
        public int roomId;
        
        [ProtoBuf.ProtoMember(3)]
        public int cardCount;
        
        [ProtoBuf.ProtoMember(4)]
        public int autoDaubCardCount;
        
        [ProtoBuf.ProtoMember(5)]
        public int energyBetPerCard;

        public GenerateAndStartBingoGameMessage(int roomId, int cardCount, int autoDaubCardCount, int energyBetPerCard)
        {
            this.roomId = roomId;
            this.cardCount = cardCount;
            this.autoDaubCardCount = autoDaubCardCount;
            this.energyBetPerCard = energyBetPerCard;
            
            this.RequestMessage = new RequestMessage("generateAndStartBingoGame");
            this.RequestMessage.ct = "b";
        }
        
        /// <summary>
        /// Declared last but tagged 1, and protobuf-net writes fields in tag order, so the envelope
        /// still goes out ahead of the game fields at tags 2 to 5.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = "requestMessage")]
        public RequestMessage RequestMessage { get; set; }
    }

}
