/*
 * Confirmation dialog for saving, reverting, loading and erasing in the level editor. The
 * dialogType field selects both the message shown on enable and the action OnDoItTapped runs on
 * LevelEditorUIController or LevelEditorLoadUIController. While the dialog is active, the
 * EditorBoardController is disabled. Either button deactivates the object, and OnDisable then
 * re-enables the board.
 */
using UnityEngine;

public class LevelEditorWarningDialogController : MonoBehaviour {
	public enum EditorDialogType {
		LocalSave,
		LocalToggle,
		ServerSave,
		Revert,
		LoadLevel,
		LocalErase
	}

	/// <summary>
	/// Selects both the message and the confirmed action. It is read on each enable, so set it
	/// before activating the dialog.
	/// </summary>
	public EditorDialogType dialogType;
	[SerializeField] UnityEngine.UI.Text _text;

	void OnEnable() {
		Belsavel.GameEditor.EditorBoardController.Instance.disabled = true;
		if (_text != null) {
			switch (dialogType) {
			case EditorDialogType.LocalSave:
				_text.text = "Are you sure you want to save these changes locally?";
				break;
			case EditorDialogType.LocalToggle:
				_text.text = "Are you sure you want to change variants? all changes that were not saved will be lost.";
				break;
			case EditorDialogType.ServerSave:
				_text.text = "Are you sure you want to save these changes to the server?";
				break;
			case EditorDialogType.Revert:
				_text.text = "Are you sure you want to revert all changes. This will revert to server copy (NOT local copy). Changes not saved to the server will be lost?";
				break;
			case EditorDialogType.LoadLevel:
				_text.text = "Are you sure you want to load level before saving changes? Changes not saved will be lost?";
				break;
			case EditorDialogType.LocalErase:
				_text.text = "Are you sure you want to delete the data stored in this local variant?";
				break;
			default:
				_text.text = "Invalid dialog type";
				break;
			}
		}
	}

	void OnDisable() {
		Belsavel.GameEditor.EditorBoardController.Instance.disabled = false;
	}

	public void OnCancelTapped() {
		switch (dialogType) {
		// Only LoadLevel has cleanup on cancel; every type still closes the dialog.
		case EditorDialogType.LoadLevel:
			// Update the name in the level to be the last loaded level.
			Belsavel.GameEditor.LevelEditorLoadUIController.Instance.RefreshLevelInputField ();
			break;
		}
		// Cancel dialog...
		this.gameObject.SetActive (false);
	}

	public void OnDoItTapped() {
		switch (dialogType) {
		case EditorDialogType.LocalSave:
			Belsavel.GameEditor.LevelEditorUIController.Instance.SaveLocal ();
			break;
		case EditorDialogType.LocalToggle:
			Belsavel.GameEditor.LevelEditorUIController.Instance.ToggleLocal ();
			break;
		case EditorDialogType.ServerSave:
			Belsavel.GameEditor.LevelEditorUIController.Instance.SaveServer ();
			break;
		case EditorDialogType.Revert:
			Belsavel.GameEditor.LevelEditorUIController.Instance.Revert ();
			break;
		case EditorDialogType.LoadLevel:
			Belsavel.GameEditor.LevelEditorLoadUIController.Instance.LoadLevel ();
			break;
		case EditorDialogType.LocalErase:
			Belsavel.GameEditor.LevelEditorUIController.Instance.EraseLocal ();
			break;
		}

		// Close warning dialog
		this.gameObject.SetActive(false);
	}
}
