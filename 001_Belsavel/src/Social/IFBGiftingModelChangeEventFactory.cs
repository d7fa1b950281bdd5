/*
 * Builds change events for Facebook gifting: sending a request or a gift with one item id to
 * friends playing the game, accepting received requests, and collecting and resending received
 * gifts.
 */
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.GameContext;

using System.Collections.Generic;

namespace Belsavel.Social
{
	public interface IFBGiftingModelChangeEventFactory
	{
		IChangeEvent MakeSendRequestChangeEventMessage(List<FacebookFriendPlayingGameMessage> friends, int requestItemId);
		IChangeEvent MakeSendGiftChangeEventMessage(List<FacebookFriendPlayingGameMessage> friends, int giftItemId);
		IChangeEvent MakeAcceptRequestChangeEventMessage(List<ReceivedRequestMessage> receivedRequests);
		IChangeEvent MakeCollectAndResendGiftChangeEventMessage(List <GiftMessage> receivedGifts);
	}
}
