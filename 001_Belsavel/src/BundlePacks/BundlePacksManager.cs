/*
 * Keeps the player's bundle pack offer current. When bundle pack data arrives or the player's
 * level changes, it asks BundlePacksInfo whether the player may get a new pack and assigns the
 * first eligible one. It then queues a change event for that pack, saves the user to the offline
 * cache and raises OnBundlePacksUpdated. Purchases follow the same save-then-notify order, and
 * Initialize must run before any of this happens.
 */
using Belsavel.Core;
using Belsavel.Core.AppConstants;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.GameContext;
using Belsavel.Puzzle;

namespace Belsavel.BundlePacks {

	/// <summary>
	/// Manages BundlePacksInfo
	/// keeps track of BundlePacksInfo game context
	/// and saving/reading data from user info
	/// when a user completes a bundle pack, they will be offered a new one
	/// (if they aren't already in a bundle pack).
	/// A change event is added to the queye once they see a bundle pack
	/// </summary>
	public class BundlePacksManager {
		public delegate void BundlePacksUpdated();
		/// <summary>
		/// Starts with an empty delegate so it can be raised without a null check.
		/// </summary>
		public static event BundlePacksUpdated OnBundlePacksUpdated = delegate {};

		private static BundlePacksManager _instance;

		public static BundlePacksManager Instance
		{
			get
			{
				if(_instance == null)
				{
					_instance = new BundlePacksManager();
				}
				return _instance;
			}
		}

		public void Initialize()
		{
			GameContextController.OnGameContextUpdated += HandleOnGameContextUpdated;
			UserInfo.OnUserInfoChanged += HandleOnUserInfoChanged;
		}

		public bool ShouldShowBundlePack()
		{
			// A pack is shown only while one is assigned, its end time is still in the future and
			// it has not been bought.
			return (GameContextModel<BundlePacksInfoMessage, BundlePacksInfo>.Instance.HasUserBundlePack() 
				&& GameContextModel<BundlePacksInfoMessage, BundlePacksInfo>.Instance.TimeLeft > 0
				&& !GameContextModel<BundlePacksInfoMessage, BundlePacksInfo>.Instance.IsUserBundlePackPurchased());
		}

		public void MarkUserBundlePackAsPurchased()
		{
			GameContextModel<BundlePacksInfoMessage, BundlePacksInfo>.Instance.MarkUserBundlePackAsPurchased();

			GameContextController.SaveUserToOfflineCache();

			OnBundlePacksUpdated();
		}

		private void AssignNewBundlePackToUserIfNeeded()
	    {
	        if (GameContextModel<BundlePacksInfoMessage, BundlePacksInfo>.Instance.IsUserReadyForNextBundle())
	        {
	            int newBundlePackId = GameContextModel<BundlePacksInfoMessage, BundlePacksInfo>.Instance.GetNextBundlePackId();
	            // An id of 0 means no pack qualified, so the current assignment is kept.
	            if (newBundlePackId != 0)
	            {
                    MarkBundlePackAsSeen(newBundlePackId);
	            }
	        }
	    }

        private void MarkBundlePackAsSeen(int bundlePackId)
        {
            // The same time stamps both the local end time and the change event.
            long seenTime = TimeUtils.Now;
            GameContextModel<BundlePacksInfoMessage, BundlePacksInfo>.Instance.SetUserBundlePack(bundlePackId, seenTime);
            
            ShownPackChangeEventMessage shownPackChangeMessage = new ShownPackChangeEventMessage();
            shownPackChangeMessage.packId = bundlePackId;
            shownPackChangeMessage.seenTime = seenTime;
            
            Singleton<ChangeEventController>.Instance.AddChangeEvent(shownPackChangeMessage);
            
            GameContextController.SaveUserToOfflineCache();

            OnBundlePacksUpdated();
        }

		private void HandleOnGameContextUpdated(System.Collections.Generic.Dictionary<string, object> updatedKeys)
	    {
	        if (updatedKeys.ContainsKey("BundlePacksInfo"))
	        {
                AssignNewBundlePackToUserIfNeeded();
                // When a pack is assigned, listeners get OnBundlePacksUpdated twice in one update:
                // once from MarkBundlePackAsSeen and once here.
                OnBundlePacksUpdated();
	        }
	    }

	    private void HandleOnUserInfoChanged(UserInfo.UserInfoKeyType keyType)
	    {
	        if (keyType == UserInfo.UserInfoKeyType.Level)
	        {
                AssignNewBundlePackToUserIfNeeded();
                OnBundlePacksUpdated();
	        }
	    }
	}
}
