using System.Collections.Generic;
using UnityEngine;

namespace Belsavel.Core.GameContext
{
	/// <summary>
	/// The player's news from the server: gifts and requests friends sent.
	/// </summary>
	public class News : GameContextModel<NewsMessage, News>
	{
		/// <summary>
		/// Time.time of the last update, to throttle polling.
		/// </summary>
		public float lastUpdatedTime;

		public List<GiftMessage> ReceivedGifts()
		{
			return Data == null || Data.gifts == null ? new List<GiftMessage>() : Data.gifts;
		}

		public List<ReceivedRequestMessage> ReceivedRequests()
		{
			return Data == null || Data.requests == null ? new List<ReceivedRequestMessage>() : Data.requests;
		}

		public void RemoveGiftById(string giftId)
		{
			ReceivedGifts().RemoveAll(gift => gift.giftId == giftId);
		}

		protected override void HandleDataUpdated(NewsMessage data)
		{
			lastUpdatedTime = Time.time;
		}
	}
}
