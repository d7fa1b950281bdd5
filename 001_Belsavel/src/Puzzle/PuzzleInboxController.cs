/*
 * Shows the social inbox dialog and feeds its collection view with rows built from the gifting
 * model's requests and gifts. Present first throttles background refreshes of news and friend
 * group data, then queues ShowView with the presentation manager; the dialog is created
 * asynchronously, and the inbox view and dialog fields are set only once it exists. The row list
 * is built lazily on first access and kept until Clear is called. An orientation change marks the
 * dialog for a hide without animation, and when the dialog is dismissed in that state it is
 * presented again so the prefab for the new orientation is loaded.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using Belsavel.Core;

using Belsavel.UI;
using static Belsavel.UI.Snapshotter;

using Belsavel.Core.API;
using Belsavel.Core.GameContext;

using Belsavel.Social;

namespace Belsavel.Puzzle
{
	public class PuzzleInboxController : ICollectionElementDataProvider<PuzzleInboxRowData>, ICollectionElementCallbackSubscriber, ICollectionViewDataProvider,
		IViewShowEndSubscriber, IViewHideBeginSubscriber, IViewDismissSubscriber
	{
		/// <summary>
		/// Static, so the poll throttling is shared by every controller instance.
		/// </summary>
		static float lastPollNewsTime;
		static float lastPollGroupDataTime;

		bool _isRotating;
		Dialog _dialog;
		PuzzleInboxView _inboxView;

		List<PuzzleInboxRowData> _data;
		List<PuzzleInboxRowData> _Data
		{
			get
			{
				if (_data == null)
				{
					// Built once; later changes to the gifting model are only seen after Clear.
					_data = PuzzleInboxRowData.ListFromRequestsAndGifts(FBGiftingModel.Instance.RequestEntries(), FBGiftingModel.Instance.AcceptAndResendGiftEntries(), true, isGateHelpDelegate);
				}
				return _data;
			}
			set
			{
				_data = value;
			}
		}

		public int maxRowsToDisplay;
		public int newsRefreshInterval;
		public int groupDataRefreshInterval;

		public Action connectToFacebookAction;
		public Action showSendLivesAction;
		public Action showAskForLivesAction;
		public Action showInviteFriendAction;
		public Action<int, int> receivedGiftAction;
		public PuzzleInboxRowData.IsGateHelp isGateHelpDelegate;
		public bool shouldShowInviteButton;
		public string prefabName;
		public string landscapePrefabName;
		public string rowPrefabName;
		public string landscapeRowPrefabName;
		public bool shouldRotate;

		public IPuzzleSocialGiftManager giftManager;
		public Vector2 cellSize;

		public bool shouldShowFBLoginIncentive;
		public string facebookInitialLoginBonusFavorText;

		public static void Present(PuzzleInboxController controller, ViewPresentation presentationType)
		{
			// Polls only when the interval is non-zero and both the model's last update and the
			// last poll are older than it; with an interval of 30 and the last poll 10 seconds
			// ago, no poll is made.
			if (controller.newsRefreshInterval != 0 &&
			    Time.time - GameContextModel<NewsMessage, News>.Instance.lastUpdatedTime > controller.newsRefreshInterval &&
			    Time.time - lastPollNewsTime > controller.newsRefreshInterval)
			{
				Singleton<FBGiftingModel>.Instance.PollNewsMessage();
				lastPollNewsTime = Time.time;
			}

			if (controller.groupDataRefreshInterval != 0 &&
			    Time.time - GameContextModel<FacebookFriendPlayingGameDictionaryMessage, FacebookFriendsPlayingGame>.Instance.lastUpdatedTime >
			    controller.groupDataRefreshInterval &&
			    Time.time - lastPollGroupDataTime > controller.groupDataRefreshInterval)
			{
				var facebookAccessToken = FacebookManager.Instance.GetMyAccessToken();

				// Without a token no request is sent and the poll time is left unchanged, so the
				// next Present tries again.
				if (!string.IsNullOrEmpty(facebookAccessToken))
				{
					GetGroupDataMessage req = new GetGroupDataMessage(facebookAccessToken);
					Singleton<StormAPI>.Instance.PerformRequest<GetGroupDataMessage>(req);
					lastPollGroupDataTime = Time.time;
				}
			}

			Singleton<ViewPresentationManager>.Instance.Push(controller.ShowView, presentationType);
		}

		void ShowView()
		{
			var prefabToLoad = prefabName;

			if (shouldRotate)
			{
				// With rotation on, the prefab follows the current orientation; without it,
				// prefabName is always used.
				prefabToLoad = DeviceUtils.IsGamePortraitOrientation() ? prefabName : landscapePrefabName;
			}

			MainCanvasSnapshotter.PauseAndDisplay();

			ViewManagerRegistry.MainViewManager.Create<Dialog>(prefabToLoad, delegate(Dialog dialog)
			{
				dialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>(); // Back button closes the view
				dialog.GetOrAddComponent<SnapshotRemovalBehavior>();

				_inboxView = dialog.gameObject.GetComponent<PuzzleInboxView>();
				dialog.Show();
				// Subscribing delivers OnViewShowEnd, OnViewHideBegin and OnViewDismiss to this
				// controller.
				dialog.SubscribeToViewEvents(this);
				AddListeners();
				_dialog = dialog;
			});
		}

		void AddListeners()
		{
			if (shouldRotate)
			{
				DeviceOrientationEventManager.Instance.DeviceOrientationChanged += OnDeviceOrientationChanged;
			}
		}

		void RemoveListeners()
		{
			if (shouldRotate)
			{
				DeviceOrientationEventManager.Instance.DeviceOrientationChanged -= OnDeviceOrientationChanged;
			}
		}

		void OnDeviceOrientationChanged()
		{
			_dialog.GetOrAddComponent<DialogHideWithoutAnimation>();
			// OnViewDismiss reads this flag to present the inbox again.
			_isRotating = true;
		}

		public int GetElementsCount()
		{
			// Caps the row count; with 30 entries and maxRowsToDisplay 20, 20 rows are shown, and
			// a maxRowsToDisplay of 0 shows none.
			return Math.Min(_Data.Count, maxRowsToDisplay);
		}

		public string GetElementName(int index)
		{
			if (shouldRotate)
			{
				return DeviceUtils.IsGamePortraitOrientation() ? rowPrefabName : landscapeRowPrefabName;
			}
			return rowPrefabName;
		}

		public string GetStandinName(int index)
		{
			return "----------";
		}

		public Size GetElementSize(int index)
		{
			// Reads the cell size from the inbox view, so it needs ShowView's callback to have
			// run.
			return new Size(_inboxView.Layout.cellSize.x, _inboxView.Layout.cellSize.y);
		}

		public Size GetElementMinSize(int index)
		{
			return new Size(_inboxView.Layout.cellSize.x, _inboxView.Layout.cellSize.y);
		}

		public int GetElementFlexibleWidth(int index)
		{
			return 0;
		}

		public int GetElementFlexibleHeight(int index)
		{
			return 0;
		}

		public void OnSetupElement(ICollectionViewElement element)
		{
			PuzzleInboxRowView row = element as PuzzleInboxRowView;
			if (row == null)
			{
				return;
			}

			PuzzleInboxRowController inboxController = new PuzzleInboxRowController();

			// Rows past the end of the data get null and are left unconfigured.
			PuzzleInboxRowData rowData = GetElementData(row.Index);

			if (rowData == null)
			{
				return;
			}

			inboxController.isRequest = rowData.isRequest;
			inboxController.senderName = rowData.Name;
			inboxController.fbuid = rowData.Fbuid;
			inboxController.giftManager = giftManager;
			inboxController.receivedGiftAction = receivedGiftAction;
			inboxController.isGateHelpRequest = rowData.isGateHelpRequest;

			// Request rows carry a request id and gift rows a gift id, taken from the matching
			// message on the row data.
			if (rowData.isRequest)
			{
				inboxController.requestId = rowData.requestMessage.requestId;
			}
			else
			{
				inboxController.giftId = rowData.giftMessage.giftId;
			}

			row.Configure(inboxController);
		}

		public void OnCleanupElement(ICollectionViewElement element)
		{
		}

		public PuzzleInboxRowData GetElementData(int index)
		{
			if (index >= _Data.Count)
			{
				return null;
			}

			return _Data[index];
		}

		public void OnViewShowEnd(GameObject view)
		{
			if (_inboxView != null)
			{
				// The view is configured only after the show finishes, when the view can query
				// this provider.
				_inboxView.Configure(this);
			}
		}

		public void OnViewHideBegin(GameObject view)
		{
			RemoveListeners();
		}

		public void OnViewDismiss(GameObject view)
		{
			if (Singleton<ViewPresentationManager>.Instance != null)
			{
				// Removes the queued ShowView so a dialog that is still pending is not shown after
				// this one is dismissed.
				Singleton<ViewPresentationManager>.Instance.Remove(ShowView);
			}
			_dialog.UnsubscribeToViewEvents(this);
			if (_isRotating)
			{
				// Presenting again rebuilds the dialog with the prefab for the new orientation;
				// the flag is then reset so this happens only once per rotation.
				Present(this, ViewPresentation.Immediate);
				_isRotating = false;
			}
		}

		public void ShowSendLives()
		{
			if (showSendLivesAction != null)
			{
				showSendLivesAction();
			}
		}

		public void ShowAskForLives()
		{
			if (showAskForLivesAction != null)
			{
				showAskForLivesAction();
			}
		}

		public void ShowInviteFriends()
		{
			if (showInviteFriendAction != null)
			{
				showInviteFriendAction();
			}
		}

		public void ConnectToFacebook()
		{
			if (connectToFacebookAction != null)
			{
				connectToFacebookAction();
			}
		}

		public void Clear()
		{
			_data = null;
		}

		public bool HasData()
		{
			// Reading _Data builds the row list if it has not been built yet.
			return !_Data.IsEmpty();
		}
	}
}
