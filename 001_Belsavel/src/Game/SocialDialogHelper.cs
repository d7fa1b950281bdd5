/*
 * Opens the app's social dialogs from a SocialDialogType. Each controller is built with its
 * prefabs, data loaders, send actions and constants, then handed to its Present method with the
 * caller's presentation type. The lives and viral gate request dialogs share a friend filter and
 * row cell size. They differ in prefab, requested item id, message text and title. The inbox gets
 * callbacks for login, asking for lives, inviting and receiving gifts, plus IsGateHelp to
 * recognise gate requests.
 */
using System;
using Belsavel.Core;
using Belsavel.Puzzle;
using Belsavel.Social;
using System.Collections.Generic;
using Belsavel.Core.GameContext;
using UnityEngine;
using Belsavel.UI;

namespace Belsavel.Game
{
	public class SocialDialogHelper
	{
        /// <summary>
        /// Row size for the two request dialogs; the inbox uses its own 460 by 120.
        /// </summary>
        private static Vector2 _socialRowCellSize = new Vector2(460f, 100f);

        /// <summary>
        /// Friend filter for the request lists: keeps a friend unless the Facebook manager reports
        /// that gifts can't be requested from that id.
        /// </summary>
        private static Func<FacebookFriendPlayingGameMessage, bool> _canSendRequestChecker = delegate (FacebookFriendPlayingGameMessage msg)
        {
            return !ThirdPartyFacebookManager.Instance.CantRequestGiftFromUser(msg.fbuid);
        };

        /// <summary>
        /// True when the request carries the viral gate item id from the app constants; the inbox
        /// gets this as isGateHelpDelegate.
        /// </summary>
        public static bool IsGateHelp(ReceivedRequestMessage message)
        {
            return message.itemId == GameContextModel<AppConstantsMessage, AppConstants>.Instance.ThirdPartyConstants.viralGateRequestItemId;
        }

		/// <summary>
		/// Sends requests for the gift item id, with the lives request text and title, to the
		/// fbuids chosen in the dialog.
		/// </summary>
		private static void ShowAskForLivesDialog(ViewPresentation presentationType)
		{
			PuzzleSocialController.Present(new PuzzleSocialController
			{
				prefabName = "RequestLivesDialog",
                rowPrefabName = "SocialRow",
				loadData = new Action<List<IFBUserProfile>>(requestableFriends =>
				{
					// Appends to the list the controller passes in, then sorts by full name with
					// string.CompareTo, so "Ann" comes before "Bob".
					requestableFriends.AddRange(GameContextModel<FacebookFriendPlayingGameDictionaryMessage, FacebookFriendsPlayingGame>.Instance.RequestableFriends(50, _canSendRequestChecker));
					requestableFriends.Sort((IFBUserProfile x, IFBUserProfile y) => x.Fullname.CompareTo(y.Fullname));
				}),
				sendAction = new Action<List<string>>(fbuids =>
					AppFacebookManager.Instance.SendRequests (fbuids, GameContextModel<AppConstantsMessage, AppConstants>.Instance.GiftItemId (), AppFacebookManager.Instance.SendRequestMessageText (), GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey ("FB_DIALOG:SEND_REQUEST_DIALOG_TITLE"))),
                inviteAction = new Action(AppFacebookManager.Instance.Invite),
                cellSize = _socialRowCellSize
			}, presentationType);
		}

        /// <summary>
        /// Matches ShowAskForLivesDialog except for the prefab, the gate item id, the gate message
        /// text and the gate dialog title.
        /// </summary>
        private static void ShowViralGateRequestDialog(ViewPresentation presentationType)
        {
            PuzzleSocialController.Present(new PuzzleSocialController
            {
                prefabName = "ViralGateRequestDialog",
                rowPrefabName = "SocialRow",
                loadData = new Action<List<IFBUserProfile>>(requestableFriends =>
                {
                    requestableFriends.AddRange(GameContextModel<FacebookFriendPlayingGameDictionaryMessage, FacebookFriendsPlayingGame>.Instance.RequestableFriends(50, _canSendRequestChecker));
                    requestableFriends.Sort((IFBUserProfile x, IFBUserProfile y) => x.Fullname.CompareTo(y.Fullname));
                }),
                sendAction = new Action<List<string>>(fbuids =>
                    AppFacebookManager.Instance.SendRequests(fbuids, GameContextModel<AppConstantsMessage, AppConstants>.Instance.ThirdPartyConstants.viralGateRequestItemId, AppFacebookManager.Instance.SendGateRequestMessageText(), GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("FB_DIALOG:SEND_GATE_REQUEST_DIALOG_TITLE"))),
                inviteAction = new Action(AppFacebookManager.Instance.Invite),
                cellSize = _socialRowCellSize
            }, presentationType);
        }

        public static void ShowDialogWithType(SocialDialogType type, ViewPresentation presentationType)
		{
			// Any type without a case here presents nothing.
			switch (type)
			{
				case SocialDialogType.FBConnect:
                    // The login controller itself skips the dialog if the player is already
                    // connected by the time it is shown.
                    FBLoginViewController.Present(new FBLoginViewController
                    {
                        showRewards = AppFacebookManager.Instance.ShouldAwardLoginIncentive (),
                        rewardAmount = GameContextModel<AppConstantsMessage, AppConstants>.Instance.FacebookInitialLoginBonusFavor ()
                    }, presentationType);
					break;

                case SocialDialogType.Inbox:
                    // Inbox settings come from app constants. The invite button is shown only when
                    // invites aren't disabled, and the login incentive text reads like "+50".
                    PuzzleInboxController.Present(new PuzzleInboxController
                        {
                            maxRowsToDisplay = GameContextModel<AppConstantsMessage, AppConstants>.Instance.FacebookDialogConstants.maxInboxMessages,
                            newsRefreshInterval = GameContextModel<AppConstantsMessage, AppConstants>.Instance.NewsRefreshInterval,
                            groupDataRefreshInterval = GameContextModel<AppConstantsMessage, AppConstants>.Instance.GroupDataRefreshInterval,
                            connectToFacebookAction = delegate
                            {
                                AppFacebookManager.Instance.Login(null, null);
                            },
                            showAskForLivesAction = delegate
                            {
                                // Asking for lives from the inbox is always presented immediately,
                                // whatever presentation type opened the inbox.
                                ShowDialogWithType(SocialDialogType.AskForLives, ViewPresentation.Immediate);
                            },
                            showInviteFriendAction = delegate
                            {
                                AppFacebookManager.Instance.Invite();
                            },
                            receivedGiftAction = new Action<int, int>(AppFacebookManager.Instance.ReceivedGift),
                            shouldShowInviteButton = !GameContextModel<AppConstantsMessage, AppConstants>.Instance.DisableFBInvites,
                            giftManager = SocialGiftManager.Instance,
                            prefabName = "InboxDialog",
                            rowPrefabName = "InboxRow",
                            cellSize = new Vector2(460f, 120f),
                            shouldShowFBLoginIncentive = AppFacebookManager.Instance.ShouldAwardLoginIncentive(),
                            facebookInitialLoginBonusFavorText = string.Format ("+{0}", GameContextModel<AppConstantsMessage, AppConstants>.Instance.FacebookInitialLoginBonusFavor ()),
                            isGateHelpDelegate = IsGateHelp
                        }, presentationType);
					break;

				case SocialDialogType.Invite:
				    // The invite intro dialog needs no settings.
				    InviteIntroDialogController.Present(new InviteIntroDialogController(), presentationType);
					break;

				case SocialDialogType.AskForLives:
					ShowAskForLivesDialog(presentationType);
					break;

                case SocialDialogType.ViralGateRequest:
                    ShowViralGateRequestDialog(presentationType);
                    break;

			}
		}

	}
}
