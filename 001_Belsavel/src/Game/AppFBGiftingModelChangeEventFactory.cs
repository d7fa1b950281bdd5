/*
 * Turns lists of friend, request and gift messages into change event messages, keeping only the
 * string ids each message carries. Each method copies the ids in list order and hands the result
 * to a matching change event type.
 */
using System.Collections.Generic;

using Belsavel.Core.ChangeEvents;
using Belsavel.Core.GameContext;
using Belsavel.Game.ChangeEvents;
using Belsavel.Social;

namespace Belsavel.Game
{
	public class AppFBGiftingModelChangeEventFactory : IFBGiftingModelChangeEventFactory
	{
		public AppFBGiftingModelChangeEventFactory()
		{
		}

		public IChangeEvent MakeSendRequestChangeEventMessage( List<FacebookFriendPlayingGameMessage> friends, int requestItemId )
		{
			List<string> fbuids = new List<string>();
			for (int i = 0; i < friends.Count; i++)
			{
				fbuids.Add(friends[i].fbuid);	
			}

			return new ThirdPartySendRequestChangeEventMessage(fbuids, requestItemId);
		}

		public IChangeEvent MakeSendGiftChangeEventMessage( List<FacebookFriendPlayingGameMessage> friends, int giftItemId )
		{
			List<string> fbuids = new List<string>();
			for (int i = 0; i < friends.Count; i++)
			{
				fbuids.Add(friends[i].fbuid);	
			}

			return new ThirdPartySendGiftChangeEventMessage(fbuids, giftItemId);
		}

		public IChangeEvent MakeAcceptRequestChangeEventMessage( List<ReceivedRequestMessage> receivedRequests )
		{
			List<string> requestIds = new List<string>();
			for (int i = 0; i < receivedRequests.Count; i++)
			{
				requestIds.Add(receivedRequests[i].requestId);
			}

			return new ThirdPartyAcceptRequestChangeEventMessage(requestIds);
		}

		public IChangeEvent MakeCollectAndResendGiftChangeEventMessage( List<GiftMessage> receivedGifts )
		{
			List<string> giftIds = new List<string>();
			Dictionary<string, int> senderFbuidToItemId = new Dictionary<string, int>();

			for (int i = 0; i < receivedGifts.Count; i++)
			{
				giftIds.Add(receivedGifts[i].giftId);	
				// The dictionary is keyed by sender, so when one sender sent several gifts, the
				// last gift in the list sets that sender's item id, while giftIds still keeps
				// every gift. For example, gifts g1 and g2 from sender A with items 5 and 7 give
				// two gift ids and the entry A→7.
				senderFbuidToItemId[receivedGifts[i].senderFbuid] = receivedGifts[i].itemId;
			}

			return new ThirdPartyCollectAndResendGiftChangeEventMessage(giftIds, senderFbuidToItemId);
		}
	}
}
