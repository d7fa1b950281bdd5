/*
 * Runs the game's social features on top of FacebookManager, FacebookHelper and FBGiftingModel
 * through one lazily created instance. Its constructor turns off FacebookManager's own login
 * dialogs and subscribes to its login events, so Login only stores the callbacks that those event
 * handlers run later. App-start prompts are throttled by a launch counter, a timestamp and a short
 * history of shown dialog types kept in PlayerPrefs, and the code picks between connect, invite
 * and inbox prompts. Leaderboard setup fills a LevelsLeaderboardController with the player's
 * score, gift settings and actions, then adds placeholder scores when fewer than five real entries
 * exist.
 */
using System;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Social;
using Belsavel.Items;
using Belsavel.Puzzle;
using Belsavel.Levels;
using Belsavel.Energy;
using Belsavel.UI;

namespace Belsavel.Game
{
public class AppFacebookManager
{
  /// <summary>
  /// Created on first access of Instance; every constructed instance adds its own handlers to the
  /// static login events.
  /// </summary>
  static AppFacebookManager _instance;
  public static AppFacebookManager Instance {
    get {
      if(_instance == null) {
        _instance = new AppFacebookManager();
      }
      return _instance; 
    }
  }

  /// <summary>
  /// Set by Login and invoked by HandleLoginSuccess without a null check, so Login must run before
  /// a login success event arrives.
  /// </summary>
  Action _postLoginSuccessAction;  
  public delegate void LoginFailureAction(string messageAppStringKey, bool userCancelled);
  /// <summary>
  /// May be null; each Login call overwrites it, so a later Login without a failure action drops
  /// the earlier one.
  /// </summary>
  LoginFailureAction _postLoginFailureAction;

  //
  // Constructor
  //
  public AppFacebookManager()
  {
    // The built-in dialogs are turned off because HandleLoginSuccess and HandleLoginFailure
    // present this game's own success and failure views.
    FacebookManager.Instance.disableLoginSuccessDialog = true;
    FacebookManager.Instance.disableLoginFailureDialog = true;
  
    FacebookManager.OnLoginSuccess += HandleLoginSuccess;
    FacebookManager.OnLoginFailure += HandleLoginFailure;

    // Dismisses the spinner that Invite presents if the Facebook app dies before a request
    // callback arrives.
    FacebookHelper.FBAppDiedCallback += OnFBAppKilled;
  }

  /// <summary>
  /// These keys persist the prompt counters, timestamp and type history across launches.
  /// </summary>
  static string _FB_CONNECT_LAST_SHOWING_INTERVAL_KEY = "FBConnectLastShowingInterval";
  static string _APP_START_TYPE_HISTORY_KEY = "AppStartTypeHistory";
  static string _APP_START_LAST_TIME_KEY = "AppStartLastTime";
  static string _APP_START_LAST_SHOWING_INTERVAL_KEY = "AppStartLastShowingInterval";

  void OnFBAppKilled() {
    ProcessingViewController.Dismiss();
  }

  //
  // Login / Logout
  //
  public void Login(Action postLoginSuccessAction = null, LoginFailureAction postLoginFailureAction = null)
  {
    // With no caller action, a successful login shows the connect-success dialog.
    if (postLoginSuccessAction == null) {
      _postLoginSuccessAction = this.ShowFBConnectSuccess;
    } else {
      _postLoginSuccessAction = postLoginSuccessAction;
    }
    _postLoginFailureAction = postLoginFailureAction;

    FacebookManager.Instance.Login();
  }

  public void Logout() {
    string okButtonString  = GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("FB_LOGOUT_DIALOG:BUTTON_TEXT");
    // The logout runs only inside the dialog's button callback, so nothing changes until the
    // player confirms.
    MessageViewController controller = new MessageViewController(
      GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("FB_LOGOUT_DIALOG:HEADER_TEXT"),
      GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("FB_LOGOUT_DIALOG:BODY_TEXT"),
      "MessageDialog",
      okButtonString, null,
      () => {
        FacebookManager.Instance.Logout(false);
      }, null, true
    );
    MessageViewController.Present(controller, ViewPresentation.Immediate);
  }

  //
  // Invite
  //
  public void Invite()
  {
    // The spinner stays up until AddAppRequestSuccess, AddAppRequestFailed or OnFBAppKilled
    // dismisses it.
    ProcessingViewController.Present(new ProcessingViewController("ProcessingViewDialog"), ViewPresentation.Immediate);

    string message = GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("FB_CONNECT:INVITE_FRIENDS_MESSAGE");
    // Falls back to fixed English text when the strings table has no value for the key.
    if (string.IsNullOrEmpty(message)) {
      message = "Invite Friends";
    }

    // HandleLoginFailure is passed as the third callback, so a login failure here goes through the
    // same path and runs whatever failure action the last Login stored.
    FacebookHelper.Instance.AddAppRequest(
      message,
      null,
      GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("FB_CONNECT:HEADER:INVITE_FRIENDS"),
      null,
      AddAppRequestSuccess,
      AddAppRequestFailed,
      HandleLoginFailure
    );
  }

  //
  // Gifts and Requests
  //
  public void SendGifts(List<string> fbuids, int itemId, string message, string dialogTitle)
  {
    // ThirdPartyFacebookManager hears about the recipients before FBGiftingModel sends; the same
    // manager supplies the leaderboard's cantSendGiftFunction.
    ThirdPartyFacebookManager.Instance.DidSendGifts(fbuids);
    FBGiftingModel.Instance.SendGift(fbuids, itemId, message, dialogTitle); 
  }

  public void SendRequests(List<string> fbuids, int itemId, string message, string dialogTitle)
  {
    ThirdPartyFacebookManager.Instance.DidSendGiftRequests(fbuids);
    FBGiftingModel.Instance.SendRequests(fbuids, 0, itemId, message, dialogTitle); 
  }

  //
  // Callbacks
  //
  void AddAppRequestSuccess(string requestId, List<string> recipients)
  {
    ProcessingViewController.Dismiss();
  }

  void AddAppRequestFailed(string message)
  {
    ProcessingViewController.Dismiss();
  }

  void HandleLoginSuccess()
  {
    _postLoginSuccessAction();
  }

  void HandleLoginFailure(string messageAppStringKey, bool userCancelled)
  {
    // A cancelled login shows no failure view, but the caller's failure action runs either way.
    if (!userCancelled) {
      FBConnectFailureViewController.Present(new FBConnectFailureViewController(), ViewPresentation.Immediate);
    }

    if (_postLoginFailureAction != null) {
      _postLoginFailureAction(messageAppStringKey, userCancelled);
    }
  }

  public void ShowFBConnectSuccess()
  {
    FBConnectSuccessViewController.Present(
      new FBConnectSuccessViewController {
        showRewards = ShouldAwardLoginIncentive(),
        rewardAmount = GameContextModel<AppConstantsMessage, AppConstants>.Instance.FacebookInitialLoginBonusFavor(),
      },
      ViewPresentation.Immediate
    );
  }

  //
  // FB
  //
  public bool ShouldAwardLoginIncentive()
  {
    // True only when the player is not connected, FacebookManager still allows the incentive, and
    // the decline count has reached the threshold. With a threshold of 2, one decline gives false
    // and two give true; a threshold of 0 skips the wait.
    if (FacebookManager.Instance.IsConnected()) {
      return false;
    }

    if (!FacebookManager.Instance.ShouldAwardLoginIncentive()) {
      return false;
    }

    int incentivizationThreshold = GameContextModel<AppConstantsMessage, AppConstants>.Instance.FacebookDialogConstants.incentivizationThreshold;

    int numberOfTimesDeclinedFBConnect = GameContextModel<AppUserInfoMessage, AppUserInfo>.Instance.NumberOfTimesDeclinedFBConnect;
    if (numberOfTimesDeclinedFBConnect < incentivizationThreshold) {
      return false;
    }

    return true;
  }

  public void ReceivedGift(int itemId, int quantity)
  {
    // An unknown item id is ignored. Otherwise energy grows by the item's base quantity times the
    // received quantity, so base 1 and quantity 3 add 3.
    var item = GameContextModel<ItemDictionaryMessage, AppItemList>.Instance.LoadById(itemId);
    if (item == null) {
      return;
    }

    GameContextModel<IUserInfoMessage, EnergyManager>.Instance.AddToEnergy(item.baseItem.quantity * quantity, false);
  }

  public string MyName()
  {
    return GameContextModel<IUserInfoMessage, UserInfo>.Instance.Name;
  }

  public string SendGiftMessageText()
  {
    // These message strings take the player's name as format argument {0}.
    return string.Format(GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("FB_DIALOG:SEND_GIFT_MESSAGE"), MyName());
  }

  public string SendRequestMessageText()
  {
    return string.Format(GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("FB_DIALOG:SEND_REQUEST_MESSAGE"), MyName());
  }

  public string SendGateRequestMessageText()
  {
    return string.Format(GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("GATE:FRIEND_NEEDS_GATE_HELP"), MyName());
  }

  public string AcceptAndResendGiftMessageText()
  {
    return string.Format(GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("FB_DIALOG:ACCEPT_AND_RESEND_GIFT_MESSAGE"), MyName());
  }

  public string AcceptRequestMessageText()
  {
    return string.Format(GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("FB_DIALOG:ACCEPT_REQUEST_MESSAGE"), MyName());
  }

  public void DeclinedToConnectToFacebook()
  {
    // The decline count grows only while an incentive is still possible, and it feeds the
    // threshold check in ShouldAwardLoginIncentive.
    if (!FacebookManager.Instance.ShouldAwardLoginIncentive()) {
      return;
    }

    GameContextModel<AppUserInfoMessage, AppUserInfo>.Instance.NumberOfTimesDeclinedFBConnect++;
  }

  public void ShowAppStartDialog()
  {
    if (FacebookManager.Instance.IsConnected()) {
      ShowFBConnectedAppStartDialog();
    }
    else {
      ShowNonFBConnectedAppStartDialog();
    }
  }

  void ShowNonFBConnectedAppStartDialog()
  {
    int connectDialogInterval = GameContextModel<AppConstantsMessage, AppConstants>.Instance.FacebookDialogConstants.connectDialogInterval;
    // A launch counter that wraps at the interval. With an interval of 3, stored values 0, 1 and 2
    // give 1, 2 and 3; only the third launch matches and shows the prompt, and it stores 0. The
    // interval must be positive, because a zero makes the modulo throw.
    int lastShownInterval = UnityEngine.PlayerPrefs.GetInt(_FB_CONNECT_LAST_SHOWING_INTERVAL_KEY) + 1;
    UnityEngine.PlayerPrefs.SetInt(_FB_CONNECT_LAST_SHOWING_INTERVAL_KEY, lastShownInterval % connectDialogInterval);
    // Compared before wrapping, because the stored value never equals the interval itself.
    if (connectDialogInterval == lastShownInterval) {
      SocialDialogHelper.ShowDialogWithType(SocialDialogType.FBConnect, ViewPresentation.Background);
    }
  }
  
  void ShowFBConnectedAppStartDialog()
  {
    int connectPopupInterval = GameContextModel<AppConstantsMessage, AppConstants>.Instance.FacebookDialogConstants.appStartPopupInterval;
    int connectInboxInterval = GameContextModel<AppConstantsMessage, AppConstants>.Instance.FacebookDialogConstants.appStartInboxInterval;
    int inboxMinMessages = GameContextModel<AppConstantsMessage, AppConstants>.Instance.FacebookDialogConstants.appStartInboxMinMessages;

    int lastShownInterval = UnityEngine.PlayerPrefs.GetInt(_APP_START_LAST_SHOWING_INTERVAL_KEY) + 1;
    // The counter advances and wraps on every call, whichever condition triggers the dialog, so a
    // dialog shown because of elapsed time does not reset it.
    UnityEngine.PlayerPrefs.SetInt(_APP_START_LAST_SHOWING_INTERVAL_KEY , lastShownInterval % connectPopupInterval);

    long lastShownTime = PlayerPrefsX.GetLong(_APP_START_LAST_TIME_KEY);
    bool canShowDialog = ShouldShowFBConnectedAppStartDialog(lastShownInterval, lastShownTime);
    if (!canShowDialog) {
      return;
    }

    var energyManager = GameContextModel<IUserInfoMessage, EnergyManager>.Instance;

    // Holds the most recently shown dialog types, trimmed below to appStartInboxInterval entries,
    // so Inbox is offered at most once within that window.
    int[] typeHistory = PlayerPrefsX.GetIntArray(_APP_START_TYPE_HISTORY_KEY);
    var updatedTypeHistory = new List<int>();
    updatedTypeHistory.AddRange(typeHistory);

    // Default dialog type, if we don't find a better candidate
    SocialDialogType dialogType = SocialDialogType.Invite;

    // An empty history means no dialog has been recorded yet, so the first shown dialog is always
    // Invite.
    if (updatedTypeHistory.Count > 0) {
      var requestEntries = FBGiftingModel.Instance.RequestEntries();
      var acceptAndResendEntries = FBGiftingModel.Instance.AcceptAndResendGiftEntries();

      // Inbox dialog
      if (!updatedTypeHistory.Contains((int)SocialDialogType.Inbox)) {
        // Inbox needs enough pending messages, and then either energy below maximum or at least
        // one request waiting.
        if (requestEntries.Count + acceptAndResendEntries.Count >= inboxMinMessages) {
          if (energyManager.Energy() < energyManager.MaxEnergy() || requestEntries.Count > 0) {
            dialogType = SocialDialogType.Inbox;
          }
        }
      }
    }

    SocialDialogHelper.ShowDialogWithType(dialogType, ViewPresentation.Background);

    updatedTypeHistory.Add((int)dialogType);
    // Keeps only the newest entries. With a limit of 3, history [Invite, Inbox, Invite] plus
    // Invite becomes [Inbox, Invite, Invite], which still blocks Inbox; one more Invite gives
    // [Invite, Invite, Invite] and makes Inbox eligible again.
    while (updatedTypeHistory.Count > connectInboxInterval) {
      updatedTypeHistory.RemoveAt(0);
    }
    // Written only after a dialog is actually shown, because of the early return above, so
    // lastShownTime marks the last showing.
    PlayerPrefsX.SetLong(_APP_START_LAST_TIME_KEY, TimeUtils.UnixTime);
    PlayerPrefsX.SetIntArray(_APP_START_TYPE_HISTORY_KEY, updatedTypeHistory.ToArray());
  }

  bool ShouldShowFBConnectedAppStartDialog(int lastShownInterval, long lastShownTime)
  {
    int connectPopupInterval = GameContextModel<AppConstantsMessage, AppConstants>.Instance.FacebookDialogConstants.appStartPopupInterval;
    int connectPopupTime = GameContextModel<AppConstantsMessage, AppConstants>.Instance.FacebookDialogConstants.appStartPopupTime;

    // Either trigger is enough: the launch counter reaching the interval, or appStartPopupTime
    // having passed since the last showing.
    if (lastShownInterval == connectPopupInterval) {
      return true;
    }

    if (lastShownTime + connectPopupTime <= TimeUtils.UnixTime) {
      return true;
    }

    return false;
  }

  //
  // Leaderboards
  //
  public void SetupLeaderboard(LevelsLeaderboardView leaderboardView, int levelId)
  {
    // Stays 0 when the level has no progress, and padding then treats the player as absent from
    // the board.
    int myScore = 0;
    ILevelProgressMessage levelProgress = GameContextModel<IPuzzleUserInfoMessage, Belsavel.Puzzle.PuzzleLevelProgressDictionary>.Instance.LevelProgressForLevel(levelId);
    if (levelProgress != null) {
      myScore = levelProgress.LevelProgress.highScore;
    }
  
    LevelsLeaderboardController leaderboardController = new LevelsLeaderboardController(leaderboardView);
    leaderboardController.myScore = myScore;
    leaderboardController.levelId = levelId;
    leaderboardController.giftItemId = GameContextModel<AppConstantsMessage, AppConstants>.Instance.GiftItemId();
    leaderboardController.giftMessage = SendGiftMessageText();
    leaderboardController.giftDialogTitle = GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("FB_DIALOG:SEND_GIFT_DIALOG_TITLE");
    // Calls Login with no arguments, so success shows the default connect-success dialog and any
    // earlier failure action is cleared.
    leaderboardController.fbConnectAction = () => { this.Login(); };
    leaderboardController.fbInviteAction = () => { this.Invite(); };
    leaderboardController.showFBRewardView = ShouldAwardLoginIncentive();
    leaderboardController.fbReward = GameContextModel<AppConstantsMessage, AppConstants>.Instance.FacebookInitialLoginBonusFavor();
    leaderboardController.cantSendGiftFunction = ThirdPartyFacebookManager.Instance.CantSendGiftToUser;
    leaderboardController.fbSendGiftAction = SendGifts;

    // Must run before Initialize so the controller sees the fake scores when it builds its
    // entries.
    PadScoresIfNecessary(leaderboardController, levelId, myScore);
    
    leaderboardController.Initialize();

    leaderboardView.gameObject.SetActive(true);
    leaderboardView.Configure(leaderboardController);
  }

  void PadScoresIfNecessary(LevelsLeaderboardController controller, int levelId, int myScore)
  {
    // The board aims for five entries. Connected, with three named friends and a nonzero own
    // score: 5 - 3 - 1 = 1 fake. Not connected with no score: 5 fakes.
    int numScoresNeeded = 5;

    // Start by subtracting the number of available FB friends
    int numFriendsScores = numScoresNeeded;
    if (FacebookManager.Instance.IsConnected()) {
      ILevelsLeaderboardLevelMessage levelsLeaderboardLevel = GameContextModel<ILevelsLeaderboardMessage, Belsavel.Levels.LevelsLeaderboard>.Instance.LeaderboardForLevel(levelId);
      if (levelsLeaderboardLevel != null && levelsLeaderboardLevel.LevelMessage.scores != null && GameContextModel<FacebookFriendPlayingGameDictionaryMessage,  FacebookFriendsPlayingGame>.Instance.FriendsPlayingGame != null) {
        var friends = GameContextModel<FacebookFriendPlayingGameDictionaryMessage,  FacebookFriendsPlayingGame>.Instance.FriendsPlayingGame.data;
        // Only score entries whose key matches a friend playing the game with a non-empty name
        // reduce the count.
        foreach (var friendPair in levelsLeaderboardLevel.LevelMessage.scores.data) {
          FacebookFriendPlayingGameMessage friend = friends.GetValueOrDefault(friendPair.Key);
          if (friend != null && !string.IsNullOrEmpty(friend.fbName)) {
            numFriendsScores--;
          }
        }
      }
    }

    // Then, subtracting one if the user is on the leaderboard since they are being counted 
    if (myScore > 0) {
      numFriendsScores--;
    }

    if (numFriendsScores <= 0) {
      return;
    }

    // targetScores[2] below requires this level to have at least three target scores.
    AppLevelDataMessage levelData = (AppLevelDataMessage)GameContextModel<ILevelDataDictionaryMessage, Belsavel.Puzzle.PuzzleLevelDataDictionary>.Instance[levelId];

    List<float> friendsScoreMultipliers = GameContextModel<AppConstantsMessage, AppConstants>.Instance.FakeLeaderboardMultipliers;
    var availableFriendsNames = new List<string>(GameContextModel<AppConstantsMessage, AppConstants>.Instance.FakeLeaderboardNames);

    // Shuffle the array so we create random fake scores based on the level.
    availableFriendsNames.Shuffle(levelId);

    for (int i = 0; i < numFriendsScores; i++) {
      float multiplier = 1.0f;

      // Players beyond the multiplier list get a multiplier of 1.0, which is the full target
      // score.
      if (i < friendsScoreMultipliers.Count) {
        multiplier = friendsScoreMultipliers[i];
      }

      var fakeScore = new LevelsLeaderboardController.FakeScore();
      controller.fakeScores.Add(string.Format("Avatar{0}", i), fakeScore);

      float floatScore = levelData.appLevel.targetScores[2] * multiplier;
      // Rounds down to a whole thousand: 25,400 × 0.8 = 20,320 becomes 20,000. Below 1,000 the
      // rounding gives 0, so the unrounded score is truncated instead: 600 × 0.8 gives 480.
      int convertedScore = (int)(UnityEngine.Mathf.Floor(floatScore / 1000) * 1000);
      fakeScore.score = convertedScore > 0 ? convertedScore : (int)floatScore;

      // Pictures are numbered from 1, while the keys above are numbered from 0.
      fakeScore.picture = string.Format("container_leaderboard_friend_fake_{0}.png", (i + 1));

      // Once the shuffled names run out, the remaining placeholders get an empty name.
      if (i < availableFriendsNames.Count) {
        fakeScore.name = availableFriendsNames[i];
      }
      else {
        fakeScore.name = "";
      }
    }
  }
}
}
