using Belsavel.S8Log;

namespace Belsavel.Game.S8Log
{
	/// <summary>
	/// A step of a purchase funnel: the view shown and what the player did there.
	/// </summary>
	public class S8LogIAPTrackData : S8LogTrackData
	{
		public const string kCatIAP = "com.belsavel.prod.iap";

		public S8LogIAPTrackData()
		{
			Category = kCatIAP;
		}

		public string ViewName { get; set; }
		public string Action { get; set; }
		public int ItemId { get; set; }
		public int CurrencyCost { get; set; }
		public string Status { get; set; }
		public bool IsFunnelStart { get; set; }
	}
}
