/*
 * Shop product record holding id, type, amount, price tiers, discount, flags, display name, image
 * and banner type, plus a derived IsDiscounted flag.
 */
using System;
using Belsavel.Core.Protobuf;
using Belsavel.Core;
using ProtoBuf;

namespace Belsavel.Shop
{
	[Serializable]
	[ProtoContract]
	public class StoreProductMessage : ProtobufMessage
	{
		#region ProtoBuf Variables
    	[ProtoMember(1)]
    	public string productId;
    	
    	[ProtoMember(2)]
    	public int productType;
    	
    	[ProtoMember(3)]
    	public int amount;
    	
    	[ProtoMember(4)]
        public int priceTier;
    	
    	[ProtoMember(5)]
    	public int costPriceTier;
    	
    	[ProtoMember(6)]
    	public int discount;
    		
    	[ProtoMember(7)]
    	public int flags;
    	
    	[ProtoMember(8)]
    	public string displayName;
    	
    	[ProtoMember(9)]
    	public string productImage;
    	
    	[ProtoMember(10)]
    	public int bannerType;
    	#endregion
    	
    	/// <summary>
    	/// True only when discount is above zero: 15 gives true, while 0 or any negative value
    	/// gives false.
    	/// </summary>
    	public bool IsDiscounted
    	{
    	    get { return discount > 0; }
    	}
	}
}
