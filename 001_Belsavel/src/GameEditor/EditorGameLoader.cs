/*
 * Starts the play-test scene from SavedState. With no edits, the stored level is played as it is;
 * otherwise a copy of its data carrying the edited layout is played. GoToEditorScene returns to
 * the scene that PlayLevel recorded.
 */
using UnityEngine;
using Belsavel.Core;
using Belsavel.Levels;
using Belsavel.Puzzle;
using Belsavel.Game;
using Belsavel.GameEditor;

namespace Belsavel.GameEditor {
	public class EditorGameLoader : MonoBehaviour {
		public int selectedLevel;

		void Start() {
			ApplicationController appController = Singleton<ApplicationController>.Instance;
			SavedState savedState = Singleton<SavedState>.Instance;
			PuzzleLevelDataDictionary dict = GameContextModel<ILevelDataDictionaryMessage, PuzzleLevelDataDictionary>.Instance;
			AppLevelDataMessage selectedLevelData = dict[savedState.selectedLevel] as AppLevelDataMessage;

			if (savedState.editedLevel.slots.Count == 0 && savedState.editedTutorial == null) {
				appController.TransitionToGame(selectedLevelData, 1);
			} else {
				AppLevelDataMessage levelData = new AppLevelDataMessage(selectedLevelData);
				// An edited tutorial alone still takes this branch but keeps the stored layout.
				if (savedState.editedLevel.slots.Count > 0) {
					levelData.appLevel = savedState.editedLevel;
				}
				appController.TransitionToGame(levelData, 1);
			}
		}

		public void GoToEditorScene() {
			SceneManagerUtils.LoadScene(Singleton<SavedState>.Instance.postGameScene);
		}
	}
}
