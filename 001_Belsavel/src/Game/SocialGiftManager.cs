/*
 * Gates friend gift redemptions on a daily limit, showing a localized failure dialog when it is
 * reached and otherwise passing the redemption to ThirdPartyFacebookManager, which also answers
 * the limit check.
 */
using Belsavel.Core;
using Belsavel.UI;
using Belsavel.Game;
using Belsavel.Puzzle;

namespace Belsavel.Game
{
    public class SocialGiftManager: IPuzzleSocialGiftManager
    {
		private static SocialGiftManager _instance;

		public SocialGiftManager ()
		{
		}

		public static SocialGiftManager Instance
		{
			get{
				// Created on first access and reused afterwards.
				if(_instance == null) _instance = new SocialGiftManager();
				return _instance;
			}
		}

		public bool HandleGiftRedeemed(int time)
		{
			// When the limit is reached, the method returns false and records nothing.
			if(RedeemedMaxGiftsToday())
			{
				Belsavel.UI.MessageViewController.Present (new Belsavel.UI.MessageViewController(
					Belsavel.Core.GameContextModel<Belsavel.Core.GameContext.AppStringsMessage, Belsavel.Core.AppStrings>.Instance.StringForKey("DIALOG:HEADER_FAILURE"),
					Belsavel.Core.GameContextModel<Belsavel.Core.GameContext.AppStringsMessage, Belsavel.Core.AppStrings>.Instance.StringForKey("INBOX:REACHED_GIFT_REDEMPTION_LIMIT"), "MessageDialog", null, null, null, null, false), ViewPresentation.Immediate);
				return false;
			}

			// The time value is forwarded unchanged.
			ThirdPartyFacebookManager.Instance.RedeemedGift(time);

			return true;
		}

		public bool RedeemedMaxGiftsToday()
		{
			return ThirdPartyFacebookManager.Instance.ReachedMaxGiftRedeemedThreshold();
		}

    }
}
