namespace Belsavel.Gate {
	/// <summary>
	/// The app's rules for gates, set on the GateManager with SetupWithDelegate.
	/// </summary>
	public abstract class GateDelegate {

		public abstract void SetupGateChecker();

		public abstract void DestroyGateChecker();

		public abstract bool CanReachGate(IGate gate);

		public abstract bool HasPassedGate(IGate gate);

		public abstract bool IsLockedByGate(int sourceId);

		public abstract int ProratedCostForGate(IGate gate, int friends);

		public abstract void NewsUpdated();
	}
}
