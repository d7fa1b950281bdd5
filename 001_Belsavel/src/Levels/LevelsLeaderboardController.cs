/*
 * Supplies the rows of a per-level friends leaderboard to a collection view. Initialize must run
 * after the public fields are set and before the view asks for data. It merges real friend scores
 * for levelId, the player's own score under the key "Me" and any fake scores into one list sorted
 * highest first, and records a display name for each row. OnSetupElement then turns each row into
 * a LevelsLeaderboardItemController, whose gift checks and gift sending can be replaced by the
 * controller's delegates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Social;
using Belsavel.UI;

namespace Belsavel.Levels
{
	public class LevelsLeaderboardController : ICollectionElementDataProvider<KeyValuePair<string,int>>, ICollectionElementCallbackSubscriber, ICollectionViewDataProvider
	{
		/// <summary>
		/// A row not tied to a Facebook friend: name is shown as its label and picture names the
		/// image displayed for it.
		/// </summary>
		public class FakeScore {
			public string name;
			public int score;
			public string picture;
		}

		private static string _MY_NAME = "Me";

		private LevelsLeaderboardView _view;
		/// <summary>
		/// Rows as (key, score) in display order, where the key is a Facebook id, "Me" or a
		/// fakeScores key.
		/// </summary>
		private List<KeyValuePair<string, int>> _itemList = new List<KeyValuePair<string, int>>();
		private Dictionary<string, string> _friendNames = new Dictionary<string, string>();

		public int giftItemId;
		public string giftMessage;
		public string giftDialogTitle;
		public Dictionary<string, FakeScore> fakeScores = new Dictionary<string, FakeScore>();
		public int myScore;
		public int levelId;
		public Action fbConnectAction;
		public Action fbInviteAction;
		public int fbReward;
		public bool showFBRewardView;
		public Func<string, bool> cantSendGiftFunction;
		public Action<List<string>, int, string, string> fbSendGiftAction;

		public LevelsLeaderboardController(LevelsLeaderboardView view)
		{
			_view = view;
		}

		public void Initialize()
		{
			var levelLeaderboardData = LevelsLeaderboard.Instance.LeaderboardForLevel(levelId);

			Dictionary<string, int> scoredictionary = null;
			// Real scores are used only when Facebook is connected and every part of the level
			// message is present; otherwise the list holds just "Me" and the fake rows.
			if(!FacebookManager.Instance.IsConnected() || levelLeaderboardData == null || levelLeaderboardData.LevelMessage.scores == null || levelLeaderboardData.LevelMessage.scores.data == null) {
				scoredictionary = new Dictionary<string, int>();
			} else {
				scoredictionary = new Dictionary<string, int>(levelLeaderboardData.LevelMessage.scores.data);
			}

			// Dictionary.Add throws on an existing key, so no friend id or fake key may equal
			// "Me", and fake keys must not match friend ids.
			scoredictionary.Add(_MY_NAME, myScore);

			foreach (var data in fakeScores) {
				var fakeScore = data.Value;
				scoredictionary.Add(data.Key, fakeScore.score);
			}


			Dictionary<string, FacebookFriendPlayingGameMessage> friendsPlayingGame = null;
			if(FacebookFriendsPlayingGame.Instance.FriendsPlayingGame != null)
			{
				friendsPlayingGame = FacebookFriendsPlayingGame.Instance.FriendsPlayingGame.data;
			}

			else
			{
				friendsPlayingGame = new Dictionary<string, FacebookFriendPlayingGameMessage>();
			}

			_itemList = scoredictionary.ToList();

			// Sorts by descending score; List.Sort is not stable, so tied rows may come out in any
			// order.
			_itemList.Sort((firstPair, secondPair) => {
				if(firstPair.Value < secondPair.Value) return 1;
				if(firstPair.Value > secondPair.Value) return -1;
				return 0;
			});


			// Walks backwards so RemoveAt only shifts rows already visited. Example: f1 50 and f2
			// 0 with myScore 30 sort to f1, Me, f2. f2 is dropped for its zero score, and f1 stays
			// only if FacebookFriendsPlayingGame lists it with a non-empty fbName.
			for(int i = _itemList.Count - 1;  i >= 0 ; --i) {
				var item = _itemList[i];

				// A zero or negative score removes any row, including the player's own.
				if(item.Value <= 0) {
					_itemList.RemoveAt(i);
				}

				else if(!item.Key.Equals(_MY_NAME)) {
					if(fakeScores.ContainsKey(item.Key)) {
						var fakeScore = fakeScores[item.Key];
						_friendNames.Update(item.Key, fakeScore.name);
					}

					else {
						var friendPlayingGame = friendsPlayingGame.GetValueOrDefault(item.Key);

						if(friendPlayingGame == null || String.IsNullOrEmpty(friendPlayingGame.fbName))
						{
							_itemList.RemoveAt(i);
						}

						else {
							_friendNames.Update(item.Key, friendPlayingGame.fbName);
						}
					}
				}
			}
		}

		#region ICollectionViewDataProvider

		public int GetElementsCount()
		{
			return _itemList.Count;
		}
		
		public string GetElementName(int index)
		{
			string name = "LeaderboardFriend";
			var item = GetElementData(index);


			// An out-of-range index yields the default pair and keeps "LeaderboardFriend".
			// Otherwise the name depends on screen orientation and on whether the row is the
			// player's.
			if(!EqualityComparer<KeyValuePair<string,int>>.Default.Equals(item, default(KeyValuePair<string,int>))) {
				bool isMyName = item.Key.Equals(_MY_NAME);
				if(DeviceUtils.IsGameLandscapeOrientation()) {
					name = isMyName ? "LeaderboardMeLandscape" :  "LeaderboardFriendLandscape";
				} else {
					name = isMyName ? "LeaderboardMe" :  "LeaderboardFriend";
				}
			}

			return name;
		}

		public string GetStandinName(int index){
			return "----------";
		}
		
		/// <summary>
		/// Size and minimum size are both the layout's cell size, and both flexible sizes are 0, so
		/// every row has a fixed size.
		/// </summary>
		public Size GetElementSize(int index)
		{
			return new Size(_view.Layout.cellSize.x, _view.Layout.cellSize.y);
		}
		
		public Size GetElementMinSize(int index)
		{
			return new Size(_view.Layout.cellSize.x, _view.Layout.cellSize.y);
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
			var itemView = element as LevelsLeaderboardItemView;
			if(itemView == null) return;

			var index = itemView.Index;
			var item = GetElementData(index);

			// Determine name and fbuid
			string fbuid = null;
			string name = null;
			// The player's row uses the player's own Facebook user id; friend rows use their key
			// as the fbuid.
			if(item.Key.Equals(_MY_NAME)) {
				fbuid =  FacebookManager.Instance.GetMyUserId();
				name = item.Key;
			} else {
				fbuid =  item.Key;
				name = _friendNames.GetValueOrDefault(item.Key);
			}

			string fakeImageName = null;
			// Fake rows drop the fbuid and pass a picture name instead. With an empty fbuid
			// CantSendGift returns true, so fake rows cannot be gifted.
			if(fakeScores.ContainsKey(item.Key)) {
				fbuid = null;
				fakeImageName = fakeScores[item.Key].picture;
			}

			// place is index + 1, the 1-based rank after sorting and filtering.
			var levelsLeaderboardData = new LevelsLeaderboardItemController() {
				name = name,
				score = item.Value,
				place = index + 1,
				fbuid = fbuid,
				imageName = fakeImageName,
				giftItemId = this.giftItemId,
				giftMessage = this.giftMessage,
				giftDialogTitle = this.giftDialogTitle,
				sendGiftAction = this.fbSendGiftAction,
				cantSendGiftFunction = this.cantSendGiftFunction
			};

			itemView.Configure(levelsLeaderboardData);
		}
		
		public void OnCleanupElement(ICollectionViewElement element)
		{
			
		}
		#endregion

		#region ICollectionElementDataProvider

		/// <summary>
		/// Indexes at or past the end return an empty pair with a null key and score 0 instead of
		/// throwing.
		/// </summary>
		public KeyValuePair<string, int> GetElementData(int index)
		{
			return (index >= _itemList.Count)
				? new KeyValuePair<string, int>()
				: _itemList[index];
		}
		
		#endregion

		#region ICollectionElementCallbackSubscriber

		/// <summary>
		/// Both callbacks do nothing when no action has been assigned.
		/// </summary>
		public void ConnectToFacebook() {
			if(fbConnectAction != null) {
				fbConnectAction();
			}
		}
		
		public void InviteFacebookFriends() {
			if(fbInviteAction != null) {
				fbInviteAction();
			}
		}

		#endregion
	}

	public class LevelsLeaderboardItemController
	{
		public int place;
		public string name;
		public int score;
		public string fbuid;
		public  string imageName;
		public int giftItemId;
		public string giftMessage;
		public string giftDialogTitle;
		public Func<string, bool> cantSendGiftFunction;
		public Action<List<string>, int, string, string> sendGiftAction;

		/// <summary>
		/// A custom cantSendGiftFunction wins when it is set. Otherwise the friend's cantSendGift
		/// flag decides, and an empty fbuid, an uninstantiated FacebookFriendsPlayingGame or an
		/// unknown friend all block gifting.
		/// </summary>
		public bool CantSendGift()
		{
			if(String.IsNullOrEmpty(fbuid)) return true;

			if(cantSendGiftFunction == null) {
				if(FacebookFriendsPlayingGame.Instance != null && FacebookFriendsPlayingGame.IsInstantiated()) {
					var facebookFriendsPlayingGame = FacebookFriendsPlayingGame.Instance.FriendForFbuid(fbuid);
					if(facebookFriendsPlayingGame != null) {
						return facebookFriendsPlayingGame.cantSendGift;
					}
				}

				return true;
			}

			return cantSendGiftFunction(fbuid);
		}

		/// <summary>
		/// Sends to this row's single fbuid through sendGiftAction when it is set, or through
		/// FBGiftingModel otherwise.
		/// </summary>
		public void SendGift()
		{
			var fbuidArray = new List<string>();
			fbuidArray.Add(fbuid);
			if(sendGiftAction == null) {
				FBGiftingModel.Instance.SendGift(fbuidArray, giftItemId, giftMessage, giftDialogTitle);
			} else {
				sendGiftAction(fbuidArray, giftItemId, giftMessage, giftDialogTitle);
			}
		}
	}
}
