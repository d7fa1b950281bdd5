/*
 * Runs the level editor board. It loads a level into an AppPuzzleBoard, applies the chosen tool to
 * the slot under the touch, and mirrors each change into editedLevel, the level message being
 * edited. Every change adds a checkpoint to the shared slot history in SavedState, and Undo and
 * Redo rebuild editedLevel from those checkpoints and reload the board. SavedState also carries
 * the level, its edits and the dirty flag to the play-test scene and back. ExportLevel sends the
 * serialized level as an API request and shows a processing dialog until the observer callbacks
 * dismiss it.
 */
using UnityEngine;
using System.Collections.Generic;

using Belsavel.Core;
using Belsavel.Core.API;
using Belsavel.InputHandling;
using Belsavel.UI;
using Belsavel.Levels;
using Belsavel.S8Log;
using Belsavel.Game;
using Belsavel.Puzzle;

namespace Belsavel.GameEditor {
	[System.Serializable]
	public class EditorBoardController : Singleton<EditorBoardController>, IAPIRequestObserver {
		public enum ToolType {
			None = 0,
			Eraser,
			Pencil,
			Picker
		}

		public bool disabled = false;
		public AppPuzzleBoard board;
		public ITool selectedTool;
		[SerializeField]
		ToolType _toolType = ToolType.None;
		public ToolEraser eraser = new ToolEraser();
		public ToolPencil pencil = new ToolPencil();
		public ToolPicker picker = new ToolPicker();

		public ToolType ToolTypeObject {
			get {
				return _toolType;
			}
			set {
				// Setting the type also swaps selectedTool; None or an unlisted value leaves no
				// tool, which makes Update return early.
				_toolType = value;
				switch (_toolType) {
				case ToolType.Pencil:
					selectedTool = pencil;
					break;
				case ToolType.Eraser:
					selectedTool = eraser;
					break;
				case ToolType.Picker:
					selectedTool = picker;
					break;
				default:
					selectedTool = null;
					break;
				}
			}
		}

		[SerializeField]
		int _levelId = 0;
		private int _loadedId = 0;

		public int LevelId {
			get {
				return _levelId;
			}
			set {
				// Setting the id that is already loaded does nothing. The first assignment, while
				// _loadedId is 0, only records the id; later ones clear the board and rebuild
				// editedLevel before the editor UI refreshes.
				if (value != _loadedId) {
					_levelId = value;
					if (_loadedId != 0) {
						board.Clear();
						SetupForNewLevel();
					}
					_loadedId = value;
					Singleton<LevelEditorUIController>.Instance.UpdateLevelNumberText();
					Singleton<LevelEditorUIController>.Instance.ConfigureLocalVariant();
					Singleton<LevelEditorUIController>.Instance.LoadLocalVariantData();
					PlayerPrefs.SetInt("Editor - Last Selected Level", value); // Save the last selected level for later use
				}
			}
		}

		// Protobuf
		public AppLevelMessage editedLevel;

		public int nodeX = 0;
		public int nodeY = 0;

		/// <summary>
		/// Slot touched last in the current drag, so a tool acts once per slot while the finger
		/// stays on it.
		/// </summary>
		private EditorTileSlot _lastTileSlot;

		private AppLevelDataMessage _CurrentLevelData {
			get {
				// The as-cast yields null when the dictionary entry is not an AppLevelDataMessage.
				return GameContextModel<ILevelDataDictionaryMessage, PuzzleLevelDataDictionary>.Instance[LevelId] as AppLevelDataMessage;
			}
		}

		// Use this for initialization
		void Awake() {
			board = GetComponent<AppPuzzleBoard>();

			board.Initialize(
				new EditorBoardInitializer(),
				null,
				null,
				null,
				new EditorTileSlotFactory(),
				new AppTileFactory(),
				new Vector2(-4, -4)
			);
		}
		
		// Use this for initialization
		void Start() {
			// A selected level of 0 means the scene was not entered from a play test, so it
			// reopens the last level chosen in the editor, or level 1. Otherwise it restores the
			// edited level and dirty flag that PlayLevel saved.
			int levelId = Singleton<SavedState>.Instance.selectedLevel; 
			if (levelId == 0) {
				if (PlayerPrefs.HasKey("Editor - Last Selected Level")) {
					LevelId = PlayerPrefs.GetInt("Editor - Last Selected Level");
				}
				else {
					LevelId = 1;
				}
			}
			else {
				LevelId = levelId;
				if (Singleton<SavedState>.Instance.editedLevel != null) {
					editedLevel = Singleton<SavedState>.Instance.editedLevel;
				}
				Singleton<LevelEditorUIController>.Instance.CurrentLevelDirty = Singleton<SavedState>.Instance.levelDataIsDirty;
				// Needed here because the first LevelId assignment does not load the board itself.
				LoadLevel();

				Reset();
			}
		}

		public void Reset() {
			Singleton<LevelEditorUIController>.Instance.Reset();
			ToolTypeObject = ToolType.None;
			pencil.Reset();
			nodeX = 0;
			nodeY = 0;
		}

		public void SetupForNewLevel() {
			// Starts editing again from the stored level, discarding the undo history, whose only
			// checkpoint becomes this fresh copy.
			editedLevel = new AppLevelMessage(_CurrentLevelData.appLevel);
			Singleton<SavedState>.Instance.slotHistory.Reset();
			Singleton<SavedState>.Instance.slotHistory.AddCheckpoint(new EditorHistoryObject(editedLevel));
			Reset();
		}

		public void OnAPIRequestSuccess(IAPIRequest request, ResponseMessage response) {
			ProcessingViewController.Dismiss();
		}
		
		public void OnAPIRequestError(IAPIRequest request, ResponseMessage response) {
			ProcessingViewController.Dismiss();
			Debug.LogError("Level export failed for level " + LevelId + ": " + response);
		}

		public void LoadLevel() {
			board.Clear();
			// The edited layout goes on a copy of the stored data, so the dictionary entry keeps
			// its own appLevel reference.
			AppLevelDataMessage levelData = new AppLevelDataMessage(_CurrentLevelData);
			levelData.appLevel = editedLevel;
			board.SetupForLevel(levelData);
		}

		void Update() {
			if (disabled) return;
			if (selectedTool == null) return;
			// Reapplies the serialized type each frame so selectedTool follows direct changes to
			// the field while a tool is active.
			ToolTypeObject = _toolType;
			Vector2 inputPosition = TouchInput.TouchPosition;
			TouchPhase phase = TouchInput.Phase;
			EditorTileSlot slot;

			switch (phase) {
				case TouchPhase.Began:
				case TouchPhase.Moved:
					slot = TileSlotAtPosition(inputPosition);
					// Acts only when the touch enters a new slot; for slot-editing tools, that
					// slot is written into editedLevel and a checkpoint is added.
					if (slot != null && slot != _lastTileSlot) {
						selectedTool.TouchMovedOnSlot(slot);
						if (selectedTool.UpdatesSlot()) {
							UpdateEditedLevelSlots(slot);
							Singleton<SavedState>.Instance.slotHistory.AddCheckpoint(new EditorHistoryObject(editedLevel));
						}
						_lastTileSlot = slot;
						nodeX = slot.X;
						nodeY = slot.Y;
					}
					break;
				case TouchPhase.Ended:
				case TouchPhase.Canceled:
					// Clearing this lets the next touch act on the same slot again.
					_lastTileSlot = null;
					break;
				default:
					break;
			}

			// Tools that act on release get the slot under the release point, which is null when
			// nothing tagged Slot is hit.
			if (TouchInput.IsTouchUp) {
				if (selectedTool.UpdatesOnTouchUp()) {
					slot = TileSlotAtPosition(inputPosition);
					selectedTool.TouchUpOnSlot(slot);
					if (selectedTool.UpdatesSlot()) {
						UpdateEditedLevelSlots(slot);
						Singleton<SavedState>.Instance.slotHistory.AddCheckpoint(new EditorHistoryObject(editedLevel));
					}
				}
			}
		}

		public EditorTileSlot TileSlotAtPosition(Vector2 position) {
			// Casts a ray from the main camera through the screen point. The nearest hit counts
			// only if it is tagged Slot, and its EditorTileSlot component is returned.
			Ray ray = Camera.main.ScreenPointToRay(position);
			RaycastHit hit;
			if (Physics.Raycast(ray, out hit)) {
				GameObject hitGO = hit.collider.gameObject;
				if (!hitGO.CompareTag("Slot")) {
					return null;
				}
				EditorTileSlot slotHit = hitGO.GetComponent<EditorTileSlot>();
				return slotHit;
			}
			return null;
		}

		public void ExportLevel() {
			SaveEditedLevelDataMessage message = new SaveEditedLevelDataMessage();
			message.name = editedLevel.editorLevelMessage.name;
			message.comments = editedLevel.editorLevelMessage.comments;
			message.levelId = LevelId;
			message.levelJson = editedLevel.Serialize();

			// This object is the observer, so its success or error callback dismisses the
			// processing dialog presented next.
			Singleton<StormAPI>.Instance.PerformRequest(message, this);
			ProcessingViewController.Present(new ProcessingViewController("ProcessingViewDialog"), ViewPresentation.Immediate);
		}

		public void UpdateEditedLevelSlots(EditorTileSlot slot) {
			// Finds the entry with the slot's coordinates and overwrites its type, flags and
			// properties. The tile is rebuilt from its primary property alone, or set to null when
			// the slot is empty.
			foreach (AppTileSlotMessage slotMessage in Singleton<EditorBoardController>.Instance.editedLevel.slots) {
				if (slotMessage.tileSlot.x == slot.X && slotMessage.tileSlot.y == slot.Y) {
					slotMessage.type = (int)slot.SlotType;
					slotMessage.dontFill = slot.DontFill;
					slotMessage.dontSpread = slot.DontSpread;
					slotMessage.properties = new TileSlotPropertiesMessage();
					foreach (KeyValuePair<TileSlotPropertyType, TileSlotProperty> kvp in slot.properties) {
						slotMessage.properties.Add(kvp.Key, kvp.Value.MessageCopy());
					}
					if (slot.HasTile()) {
						// Update the tile
						AppTileMessage tileMessage = new AppTileMessage();
						tileMessage.primary.SetProperty(slot.TileObject.PrimaryProperty.PropertyType(), slot.TileObject.PrimaryProperty.MessageCopy());
						slotMessage.tileSlot.tile = tileMessage;
					}
					else {
						slotMessage.tileSlot.tile = null;
					}
				}
			}
			Singleton<LevelEditorUIController>.Instance.CurrentLevelDirty = true;
		}

		public void UpdateEditedLevelSlots() {
			// Computes the row count before the resize as slot count divided by board width: 81
			// slots on a 9-wide board give 9 rows. With height then set to 7, slots with y 7 or 8
			// are removed, leaving 63; with height 11, rows 9 and 10 are appended as 18 new slots.
			int previousBoardHeight = editedLevel.slots.Count / Singleton<EditorBoardController>.Instance.board.Width;
			if (editedLevel.height <= previousBoardHeight) {
				int slotIndex = 0;
				while (slotIndex < editedLevel.slots.Count) {
					AppTileSlotMessage slotMessage = editedLevel.slots[slotIndex];
					if (slotMessage.tileSlot.y >= editedLevel.height) { // Remove the extra slots
						// The index advances only when nothing is removed, because RemoveAt shifts
						// the next slot into this index.
						editedLevel.slots.RemoveAt(slotIndex);
					}
					else {
						slotIndex++;
					}
				}
			}
			else { // Add new rows
				for (int y = previousBoardHeight; y < editedLevel.height; y++) {
					for (int x = 0; x < board.Width; x++) {
						AppTileSlotMessage slot = new AppTileSlotMessage();
						slot.tileSlot.x = x;
						slot.tileSlot.y = y;
						editedLevel.slots.Add(slot);
					}
				}
			}
		}

		public void RevertLevel() {
			// Drops all edits and reloads the stored version, while the undo history stays as it
			// is.
			editedLevel = new AppLevelMessage(_CurrentLevelData.appLevel);
			LoadLevel();
		}

		public void PlayLevel() {
			Singleton<SavedState>.Instance.selectedLevel = LevelId;
			Singleton<SavedState>.Instance.editedLevel = editedLevel;
			Singleton<SavedState>.Instance.levelDataIsDirty = Singleton<LevelEditorUIController>.Instance.CurrentLevelDirty;
			// The win and lose states and EditorGameLoader.GoToEditorScene all load this scene
			// name once play ends.
			Singleton<SavedState>.Instance.postGameScene = "EditorScene";
			SceneManagerUtils.LoadScene("EditorGameScene");
		}

		public void Undo() {
			EditorHistoryObject historyObject = Singleton<SavedState>.Instance.slotHistory.Undo<EditorHistoryObject>();
			LoadLevelFromHistory(historyObject);
		}

		public void Redo() {
			EditorHistoryObject historyObject = Singleton<SavedState>.Instance.slotHistory.Redo<EditorHistoryObject>();
			LoadLevelFromHistory(historyObject);
		}

		private void LoadLevelFromHistory(EditorHistoryObject historyObject) {
			// Wraps the checkpoint's message in a new AppLevelMessage, so editedLevel is never the
			// checkpoint's own instance.
			editedLevel = new AppLevelMessage(historyObject.message);
			LoadLevel();
		}

		public void SetupPencilWithBoardTool(IBoardTool tool) {
			ToolTypeObject = ToolType.Pencil;
			pencil.SetupWithBoardTool(tool);
		}

		public void SelectLevel(int levelId) {
			if (GameContextModel<ILevelDataDictionaryMessage, PuzzleLevelDataDictionary>.Instance[levelId] != null) {
				LevelId = levelId;
			}
		}

		public void CreateNewLevel() {
			// Create the level model
			AppLevelMessage newLevel = new AppLevelMessage();
			// The new level takes the id after the highest regular level, copies region and page
			// from that previous level, and starts as a 9 by 9 grid of 81 type-0 slots. It is
			// stored in the dictionary, then selected through LevelId.
			int newLevelId = GameContextModel<ILevelDataDictionaryMessage, PuzzleLevelDataDictionary>.Instance.HighestRegularLevelId() + 1;
			newLevel.height = 9;
			for (int x = 0; x < 9; x++) {
				for (int y = 0; y < 9; y++) {
					AppTileSlotMessage slot = new AppTileSlotMessage();
					slot.tileSlot.x = x;
					slot.tileSlot.y = y;
					slot.type = 0;
					newLevel.slots.Add(slot);
				}
			}

			// Create the level data model
			AppLevelDataMessage levelData = new AppLevelDataMessage();
			levelData.levelData.levelId = newLevelId;
			levelData.levelData.regionId = GameContextModel<ILevelDataDictionaryMessage, PuzzleLevelDataDictionary>.Instance[newLevelId - 1].LevelData.regionId;
			levelData.levelData.pageId = GameContextModel<ILevelDataDictionaryMessage, PuzzleLevelDataDictionary>.Instance[newLevelId - 1].LevelData.pageId;
			levelData.appLevel = newLevel;

			GameContextModel<ILevelDataDictionaryMessage, PuzzleLevelDataDictionary>.Instance[newLevelId] = levelData;

			LevelId = newLevelId;
		}
	}
}
