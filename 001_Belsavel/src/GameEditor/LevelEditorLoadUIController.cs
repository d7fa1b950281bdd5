/*
 * Lists every level id from the level dictionary in a CollectionView, acting as its data provider
 * and its element callback subscriber. A level is selected either by tapping a list item or by
 * typing an id. The selected level is loaded into EditorBoardController at once. The exception is
 * when the current level is dirty and a warning dialog exists: the dialog is then shown with the
 * LoadLevel type instead, and _selectedLevelId keeps the pending choice.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

using Belsavel.Core;
using Belsavel.UI;
using Belsavel.Game;
using Belsavel.Levels;
using Belsavel.Puzzle;

namespace Belsavel.GameEditor {
  public class LevelEditorLoadUIController : Singleton<LevelEditorLoadUIController>, ICollectionElementDataProvider<AppLevelDataMessage>, ICollectionElementCallbackSubscriber, ICollectionViewDataProvider {
    [SerializeField] private InputField _levelIdInputField;
    [SerializeField] private GridLayoutGroup _layout;
    [SerializeField] private CollectionView _collectionView;
    private int _selectedLevelId;

    private List<int> _levelIds = new List<int>();

    #region unity overrides

    private void Awake()
    {
      // The id list is fetched once, in Awake. Element indexes map into this list, so levels added
      // later do not appear.
      _levelIds = GameContextModel<ILevelDataDictionaryMessage, PuzzleLevelDataDictionary>.Instance.AllLevelIds();
    }

    private IEnumerator Start()
    {
      _levelIdInputField.keyboardType = TouchScreenKeyboardType.NumberPad;
      _levelIdInputField.characterValidation = InputField.CharacterValidation.Integer;
      RefreshLevelInputField();

      // The collection view gets its subscriber and data provider, and reloads, only after this
      // 0.2 second wait. Until then it has no data to show.
      yield return new WaitForSeconds(0.2f);

      if (_collectionView != null) {
        _collectionView.ElementCallbackSubscriber = this;
        _collectionView.DataProvider = this;
        _collectionView.ReloadData();
      }
    }

    #endregion

    public void RefreshLevelInputField()
    {
      _levelIdInputField.text = EditorBoardController.Instance.LevelId.ToString();
    }

    public void LoadLevel()
    {
      // Loading is done by assigning the board's LevelId. The input field is then rewritten so it
      // shows the id the board now holds.
      EditorBoardController.Instance.LevelId = _selectedLevelId;
      RefreshLevelInputField();
    }

    public void OnLevelItemTapped(int levelId)
    {
      _selectedLevelId = levelId;
      if (LevelEditorUIController.Instance.warningDialogUI != null && LevelEditorUIController.Instance.CurrentLevelDirty) {
        LevelEditorUIController.Instance.warningDialogUI.dialogType = LevelEditorWarningDialogController.EditorDialogType.LoadLevel;
        LevelEditorUIController.Instance.warningDialogUI.gameObject.SetActive(true);
      } else {
        LoadLevel();
      }
    }

    public void OnLevelChanged(InputField field)
    {
      PuzzleLevelDataDictionary levelDictionary = GameContextModel<ILevelDataDictionaryMessage, PuzzleLevelDataDictionary>.Instance;
      int levelId;
      ILevelDataMessage dataMessage = null;
      // If the text is not an integer, or the lookup yields null, the field is reset to the
      // board's current id. For example, typing "abc" fails TryParse, leaves dataMessage null, and
      // restores the old id.
      if (int.TryParse(field.text, out levelId)) {
        dataMessage = levelDictionary[levelId];
      }
      
      if (dataMessage == null) {
        field.text = EditorBoardController.Instance.LevelId.ToString();
      } else {
        OnLevelItemTapped(levelId);
        // Scrolls the list to the typed level. The position is the id's index in _levelIds, not
        // the id itself.
        _collectionView.SpatialHandler.MoveToIndex(_levelIds.IndexOf(levelId), 0f, 0f, false);
      }
    }

    #region ICollectionViewDataProvider implementation

    public int GetElementsCount()
    {
      return _levelIds.Count;
    }

    public string GetElementName(int index)
    {
      return "LevelEditorLoadUIItem";
    }

    public string GetStandinName(int index)
    {
      return "----------";
    }

    public Size GetElementSize(int index)
    {
      // Size and minimum size are both the grid cell size, and flexible width and height are 0, so
      // every cell has a fixed size.
      return new Size(_layout.cellSize.x, _layout.cellSize.y);
    }

    public Size GetElementMinSize(int index)
    {
      return new Size(_layout.cellSize.x, _layout.cellSize.y);
    }

    public int GetElementFlexibleWidth(int index)
    {
      return 0;
    }

    public int GetElementFlexibleHeight(int index)
    {
      return 0;
    }

    #endregion

    #region ICollectionElementCallbackSubscriber implementation

    public void OnSetupElement (ICollectionViewElement element)
    {
      LevelEditorLoadItem item = element as LevelEditorLoadItem;
      if (item == null) {
        return;
      }
      
      int index = item.Index;
      
      // Assumes GetElementData returns non-null for the item's index. A null result would fail on
      // the next line.
      AppLevelDataMessage appDataMessage = GetElementData(index);
      LevelDataMessage dataMessage = appDataMessage.levelData;
      AppLevelMessage appData = appDataMessage.appLevel;

      item.Configure(this);
      item.Setup(dataMessage.levelId, dataMessage.pageId, appData.goal.levelType);
    }

    public void OnCleanupElement (ICollectionViewElement element)
    {
      LevelEditorLoadItem item = element as LevelEditorLoadItem;
      if (item == null) {
        return;
      }
      
      item.Reset();
    }

    #endregion

    #region ICollectionElementDataProvider implementation

    public AppLevelDataMessage GetElementData (int index)
    {
      // An index past the end returns null. A null result also comes from the as cast when the
      // stored entry is not an AppLevelDataMessage.
      if (index < _levelIds.Count) {
        int levelId = _levelIds[index];
        PuzzleLevelDataDictionary levelDictionary = GameContextModel<ILevelDataDictionaryMessage, PuzzleLevelDataDictionary>.Instance;
        AppLevelDataMessage dataMessage = levelDictionary[levelId] as AppLevelDataMessage;
        return dataMessage;
      }
      return null;
    }

    #endregion
  }
}
