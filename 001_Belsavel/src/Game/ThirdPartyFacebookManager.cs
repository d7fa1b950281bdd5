/*
 * Records, per friend id, when gifts, gift requests and invitations were last sent, and compares
 * the time since each against a cooldown from the shared constants. It also keeps a list of gift
 * redeem times in the user data, trims it to a lookback window and compares its size with a limit.
 * All state lives in the shared user-info model, so calls here change data seen elsewhere.
 */
using System.Collections.Generic;
using Belsavel.Core;

namespace Belsavel.Game {
  public class ThirdPartyFacebookManager {
    static ThirdPartyFacebookManager _instance;

    /// <summary>
    /// Created on first access and reused for every later call.
    /// </summary>
    public static ThirdPartyFacebookManager Instance {
      get {
        if (_instance == null) {
          _instance = new ThirdPartyFacebookManager();
        }
        return _instance;
      }
    }

    /// <summary>
    /// Every id in the batch gets the same timestamp, taken once before the loop.
    /// </summary>
    public void DidSendGifts(List<string> fbuids) {
      int time = (int)TimeUtils.Now;
      for (int i = 0; i < fbuids.Count; i++) {
        GameContextModel<AppUserInfoMessage, AppUserInfo>.Instance.ThirdPartyUserData.giftsSent.data.
         Update(fbuids[i], time);
      }
    }

    public int RemainingGiftSendTimeForUser(string fbuid) {
      int lastSendTime = GameContextModel<AppUserInfoMessage, AppUserInfo>.Instance.ThirdPartyUserData.giftsSent.data.
        GetValueOrDefault(fbuid);
      // The result is the time since the last send minus the cooldown, so it is zero or negative
      // while the cooldown runs; for example, now 1000, last send 900 and cooldown 300 give -200.
      return (int)TimeUtils.Now - lastSendTime -
        GameContextModel<AppConstantsMessage, AppConstants>.Instance.ThirdPartyConstants.giftCooldown;
    }

    public bool CantSendGiftToUser(string fbuid) {
      return RemainingGiftSendTimeForUser(fbuid) <= 0;
    }

    public void RedeemedGift(int time) {
      GameContextModel<AppUserInfoMessage, AppUserInfo>.Instance.ThirdPartyUserData.giftRedeemHistory.Add(time);
    }

    public bool ReachedMaxGiftRedeemedThreshold() {
      List<int> history = GameContextModel<AppUserInfoMessage, AppUserInfo>.Instance.ThirdPartyUserData.giftRedeemHistory;
      // Entries older than this cutoff are dropped; an entry exactly at the cutoff is kept.
      long historyLookbackTime = TimeUtils.Now -
        GameContextModel<AppConstantsMessage, AppConstants>.Instance.ThirdPartyConstants.thirdPartyMessageCenterGiftRedeemHistoryLookback;

      // First clear out history outside of the lookback window
      for (int i = history.Count - 1; i >= 0; i--) {
        // Walking backward keeps RemoveAt from shifting entries that have not been checked yet.
        if (history[i] < historyLookbackTime) {
          history.RemoveAt(i);
        }
      }

      // A strict comparison: with a limit of 5, five entries give false and six give true.
      return (history.Count >
        GameContextModel<AppConstantsMessage, AppConstants>.Instance.ThirdPartyConstants.thirdPartyMessageCenterDailyGiftRedeemLimit);
    }

    public void DidSendGiftRequests(List<string> fbuids) {
      int time = (int)TimeUtils.Now;
      for (int i = 0; i < fbuids.Count; i++) {
        GameContextModel<AppUserInfoMessage, AppUserInfo>.Instance.ThirdPartyUserData.giftRequestsSent.data.
         Update(fbuids[i], time);
      }
    }

    public int RemainingGiftRequestTimeForUser(string fbuid) {
      int lastSendTime = GameContextModel<AppUserInfoMessage, AppUserInfo>.Instance.ThirdPartyUserData.giftRequestsSent.data.
        GetValueOrDefault(fbuid);
      // Same arithmetic as the gift case, but with the request cooldown.
      return (int)TimeUtils.Now - lastSendTime -
        GameContextModel<AppConstantsMessage, AppConstants>.Instance.ThirdPartyConstants.requestCooldown;
    }

    public bool CantRequestGiftFromUser(string fbuid) {
      return RemainingGiftRequestTimeForUser(fbuid) <= 0;
    }

    public void DidSendInvite(List<string> fbuids) {
      int time = (int)TimeUtils.Now;
      for (int i = 0; i < fbuids.Count; i++) {
        GameContextModel<AppUserInfoMessage, AppUserInfo>.Instance.ThirdPartyUserData.invitationsSent.data.
         Update(fbuids[i], time);
      }
    }

    public int RemainingInviteSendTimeForUser(string fbuid) {
      int lastSendTime = GameContextModel<AppUserInfoMessage, AppUserInfo>.Instance.ThirdPartyUserData.invitationsSent.data.
        GetValueOrDefault(fbuid);
      // Same arithmetic as the gift case, but with the invitation cooldown.
      return (int)TimeUtils.Now - lastSendTime -
        GameContextModel<AppConstantsMessage, AppConstants>.Instance.ThirdPartyConstants.invitationCooldown;
    }

    public bool CantSendInviteToUser(string fbuid) {
      return RemainingInviteSendTimeForUser(fbuid) <= 0;
    }

  }
}
