using System;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.GameContext;
using Belsavel.Currency;

namespace Belsavel.Gate {
	/// <summary>
	/// Gates hold the player back at a level until they pay gems, get enough friends' help or wait
	/// out the gate's maturity time after reaching it. The app's delegate says which gates are
	/// reachable, passed or locking a level, and what the gems cost comes to.
	/// </summary>
	public class GateManager {

		public delegate void GatePassedCallback(IGate gate, int favorCost);

		public static event GatePassedCallback OnGatePassed = delegate { };
		public static event Action OnGateProgressUpdate = delegate { };

		private static GateManager _instance;

		private GateDelegate _delegate;

		// 0: not computed yet, -1: no locked gate left.
		private int _cachedGateSourceId;

		public static GateManager Instance {
			get {
				if (_instance == null) {
					_instance = new GateManager();
				}
				return _instance;
			}
		}

		public void SetupWithDelegate(GateDelegate gateDelegate) {
			if (_delegate != null && _delegate != gateDelegate) {
				_delegate.DestroyGateChecker();
			}
			else if (_delegate == null) {
				GameContextController.OnGameContextUpdated += HandleGameContextUpdated;
			}
			_delegate = gateDelegate;
			DirtyCachedGateSourceId();
		}

		public IGate GateForSourceId(int sourceId) {
			IGateDictionary gates = GateDictionaryFactory.GetGateDictionary();
			return gates == null ? null : gates.LoadBySourceId(sourceId);
		}

		/// <summary>
		/// The gate of the lowest source id the player has not passed yet.
		/// </summary>
		public IGate NextLockedGate() {
			IGateDictionary gates = GateDictionaryFactory.GetGateDictionary();
			if (gates == null) {
				return null;
			}

			if (_cachedGateSourceId == 0) {
				IGate next = null;
				foreach (IGate gate in gates) {
					if ((next == null || gate.sourceId < next.sourceId) && !HasPassedGate(gate)) {
						next = gate;
					}
				}
				_cachedGateSourceId = next == null ? -1 : next.sourceId;
			}

			return _cachedGateSourceId > 0 ? gates.LoadBySourceId(_cachedGateSourceId) : null;
		}

		public void DirtyCachedGateSourceId() {
			_cachedGateSourceId = 0;
		}

		public void RefreshGates() {
			DirtyCachedGateSourceId();
			OnGateProgressUpdate();
		}

		public bool HasPassedGate(IGate gate) {
			return _delegate != null && _delegate.HasPassedGate(gate);
		}

		public bool IsLockedByGate(int sourceId) {
			return _delegate != null && _delegate.IsLockedByGate(sourceId);
		}

		public bool CanReachCurrentGate() {
			return _delegate != null && _delegate.CanReachGate(NextLockedGate());
		}

		public List<string> FriendsCollectedForGate(int sourceId) {
			IGateProgress progress = ProgressDictionary.LoadBySourceId(sourceId);
			return progress == null ? new List<string>() : progress.thirdPartyIds;
		}

		/// <summary>
		/// Seconds left until the gate opens by waiting: the whole maturity time until it is reached.
		/// </summary>
		public int TimeToMature(IGate gate) {
			if (gate == null) {
				return 0;
			}

			IGateProgress progress = ProgressDictionary.LoadBySourceId(gate.sourceId);
			if (progress == null || progress.timeReached <= 0) {
				return gate.maturityTime;
			}
			return Math.Max(0, progress.timeReached + gate.maturityTime - (int)TimeUtils.Now);
		}

		/// <summary>
		/// Whether the gate opens without gems: enough friends helped, or it was reached and waited out.
		/// </summary>
		public bool CanPassGate(IGate gate) {
			if (gate == null || HasPassedGate(gate)) {
				return false;
			}

			IGateProgress progress = ProgressDictionary.LoadBySourceId(gate.sourceId);
			bool enoughFriends = gate.requiredFriends > 0 && FriendsCollectedForGate(gate.sourceId).Count >= gate.requiredFriends;
			bool matured = progress != null && progress.timeReached > 0 && TimeToMature(gate) <= 0;
			return enoughFriends || matured;
		}

		public int FavorCostToPassGate(IGate gate) {
			if (_delegate == null) {
				return gate.requiredGems;
			}
			return _delegate.ProratedCostForGate(gate, FriendsCollectedForGate(gate.sourceId).Count);
		}

		/// <summary>
		/// Passes the next locked gate, paying its gem cost when withGems is set; it must be reachable
		/// and, without gems, open. Queues the pass for the server and tells the listeners.
		/// </summary>
		public bool PassCurrentGate(bool withGems) {
			IGate gate = NextLockedGate();
			if (gate == null || !CanReachCurrentGate()) {
				return false;
			}

			int favorCost = 0;
			if (withGems) {
				favorCost = FavorCostToPassGate(gate);
				if (!CurrencyManager.Instance.SpendCurrency(favorCost, CurrencyType.FAVORPOINTS)) {
					return false;
				}
			}
			else if (!CanPassGate(gate)) {
				return false;
			}

			ChangeEventController.Instance.AddChangeEvent(new PassGateChangeEventMessage { sourceId = gate.sourceId, favorCost = favorCost });
			_delegate.DestroyGateChecker();
			OnGatePassed(gate, favorCost);
			return true;
		}

		/// <summary>
		/// Starts the next gate's waiting time the first time the player reaches it, and the app's
		/// check for a gate that can be passed.
		/// </summary>
		public void SetupGateTimerIfNecessary() {
			IGate gate = NextLockedGate();
			if (gate == null) {
				return;
			}

			IGateProgress progress = ProgressDictionary.LoadBySourceId(gate.sourceId) ?? ProgressDictionary.CreateNewGateProgressForSourceId(gate.sourceId);
			if (progress.timeReached <= 0) {
				progress.timeReached = (int)TimeUtils.Now;
				ChangeEventController.Instance.AddChangeEvent(new ReachGateChangeEventMessage(gate.sourceId));
				OnGateProgressUpdate();
			}

			if (_delegate != null) {
				_delegate.SetupGateChecker();
			}
		}

		/// <summary>
		/// Records a friend's help on a gate.
		/// </summary>
		public void AddFriend(string thirdPartyId, int sourceId) {
			IGateProgress progress = ProgressDictionary.LoadBySourceId(sourceId) ?? ProgressDictionary.CreateNewGateProgressForSourceId(sourceId);
			if (!progress.thirdPartyIds.Contains(thirdPartyId)) {
				progress.thirdPartyIds.Add(thirdPartyId);
				OnGateProgressUpdate();
			}
		}

		/// <summary>
		/// When the news (friends' gifts) change, the app collects the gate help among them.
		/// </summary>
		private void HandleGameContextUpdated(Dictionary<string, object> updatedKeys) {
			if (updatedKeys.ContainsKey("News")) {
				_delegate.NewsUpdated();
			}
		}

		private IGateProgressDictionary ProgressDictionary {
			get { return GateProgressDictionary.Instance; }
		}
	}
}
