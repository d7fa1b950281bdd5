/*
 * Change event for storing a wall decoration, located by x and z, with an item id and a wall
 * orientation.
 */
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.GameContext;
using Belsavel.Core.Protobuf;
using Belsavel.CellBoard;
using ProtoBuf;

namespace Belsavel.Core.ChangeEvents
{
	[ProtoContract]
	public class StoreWallDecoChangeEventMessage : ProtobufMessage, IChangeEvent, ISerializableByteArray
	{
		#region ProtoBuf Variables
		[ProtoMember(1, IsRequired = true)]
		public ChangeEventMessage ChangeEventMessage { get; set; }

		[ProtoMember(2)]
        [S8ServerDefaultValue(0)]
		public int x;

		[ProtoMember(3)]
        [S8ServerDefaultValue(0)]
		public int z;

		[ProtoMember(4)]
        [S8ServerDefaultValue(0)]
		public int itemId;

		[ProtoMember(5)]
        public WallOrientation orientation;
		#endregion
        /// <summary>
        /// The header is created here rather than in the four-argument constructor, so both
        /// construction paths start with one.
        /// </summary>
        public StoreWallDecoChangeEventMessage()
		{
			this.ChangeEventMessage = new ChangeEventMessage();
		}
		/// <summary>
		/// Chains to this() first, so the header exists before the four values are copied in
		/// unchanged.
		/// </summary>
		public StoreWallDecoChangeEventMessage(int x, int z, int itemId, WallOrientation orientation): this()
		{
			this.x = x;
			this.z = z;
			this.itemId = itemId;
			this.orientation = orientation;
		}
	}
}
