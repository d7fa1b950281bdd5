namespace Belsavel.Puzzle
{
    using System;
    using System.Collections.Generic;
    using Belsavel.Core;
    using Belsavel.Core.GameContext;
    using Belsavel.Social;

    /// <summary>
    /// One inbox row: a friend's request for a life, which the player accepts (the server sends the life),
    /// or a life a friend sent, which the player collects (within the daily redemption limit) and sends back.
    /// </summary>
    public class PuzzleInboxRowController
    {
        public bool isRequest;
        public bool isGateHelpRequest;
        public string senderName;
        public string fbuid;
        public string requestId;
        public string giftId;
        public IPuzzleSocialGiftManager giftManager;
        public Action<int, int> receivedGiftAction;

        public void AcceptRequest()
        {
            ReceivedRequestMessage request = News.Instance.ReceivedRequests().Find(r => r.requestId == requestId);
            if (request == null || request.hasAcceptedRequest)
            {
                return;
            }
            FBGiftingModel.Instance.AcceptRequests(new List<ReceivedRequestMessage>() { request });
        }

        public void AcceptAndSend()
        {
            GiftMessage gift = News.Instance.ReceivedGifts().Find(g => g.giftId == giftId);
            if (gift == null || gift.hasAcceptedGift)
            {
                return;
            }
            if (giftManager != null && !giftManager.HandleGiftRedeemed(gift.receivedTime))
            {
                return;
            }
            FBGiftingModel.Instance.CollectAndResendGifts(new List<GiftMessage>() { gift });
            if (receivedGiftAction != null)
            {
                receivedGiftAction(gift.itemId, gift.itemQuantity);
            }
        }
    }
}
