using System;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.API;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.GameContext;

namespace Belsavel.Social
{
	/// <summary>
	/// Gifts and requests between Facebook friends: sending goes through the Facebook request
	/// dialog, then tells the server; the news lists what friends sent, and accepting it tells the
	/// server too. The app's factory makes the change events.
	/// </summary>
	public class FBGiftingModel : Singleton<FBGiftingModel>
	{
		/// <summary>
		/// Raised when gifts or requests were sent or accepted.
		/// </summary>
		public static event Action SocialChanged = delegate { };

		public IFBGiftingModelChangeEventFactory changeEventFactory;

		/// <summary>
		/// Requests friends sent that the player has not accepted yet.
		/// </summary>
		public List<ReceivedRequestMessage> RequestEntries()
		{
			return News.Instance.ReceivedRequests().FindAll(request => !request.hasAcceptedRequest);
		}

		/// <summary>
		/// Gifts friends sent that the player has not collected yet.
		/// </summary>
		public List<GiftMessage> AcceptAndResendGiftEntries()
		{
			return News.Instance.ReceivedGifts().FindAll(gift => !gift.hasAcceptedGift);
		}

		public void SendGift(List<string> fbuids, int giftItemId, string message, string dialogTitle)
		{
			FacebookHelper.Instance.AddAppRequest(message, fbuids.ToArray(), dialogTitle, null, (requestId, recipients) =>
			{
				QueueChangeEvent(changeEventFactory.MakeSendGiftChangeEventMessage(Friends(recipients), giftItemId));
			}, failureMessage => { });
		}

		/// <summary>
		/// Asks friends for the item; requestData, when set, goes with the Facebook request.
		/// </summary>
		public void SendRequests(List<string> fbuids, int requestData, int requestItemId, string message, string dialogTitle)
		{
			string extraData = requestData != 0 ? requestData.ToString() : null;
			FacebookHelper.Instance.AddAppRequest(message, fbuids.ToArray(), dialogTitle, extraData, (requestId, recipients) =>
			{
				QueueChangeEvent(changeEventFactory.MakeSendRequestChangeEventMessage(Friends(recipients), requestItemId));
			}, failureMessage => { });
		}

		/// <summary>
		/// Accepts friends' requests: the server sends them what they asked for.
		/// </summary>
		public void AcceptRequests(List<ReceivedRequestMessage> requests)
		{
			requests.ForEach(request => request.hasAcceptedRequest = true);
			QueueChangeEvent(changeEventFactory.MakeAcceptRequestChangeEventMessage(requests));
		}

		/// <summary>
		/// Collects friends' gifts and sends each friend one back.
		/// </summary>
		public void CollectAndResendGifts(List<GiftMessage> gifts)
		{
			gifts.ForEach(gift => gift.hasAcceptedGift = true);
			QueueChangeEvent(changeEventFactory.MakeCollectAndResendGiftChangeEventMessage(gifts));
		}

		/// <summary>
		/// Asks the server for the latest news.
		/// </summary>
		public void PollNewsMessage()
		{
			StormAPI.Instance.PerformRequest(new GetNewsMessage());
		}

		private void QueueChangeEvent(IChangeEvent changeEvent)
		{
			ChangeEventController.Instance.AddChangeEvent(changeEvent);
			SocialChanged();
		}

		private static List<FacebookFriendPlayingGameMessage> Friends(List<string> fbuids)
		{
			return fbuids.ConvertAll(fbuid => FacebookFriendsPlayingGame.Instance.FriendForFbuid(fbuid) ?? new FacebookFriendPlayingGameMessage { fbuid = fbuid });
		}
	}
}
