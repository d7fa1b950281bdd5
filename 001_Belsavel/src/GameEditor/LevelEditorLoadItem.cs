/*
 * Shows one level as a cell of the editor's load list. Setup fills the level, world and type
 * labels and tints the image by level type. Reset blanks the cell when it is cleaned up. OnTap
 * reports the stored level id to the controller, which must have been set through Configure
 * beforehand.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using Belsavel.Core;
using Belsavel.UI;
using Belsavel.Game;

namespace Belsavel.GameEditor {
  public class LevelEditorLoadItem : MonoBehaviour, IConfigurable<LevelEditorLoadUIController>, ICollectionViewElement {
    [SerializeField] private Image _image;
    [SerializeField] private Text _levelText;
    [SerializeField] private Text _worldText;
    [SerializeField] private Text _typeText;

    private LevelEditorLoadUIController _controller;
    private int _levelId;

    public void Setup(int levelId, int worldId, LevelType type)
    {
      _levelId = levelId;

      if (_levelText != null) {
        _levelText.text = levelId.ToString();
      }

      if (_worldText != null) {
        _worldText.text = worldId.ToString();
      }

      if (_typeText != null) {
        _typeText.text = type.ToString();
      }

      // Level types without a case of their own get grey. Sequential stays green, the same as this
      // initial value.
      Color color = Color.green;

      switch (type) {
        case LevelType.Wave:                color = Color.cyan; break;
        case LevelType.Sequential:          color = Color.green; break;
        case LevelType.Sleepy:              color = Color.yellow; break;
        case LevelType.Mining:              color = Color.blue; break;
        case LevelType.Orangutan:           color = Color.magenta; break;
        default:                            color = Color.grey; break;
      }

      if (_image != null) {
        _image.color = color;
      }
    }

    public void Reset()
    {
      // Resetting the id to 0 and the tint to white clears all state left from the previous level
      // shown in this cell.
      _levelId = 0;
      if (_levelText != null) {
        _levelText.text = string.Empty;
      }

      if (_worldText != null) {
        _worldText.text = string.Empty;
      }

      if (_typeText != null) {
        _typeText.text = string.Empty;
      }

      if (_image != null) {
        _image.color = Color.white;
      }
    }

    public void OnTap()
    {
      // A null _controller here means Configure was never called, and the tap throws
      // NullReferenceException.
      _controller.OnLevelItemTapped(_levelId);
    }

    public void Configure(LevelEditorLoadUIController controller)
    {
      _controller = controller;
    }

    #region ICollectionViewElement implementation

    /// <summary>
    /// LevelEditorLoadUIController reads this index to find the level data for the cell.
    /// </summary>
    public int Index { get; set; }

    #endregion
  }
}
