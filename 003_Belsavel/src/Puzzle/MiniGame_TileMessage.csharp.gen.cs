/*
 * Puzzle tile described only by its integer type, with value equality based on that type.
 */
using Belsavel.Core.Protobuf;
using ProtoBuf;

namespace Belsavel.Puzzle
{
    [ProtoContract]
	public class TileMessage : ProtobufMessage
	{
		#region ProtoBuf Variables
        [ProtoMember(1)]
		public int type;
		#endregion	
		
		public override bool Equals(object obj)
		{
			if (obj == null)
				return false;
				
			TileMessage card = obj as TileMessage;
			
			if (card == null)
				return false;
			
			if (this.type != card.type)
				return false;
			
			return true;
		}
		
		/// <summary>
		/// The hash reduces to type itself, since (0 * 397) ^ type equals type; for example, type 7
		/// hashes to 7, so equal tiles hash alike.
		/// </summary>
		public override int GetHashCode()
		{
			int hashcode = 0;
			
			hashcode = (hashcode * 397) ^ type;
			
			return hashcode;
		}
	}
}
