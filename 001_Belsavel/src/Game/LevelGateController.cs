/*
 * Controls the gate shown on a locked world-map level node. Present loads the
 * "WorldMapLevelNodeViralGate" prefab under the parent node. Once it is loaded, the LevelGateView
 * is configured, its lock art is set, and the controller subscribes to
 * GateManager.OnGateProgressUpdate. Each progress update either refreshes the existing view or,
 * when there is no view but DoesGateExist now holds, creates one. When the view is destroyed it
 * calls OnViewDestroy, which hands the object back to PrefabLoader, unsubscribes and clears the
 * view reference.
 */
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.UI;
using Belsavel.Game;
using Belsavel.Game.UI;
using Belsavel.Game.Gate;
using UnityEngine;
using Belsavel.Puzzle;
using System.Collections.Generic;
using Belsavel.Gate;

namespace Belsavel.Game {
	public class LevelGateController {

		/// <summary>
		/// Level id of the node; it is also the key used to look up this node's gate in
		/// GateManager.
		/// </summary>
		private int _sourceId;
		
		// The parent where the gate object will live.
		private GameObject _parentNode;
		private LevelNodeController _controller;

		private LevelGateView _gateView;
		private GameObject _prefabGameObject;
		
		public LevelGateController(int levelId, GameObject parentNode, LevelNodeController levelNodeController) {
			this._sourceId = levelId;
			this._parentNode = parentNode;
			this._controller = levelNodeController;
		}
		
		public static void Present(LevelGateController controller) {
			controller.ShowView();
		}
		
		void ShowView() {
			PrefabLoader.InstantiateOnObject(this._parentNode, "WorldMapLevelNodeViralGate", delegate(GameObject loadedObject){
					this._prefabGameObject = loadedObject;
					this._gateView = loadedObject.GetComponent<LevelGateView>();
					this._gateView.Configure(this);		

					SetLocked(IsNodeLocked());

					this.AddListeners();
				});
		}

		/// <summary>
		/// Reconfiguring refreshes the friend pictures. With no view, the gate is built only once
		/// DoesGateExist holds.
		/// </summary>
		public void Update() {
			if(_gateView != null) {
				_gateView.Configure(this);
			}
			else if(DoesGateExist()) {
				ShowView();
			}
		}

		// Called from the view controller that was observing this controller.
		public void OnViewDestroy() {
			// The object goes back to PrefabLoader under the same prefab name it was loaded with,
			// together with the pool limits from AppConstants.
			PrefabLoader.DestroyObject(this._prefabGameObject, "WorldMapLevelNodeViralGate", GameContextModel<AppConstantsMessage, AppConstants>.Instance.ObjectPoolLimits);
			this.RemoveListeners();
			_gateView = null;
		}

		private void AddListeners() {
			GateManager.OnGateProgressUpdate += this.Update;
		}

		private void RemoveListeners() {
			GateManager.OnGateProgressUpdate -= this.Update;
		}

// Gate Visibility Logic
		public bool DoesGateExist() {
			IGate gate = GateManager.Instance.GateForSourceId(this._sourceId);
			PuzzleLevelProgressDictionary levelProgress = GameContextModel<IPuzzleUserInfoMessage, PuzzleLevelProgressDictionary>.Instance;

			PuzzleLevelDataDictionary puzzleDictionary = GameContextModel<Belsavel.Levels.ILevelDataDictionaryMessage, PuzzleLevelDataDictionary> .Instance;
			int furthestCompletedNormalLevelId = puzzleDictionary.FurthestLevelInNormalWorld(levelProgress);
			bool isInNodeRangeToBeShown = furthestCompletedNormalLevelId >= (this._sourceId - GameContextModel<AppConstantsMessage, AppConstants>.Instance.GateVisibleLevelDistance);

			return _controller.IsLocked() && gate != null && isInNodeRangeToBeShown;
		}
// End Logic

		public bool IsNodeLocked() {
			return _controller.IsLocked();
		}

		// Determines if the gate is the first gate amongst other locked gate or local maximas.
		public bool CanReachGate() {
			GateManager gateManager = GateManager.Instance;

			IGate thisNode = gateManager.GateForSourceId(this._sourceId);
			IGate nextLockedGate = gateManager.NextLockedGate();
			if(thisNode != null && nextLockedGate != null && thisNode.sourceId == nextLockedGate.sourceId && GateManager.Instance.CanReachCurrentGate()) {
				return true;
			}

			return false;
		}

		// Determines if the gate is passable or not.
		public bool CanPassGate() {
			IGate gate = GateManager.Instance.GateForSourceId(this._sourceId);
			return GateManager.Instance.CanPassGate(gate);
		}

		public void OpenGateDialogView() {
			GateDialogViewController.Present(new GateDialogViewController(this._sourceId), ViewPresentation.Background);
		}

		public void SetInteractable(bool interactable) {
			if(_gateView != null) {
				_gateView.SetInteractable(interactable);
			}
		}

		/// <summary>
		/// A locked node shows locked art unless its gate is reachable. An unlocked node hides the
		/// gate object instead of switching to unlocked art.
		/// </summary>
		public void SetLocked(bool isNodeLocked) {
			if(_gateView != null) {
				if(isNodeLocked) {
					bool locked = !this.CanReachGate();
					_gateView.SetLocked(locked);
				}
				else {
					_gateView.gameObject.SetActive(false);
				}
			}
		}

		public List<string> GetAcceptedFriends() {
			return GateManager.Instance.FriendsCollectedForGate(this._sourceId);
		}

		public void GatePressed() {
				this._controller.OpenLevelSelection();
		}

		// Called when the original LevelNode external unlock pattern is used.
		public void UnlockGate() {
			if(_gateView != null) {
				this.SetLocked(false);
			}
		}
	}
}
