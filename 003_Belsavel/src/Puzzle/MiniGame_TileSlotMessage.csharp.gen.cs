/*
 * Grid slot at x and y that may hold a tile of any type. Equality and hashing combine the
 * coordinates with the tile's own Equals and GetHashCode.
 */
using System;
using Belsavel.Core.Protobuf;
using ProtoBuf;

namespace Belsavel.Puzzle
{
    [ProtoContract]
	public class TileSlotMessage : ProtobufMessage, ITileSlotMessage
	{
		#region ProtoBuf Variables
        [ProtoMember(1)]
		public int x;
        [ProtoMember(2)]
		public int y;
		/// <summary>
		/// DynamicType lets protobuf-net record the runtime type of the object, so it can be
		/// rebuilt as that type when read.
		/// </summary>
		[ProtoMember(3, DynamicType = true)]
		public object tile;
		#endregion	
        public TileSlotMessage() { }
        /// <summary>
        /// Returns this same instance, not a copy.
        /// </summary>
        public TileSlotMessage TileSlot
        {
            get { return this; }
        }
		
		public override bool Equals(object obj)
		{
			if (obj == null)
				return false;
				
			TileSlotMessage slot = obj as TileSlotMessage;
			
			if (slot == null)
				return false;
				
			if (this.x != slot.x)
				return false;
				
			if (this.y != slot.y)
				return false;
				
			// Two null tiles count as equal, but a null tile against a non-null one does not; the
			// next check covers the reverse case through tile.Equals.
			if(this.tile == null && slot.tile != null)
				return false;
				
			if (this.tile != null && !this.tile.Equals(slot.tile))
				return false;
				
			return true;
		}
		
		public override int GetHashCode()
		{
			int hashcode = 0;
			
			// For x 1, y 2 and no tile, 0 ^ 1 = 1, then 1 * 397 ^ 2 = 399; large values wrap under
			// C#'s default unchecked arithmetic.
			hashcode = (hashcode * 397) ^ x;
			hashcode = (hashcode * 397) ^ y;
			
			if (tile != null)
			    hashcode = (hashcode * 397) ^ tile.GetHashCode();
			
			return hashcode;
		}
	}
}
