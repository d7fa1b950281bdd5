/*
 * Animator state for a lost editor play test: it counts down five seconds on the status text, then
 * loads the scene recorded as postGameScene.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.GameEditor {
	public class EditorGameStateLost : Game.AppGameStateBehaviour {
		public static readonly string stateName = "Lost";

		private float _waitTime;
		private static readonly float _totalWaitTime = 5f;

		private Text _statusText;
		private int _displayedWaitTime = (int)_totalWaitTime;

		public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
			EditorGameController gameController = GameControllerAsType<EditorGameController>();
			_statusText = gameController.gameStatus;
		}

		public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
			_waitTime += Time.deltaTime;
			// The text first changes once a whole second has passed: at 1.2 s elapsed, ceil(5 -
			// 1.2) is 4, so it shows 4, then 3, 2 and 1.
			int ceil = Mathf.CeilToInt(_totalWaitTime - _waitTime);
			if (ceil != _displayedWaitTime) {
				_displayedWaitTime = ceil;
				_statusText.text = "You LOST! Going back to Editor in " + _displayedWaitTime + "...";
			}

			if (_waitTime > _totalWaitTime) {
				SceneManagerUtils.LoadScene(Singleton<SavedState>.Instance.postGameScene);
			}
		}
	}
}
