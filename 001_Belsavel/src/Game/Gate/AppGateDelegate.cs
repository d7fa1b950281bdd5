/*
 * Holds the app's gate rules. One coroutine polls every 0.5 s and presents the gate dialog when
 * the world map is idle and the next locked gate can be passed. Reachability and passed-state come
 * from puzzle level progress and level data. The prorated gem cost uses friend counts, and news
 * updates collect viral gate gifts as friend credits.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.GameContext;
using Belsavel.Gate;
using Belsavel.Game.ChangeEvents;
using Belsavel.Puzzle;
using Belsavel.Game;

namespace Belsavel.Game.Gate
{
public class AppGateDelegate : GateDelegate
	{
		CoroutineHelper _timerRoutine;
		
		public AppGateDelegate()
		{
		}
		
		/// <summary>
		/// The null check keeps only one checker running. DestroyGateChecker clears the field, so a
		/// later Setup can start a new one.
		/// </summary>
		public override void SetupGateChecker()
		{
			if (_timerRoutine == null)
			{
				_timerRoutine = CoroutineHelper.StartCoroutine(CanPassGateChecker());
			}
		}

		public override void DestroyGateChecker()
		{
			if (_timerRoutine != null)
			{
				_timerRoutine.Stop();
				_timerRoutine = null;
			}
		}

		public override bool CanReachGate(IGate gate)
		{
			if (gate == null) 
			{
				return false;
			}

			PuzzleLevelProgressDictionary progress = PuzzleLevelProgressDictionary.Instance; 
			PuzzleLevelDataDictionary levelDatas = PuzzleLevelDataDictionary.Instance;

			var levelData = levelDatas[gate.sourceId] as AppLevelDataMessage;

			var parentIds = levelData.levelData.parentIds; 

			foreach (var parentId in parentIds)
			{
				// A gate is reachable if any parent level is beaten or the level lists itself as a
				// parent. An empty parent list gives false.
				if (parentId == gate.sourceId || progress.HasBeatenLevel(parentId))
				{
					return true; 
				}
			}

			return false;
		}

		bool IsPresentableState()
		{
			WorldMapController wmc = null;
			if (Singleton<ApplicationController>.IsInstantiated())
			{
				wmc = Singleton<ApplicationController>.Instance.WorldMapController;
			}
			if (wmc == null)
			{
				return false;
			}

			WorldMapState currentState = wmc.stateController.CurrentState;
			// The dialog may appear only when the map is active, interactable and not loading, and
			// its state is None or ReachGate.
			return wmc.MapIsActive
				&& wmc.Interactable
				&& !wmc.IsLoadingMap()
				&& (currentState == WorldMapState.WorldMapStateNone || currentState == WorldMapState.WorldMapStateReachGate);
		}

		IEnumerator CanPassGateChecker()
		{
			GateManager gateManager = GateManager.Instance;
			while(true)
			{
				// The loop never ends by itself and runs until DestroyGateChecker stops the
				// routine.
				IGate nextGate = gateManager.NextLockedGate();
				
				if (IsPresentableState() && ! gateManager.HasPassedGate(nextGate) && gateManager.CanPassGate(nextGate))
				{
					var controller = new GateDialogViewController(nextGate.sourceId);
					GateDialogViewController.Present(controller, Belsavel.UI.ViewPresentation.Background);
				}
				
				yield return new WaitForSeconds(0.5f);
			}
		}

		public override bool HasPassedGate(IGate gate)
		{
			PuzzleLevelProgressDictionary progress = PuzzleLevelProgressDictionary.Instance;

			// A null gate counts as passed, so callers never block on missing gate data.
			if (gate == null || progress.HasBeatenLevel(gate.sourceId))
			{
				return true; 
			}

			PuzzleLevelDataDictionary levelDatas = PuzzleLevelDataDictionary.Instance;
			int furthestLevelId = levelDatas.FurthestLevelInNormalWorld(progress);

			// Example: furthest level 12 and gate source 10 means passed. At 10 and 10, the gate
			// is passed only if level 10 is unlocked. At 9 it is not passed.
			if (furthestLevelId > gate.sourceId)
			{
				return true;
			}

			if (furthestLevelId == gate.sourceId)
			{
				PuzzleLevelDataDictionary levelDictionary = PuzzleLevelDataDictionary.Instance;
				if (levelDictionary.IsUnlocked(furthestLevelId, PuzzleLevelProgressDictionary.Instance))
				{
					return true; 
				}	
			}

			return false;
		}

		public override bool IsLockedByGate(int sourceId)
		{
			// pass until gate info loads from server
			PuzzleLevelProgressDictionary progress = PuzzleLevelProgressDictionary.Instance;

			// Any progress on the source level means it was already entered, so it is never locked
			// again. With no gate loaded for the id, the level also stays open.
			if (progress.HasProgress(sourceId))
			{
				return false;
			}

			IGate gate = GateManager.Instance.GateForSourceId(sourceId);
			if (gate == null)
			{
				return false;
			}

			return true;
		}

		public override int ProratedCostForGate(IGate gate, int friends)
		{
			// The cast throws for any IGate that is not an AppGate. A goldPerFriend of zero or
			// less means no discount.
			AppGate appGate = (AppGate)gate;
			float goldPerFriend = appGate.goldPerFriend;
			if (goldPerFriend <= 0)
			{
				return appGate.requiredGems;
			}
			// Example: 5 friends required, 2 gained and 3.5 gold per friend gives Math.Round(10.5)
			// = 10 under banker's rounding. Capped by 8 required gems, the result is 8.
			int result = (int)Math.Round((appGate.requiredFriends - friends) * goldPerFriend);
			return Math.Min(result, appGate.requiredGems);
		}

		public override void NewsUpdated()
		{	// check news for valid giftIds
			
			GateManager manager = GateManager.Instance;
			// When there is no locked gate, friends are credited to source id 0.
			int sourceId = 0;
			IGate gate = manager.NextLockedGate();
			if (gate != null)
			{
				sourceId = gate.sourceId;
			}
			bool currentGateCanPass = manager.CanReachCurrentGate();
			
			List<string> collectedIds = new List<string>();
			foreach (GiftMessage gift in News.Instance.ReceivedGifts())
			{
				// Matching gifts are collected and removed from News even when the current gate is
				// not reachable. In that case no friend is credited.
				if (gift.itemId == AppConstants.Instance.ThirdPartyConstants.viralGateRequestItemId)
				{
					collectedIds.Add(gift.giftId);
					
					if (currentGateCanPass)
					{
						manager.AddFriend(gift.senderFbuid, sourceId);
					}
				}
			}
			
			if (collectedIds.IsEmpty())
			{
				return;
			}

			foreach(string giftIdForCollection in collectedIds)
			{
				News.Instance.RemoveGiftById(giftIdForCollection);
			}

			// The map handed to the change event is always empty here.
			Dictionary<string, int> source2Fbuid = new Dictionary<string, int>();

			ThirdPartyCollectAndResendGiftChangeEventMessage changeEvent = new ThirdPartyCollectAndResendGiftChangeEventMessage(collectedIds, source2Fbuid);
			ChangeEventController.Instance.AddChangeEvent(changeEvent);
		}
	}
}
