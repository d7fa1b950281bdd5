/*
 * Keeps the player's energy in Data.UserInfo and a timed infinite-energy mode stored on the
 * PuzzleUserInfo instance. Energy is brought up to date only when it is read: Energy() first
 * re-checks the infinite-energy state and then moves the recovery checkpoint forward, and most
 * other methods read energy through it. The recovery period and the amount added per period come
 * from dataSource, and both read as 0 when it is null, which makes the timers return 0. Every
 * start, extension or stop of infinite energy queues an InfiniteEnergyChangeEventMessage.
 */
using Belsavel.Core;
using Belsavel.Puzzle;
using Belsavel.Core.GameContext;
using Belsavel.Core.ChangeEvents;
using UnityEngine;

namespace Belsavel.Energy
{
	public class EnergyManager : GameContextModel<IUserInfoMessage, EnergyManager>, IEnergyManager
	{
		/// <summary>
		/// Supplies the recovery period and the per-period increment; when null, EnergyRecoveryTime
		/// and EnergyIncrement both return 0.
		/// </summary>
		public IEnergyDataSource dataSource;
		/// <summary>
		/// Held only in memory; UpdateInfiniteEnergy rebuilds it from the stored duration and
		/// checkpoint, so it can be lost without losing the mode.
		/// </summary>
		bool isInfiniteEnergyActive;

		public EnergyManager()
		{
		}

		public int MaxEnergy()
		{
			return Data.UserInfo.maxEnergy;
		}

		public bool IsInfiniteEnergyActive()
		{
			UpdateInfiniteEnergy();
			return isInfiniteEnergyActive;
		}

		public int TimeUntilNextEnergy()
		{
			// Calling Energy() here also moves the checkpoint forward, so the modulo below works
			// on a fresh checkpoint.
			if (Energy() == MaxEnergy() || (MaxEnergy() != 0 && Energy() > MaxEnergy())) {
				return 0;
			}

			int timeNow = (int)TimeUtils.Now;
			int energyRecoveryTime = EnergyRecoveryTime();

			if (energyRecoveryTime == 0) {
				return 0;
			}

			// Seconds left in the current period, e.g. period 300, checkpoint 1000, now 1450: 300
			// - (450 % 300) = 150.
			return energyRecoveryTime - (timeNow - Data.UserInfo.energyLastCheckpoint) % energyRecoveryTime;
		}

		public int TimeUntilInfiniteEnergyStop()
		{
			var currentTime = (int)TimeUtils.Now;
			var infiniteEnergy = GameContextModel<IPuzzleUserInfoMessage, PuzzleUserInfo>.Instance.TimeForInfiniteEnergy;
			var infiniteEnergyCheckpoint = GameContextModel<IPuzzleUserInfoMessage, PuzzleUserInfo>.Instance.InfiniteEnergyLastCheckPoint;

			// Stored duration minus time elapsed since the stored start; this does not refresh the
			// state first, so after expiry it can be negative.
			return infiniteEnergy - (currentTime - infiniteEnergyCheckpoint);
		}

		public int TimeUntilFullEnergy()
		{
			// A max of 0 counts as 1 here; energy is read directly, without the checkpoint
			// refresh. Example: max 5, energy 2, increment 1, period 300 gives delta 3 and a
			// result of next + ceil(2/1)*300 = next + 600.
			int energyDelta = Mathf.Max(MaxEnergy(), 1) - Data.UserInfo.energy;

			if (energyDelta <= 0) {
				return 0;
			}

			int energyIncrement = EnergyIncrement();

			if (energyIncrement >= energyDelta) {
				return TimeUntilNextEnergy();
			}
			else {
				return TimeUntilNextEnergy() + Mathf.CeilToInt((float)(energyDelta - energyIncrement) / energyIncrement) * EnergyRecoveryTime();
			}
		}

		public int Energy()
		{
			UpdateInfiniteEnergy();
			UpdateEnergyCheckpoint();
			return Data.UserInfo.energy;
		}

		public int AddToEnergy(int change, bool allowOverMax)
		{
			int energy = Energy();
			int maxEnergy = MaxEnergy();

			// A max of 0 means no cap, so the change is applied as given.
			if (allowOverMax || maxEnergy == 0) {
				energy += change;
			}
			else if (energy < maxEnergy) {
				energy = Mathf.Min(maxEnergy, energy + change);
			}
			else if (change < 0) {
				energy += change;
			}

			// The stored value is floored at 0 but the return value is not: energy 3 with change
			// -5 stores 0 and returns -2.
			Data.UserInfo.energy = Mathf.Max(energy, 0);

			return energy;
		}

		public void ResetFullEnergy()
		{
			// Fills energy up to max when below it; at or above max nothing changes.
			this.AddToEnergy(MaxEnergy(), false);
		}

		public void StartInfiniteEnergy(int timeForInfiniteEnergy)
		{
			// When already active, the duration grows and the original start checkpoint is kept;
			// otherwise a new period starts now.
			if (isInfiniteEnergyActive) {
				AddInfiniteEnergyTime(timeForInfiniteEnergy);
			}
			else {
				var timeNow = (int)TimeUtils.Now;
				isInfiniteEnergyActive = true;
				GameContextModel<IPuzzleUserInfoMessage, PuzzleUserInfo>.Instance.TimeForInfiniteEnergy = timeForInfiniteEnergy;
				GameContextModel<IPuzzleUserInfoMessage, PuzzleUserInfo>.Instance.InfiniteEnergyLastCheckPoint = timeNow;
				SendInfiniteEnergyChangeEventMessage(timeForInfiniteEnergy, timeNow);
			}
		}

		public void AddInfiniteEnergyTime(int timeForInfiniteEnergy)
		{
			GameContextModel<IPuzzleUserInfoMessage, PuzzleUserInfo>.Instance.TimeForInfiniteEnergy += timeForInfiniteEnergy;
			SendInfiniteEnergyChangeEventMessage(GameContextModel<IPuzzleUserInfoMessage, PuzzleUserInfo>.Instance.TimeForInfiniteEnergy,
			                                     GameContextModel<IPuzzleUserInfoMessage, PuzzleUserInfo>.Instance.InfiniteEnergyLastCheckPoint);
		}

		public void SendInfiniteEnergyChangeEventMessage(int timeForInfiniteEnergy, int infiniteEnergyLastCheckPoint)
		{
			new InfiniteEnergyChangeEventMessage() {
				infiniteEnergyLastCheckPoint = infiniteEnergyLastCheckPoint,
				timeForInfiniteEnergy = timeForInfiniteEnergy
			}.QueueEvent();
		}

		/// <summary>
		/// Sets only the flag, for when a stored end time is still in the future but the flag is
		/// false.
		/// </summary>
		public void RecoverInfiniteEnergy()
		{
			isInfiniteEnergyActive = true;
		}

		/// <summary>
		/// Clearing the stored time and the flag before ResetFullEnergy matters: its nested
		/// Energy() call reruns UpdateInfiniteEnergy, which then finds end time 0, no stored time
		/// and no active flag, and does not call this method again.
		/// </summary>
		public void StopInfiniteEnergy()
		{
			GameContextModel<IPuzzleUserInfoMessage, PuzzleUserInfo>.Instance.TimeForInfiniteEnergy = 0;
			GameContextModel<IPuzzleUserInfoMessage, PuzzleUserInfo>.Instance.InfiniteEnergyLastCheckPoint = 0;
			isInfiniteEnergyActive = false;
			ResetFullEnergy();
			SendInfiniteEnergyChangeEventMessage(0, 0);
		}

		private void UpdateInfiniteEnergy()
		{
			// Updates whether or not a player has infinite energy.
			int infiniteEnergyEndTime = GameContextModel<IPuzzleUserInfoMessage, PuzzleUserInfo>.Instance.TimeForInfiniteEnergy +
				                          GameContextModel<IPuzzleUserInfoMessage, PuzzleUserInfo>.Instance.InfiniteEnergyLastCheckPoint;

			// If active
			// If time has run out
			if (isInfiniteEnergyActive) {
				if (infiniteEnergyEndTime <= (int)TimeUtils.Now) {
					StopInfiniteEnergy();
				}
			}
			// Not active
			// If time has not run out
			else if (infiniteEnergyEndTime > (int)TimeUtils.Now) {
				RecoverInfiniteEnergy();
			}
			// If time has run out and there is time in the database
			else if (GameContextModel<IPuzzleUserInfoMessage, PuzzleUserInfo>.Instance.TimeForInfiniteEnergy > 0) {
				StopInfiniteEnergy();
			}
		}

		/// <summary>
		/// Lets TimeUtils.CalculateNewCheckpoint move the checkpoint and value forward, then clamps
		/// the value to a nonzero max. The checkpoint time is always saved; energy is written only
		/// when it was below max or there is no cap, so energy already above max is not lowered by
		/// the clamp.
		/// </summary>
		private void UpdateEnergyCheckpoint()
		{
			int now = (int)TimeUtils.Now;

			int energyIncrement = EnergyIncrement();
			int energyRecoveryTime = EnergyRecoveryTime();
			int energyMax = MaxEnergy();
			int currentEnergy = Data.UserInfo.energy;

			TimeUtils.Checkpoint newCheckpoint = TimeUtils.CalculateNewCheckpoint(
				new TimeUtils.Checkpoint { checkpointTime = Data.UserInfo.energyLastCheckpoint, value = currentEnergy },
				energyRecoveryTime, energyIncrement, energyMax, now
			);

			newCheckpoint.value = energyMax == 0 ? newCheckpoint.value : Mathf.Min(newCheckpoint.value, energyMax);
			Data.UserInfo.energyLastCheckpoint = newCheckpoint.checkpointTime;

			if (currentEnergy < energyMax || energyMax == 0) {
				Data.UserInfo.energy = newCheckpoint.value;
			}
		}

		private int EnergyRecoveryTime()
		{
			if (dataSource == null) {
				return 0;
			}

			return dataSource.EnergyRecoveryTime();
		}

		private int EnergyIncrement()
		{
			if (dataSource == null) {
				return 0;
			}

			return dataSource.EnergyIncrement();
		}
	}
}
