/*
 * Game context model for bundle packs: it holds the server catalogue of packs and the player's
 * single assigned pack with its end time and flags. A new pack must pass level range, payer
 * status, chain prerequisites and time since last purchase, and the first catalogue pack that
 * passes all of them is offered. Display properties read the assigned pack's catalogue entry,
 * which is cached on first use and replaced by SetUserBundlePack.
 */
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.Protobuf;
using Belsavel.Core.GameContext;
using Belsavel.Puzzle;

namespace Belsavel.BundlePacks
{
	/// <summary>
	/// Holds Data from the bundle pack
	/// is also in charge of returning bundle pack that the user currently has
	/// as well as the bundle the user should get next and checks whether a user
	/// meets the reqirements to get a bundle pack
	/// </summary>
	public class BundlePacksInfo : GameContextModel<BundlePacksInfoMessage, BundlePacksInfo>
	{
		/// <summary>
		/// Bit flags on the player's pack record; a flag counts as set only when all of its bits
		/// are present.
		/// </summary>
		private const int USER_BUNDLE_PACK_FLAGS_NONE = 0;
		private const int USER_BUNDLE_PACK_FLAGS_PURCHASED = 1;

		private const int BUNDLE_PACK_FLAGS_NONE = 0;
		private const int BUNDLE_PACK_FLAGS_ONLY_BUY_ONCE = 1;
		private const int BUNDLE_PACK_FLAGS_LOW_PRIORITY = 2;
		private const int BUNDLE_PACK_FLAGS_CHAIN = 4;

		private BundlePackMessage _activeBundlePackMessage = null;

		/// <summary>
		/// Null while the player has no valid pack, so the display properties below throw
		/// NullReferenceException unless HasUserBundlePack was checked first.
		/// </summary>
		private BundlePackMessage ActiveBundlePackMessage
		{
			get
			{
				if (_activeBundlePackMessage == null && HasUserBundlePack())
				{
					_activeBundlePackMessage = Data.bundlePacks.data.GetValueOrDefault(Data.userBundlePack.bundleId);
				}
				
				return _activeBundlePackMessage;
			}
			set
			{
				_activeBundlePackMessage = value;
			}
		}

		public bool HasUserBundlePack()
		{
			if (!HasData() || Data.userBundlePack == null) {
				return false;
			}

			// A pack id no longer in the catalogue counts as no pack.
			if(Data.bundlePacks.data.GetValueOrDefault(Data.userBundlePack.bundleId) == null)
			{
				return false;
			}

			return true;
		}

		public bool IsUserReadyForNextBundle()
		{
			if(!HasUserBundlePack())
			{
				return true;
			}

			long cooldown = GetCooldownForBundleId(Data.userBundlePack.bundleId);
			// Example: end time 1000 and cooldown 3600 make the player ready once Now exceeds
			// 4600.
			return (Data.userBundlePack.endTime + cooldown) < TimeUtils.Now;
		}

		public int GetNextBundlePackId()
		{
			if (!HasData() || Data.bundlePacks == null) {
				return 0;
			}

			var iter = Data.bundlePacks.data.Values.GetEnumerator();
			// Returns the first qualifying pack in the catalogue's enumeration order; 0 means none
			// qualified.
			while(iter.MoveNext())
			{
				if(DoesUserMeetRequirementsForBundlePack(iter.Current))
				{
					return iter.Current.bundleId;
				}
			}
			return 0;
		}

		public bool IsUserBundlePackPurchased()
		{
			return IsUserBundleFlagSet(USER_BUNDLE_PACK_FLAGS_PURCHASED);
		}

		public bool IsUserBundlePackOnlySeen(int bundlePackId)
		{
			// Assumes userBundlePack is not null; the chain check tests that before calling.
			return (Data.userBundlePack.bundleId == bundlePackId && !IsUserBundleFlagSet(USER_BUNDLE_PACK_FLAGS_PURCHASED));
		}

		public void SetUserBundlePack(int bundleId, long seenTime)
		{
			// The id must exist in the catalogue or the duration lookup below throws;
			// GetNextBundlePackId only returns catalogue ids.
			ActiveBundlePackMessage = Data.bundlePacks.data.GetValueOrDefault(bundleId);

			Data.userBundlePack = new UserBundlePackMessage();
			Data.userBundlePack.bundleId = bundleId;
			// Example: a pack seen at 1000 with duration 86400 gets end time 87400.
			Data.userBundlePack.endTime = seenTime + ActiveBundlePackMessage.duration;
			Data.userBundlePack.bundleFlags = BUNDLE_PACK_FLAGS_NONE;
		}

		/// <summary>
		/// Ending the pack now makes TimeLeft zero or less and starts the cooldown from the
		/// purchase. The flag set has value 1, the bit that IsUserBundlePackPurchased tests.
		/// </summary>
		public void MarkUserBundlePackAsPurchased()
		{
			// End the bundle pack now
			Data.userBundlePack.endTime = TimeUtils.Now;

			// Now save the flag that bundle pack was bought for the future
			Data.userBundlePack.bundleFlags |= BUNDLE_PACK_FLAGS_ONLY_BUY_ONCE;
		}

		public bool ShouldShowTimer()
		{
			return !ActiveBundlePackMessage.displayInfo.hideTimer;
		}

		public string LabelInPlaceOfTimer
		{
			get {
				return ActiveBundlePackMessage.displayInfo.labelInPlaceOfTimer;
			}
		}

		public List<BundlePackContentMessage> Content
		{
			get {
				return ActiveBundlePackMessage.content;
			}
		}

		public string ProductId
		{
			get {
				return ActiveBundlePackMessage.productId;
			}
		}

		public long TimeLeft
		{
			get {
				if(HasUserBundlePack()) {
					// Goes negative once the end time has passed, and is 0 when there is no valid
					// pack.
					return Data.userBundlePack.endTime - TimeUtils.Now;
				}
				return 0;
			}
		}

		public string Title
		{
			get {
				return (ActiveBundlePackMessage.displayInfo.title);
			}
		}

		public string OldProductId
		{
			get {
				return (ActiveBundlePackMessage.displayInfo.oldProduct);
			}
		}

		public int DisplayedDiscount
		{
			get {
				return ActiveBundlePackMessage.displayInfo.discount;
			}
		}

		private long GetCooldownForBundleId(int bundleId)
		{
			BundlePackMessage bundle = Data.bundlePacks.data.GetValueOrDefault(bundleId);
			if (bundle != null) {
				return bundle.cooldown;
			}
			return 0;
		}

		private bool IsUserBundleFlagSet(int flag)
		{
			return ((Data.userBundlePack.bundleFlags & flag) == flag);
		}

		private bool IsBundleFlagSet(BundlePackMessage bundlePack, int flag)
		{
			return ((bundlePack.flags & flag) == flag);
		}

		private bool IsBundlePackBlockedByChain(BundlePackMessage bundlePack)
		{
			// Packs without the chain flag are never blocked.
			if (!IsBundleFlagSet(bundlePack, BUNDLE_PACK_FLAGS_CHAIN))
			{
				return false;
			}

			if (Data.userBundlePack == null)
			{
				return true;
			}

			// A chain pack the player is currently seeing but has not bought stays eligible.
			if(IsUserBundlePackOnlySeen(bundlePack.bundleId))
			{
				return false;
			}

			if (bundlePack.criteria.previousPurchaseIds != null)
			{
				for(int i = 0; i < bundlePack.criteria.previousPurchaseIds.Length; ++i)
				{
					int id = bundlePack.criteria.previousPurchaseIds[i];

					// Only the player's single current record is checked, so a chain pack opens
					// only when that pack is one of its prerequisites and was bought. Example:
					// prerequisites {7} and a bought pack 7 unblock it.
					if (Data.userBundlePack.bundleId == id && IsUserBundlePackPurchased())
					{
						return false;
					}
				}
			}
			
			return true;
		}

		private bool DoesUserMeetRequirementsForBundlePack(BundlePackMessage bundlePackMessage)
		{
			if (bundlePackMessage == null)
			{
				return false;
			}

			int level = GameContextModel<IUserInfoMessage, Belsavel.Core.UserInfo>.Instance.Level;
			// The level range is inclusive at both ends.
			if (level > bundlePackMessage.maxLevel ||
			    level < bundlePackMessage.minLevel)
			{
				return false;
			}

			bool isPayingUser = GameContextModel<IUserInfoMessage, UserInfo>.Instance.IsPayer;
			if (isPayingUser && !bundlePackMessage.criteria.Payer)
			{
				return false;
			}

			if (!isPayingUser && !bundlePackMessage.criteria.NonPayer)
			{
				return false;
			}

			if (IsBundlePackBlockedByChain(bundlePackMessage))
			{
				return false;
			}

			int lastPurchaseTime = GameContextModel<IPuzzleUserInfoMessage, PuzzleUserInfo>.Instance.LastPurchaseTime;
			// Example: Now 10000, last purchase 9000 and a 3600 criterion give 1000, which is not
			// more than 3600, so the pack is rejected.
			if ((TimeUtils.Now - lastPurchaseTime) <= bundlePackMessage.criteria.numberOfSecondsSinceLastPurchase)
			{
				return false;
			}

			return true;
		}
	}
}
