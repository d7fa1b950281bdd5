/*
 * Shows one tile of the editor's tile queue as a collection-view cell. The cell holds the tile's
 * image name from LevelEditorIngredientName, a count value and its 1-based position. A delete tap
 * reports Index to the controller set through Configure.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using Belsavel.Core;
using Belsavel.UI;
using Belsavel.Game;

namespace Belsavel.GameEditor {
  public class LevelEditorQueueItem : MonoBehaviour, IConfigurable<LevelEditorQueueUIController>, ICollectionViewElement {
    [SerializeField] private Image _image;
    [SerializeField] private Text _value;
    [SerializeField] private Text _index;

    private LevelEditorQueueUIController _controller;
    
    public void Setup(AppTileMessage appTileMessage)
    {
      if (_image != null) {
        _image.AsyncLoadSprite(LevelEditorIngredientName.IngredientNameForAppTileMessage(appTileMessage));
      }

      if (_value != null) {
        // The breakable count is shown only when the raw primary type is 112. Every other type
        // shows "0".
        if (appTileMessage.primary.type == 112) {
          _value.text = appTileMessage.primary.breakable.count.ToString();
        } else {
          _value.text = "0";
        }
      }

      if (_index != null) {
        // Index is zero-based, so index 0 shows "1".
        _index.text = (Index + 1).ToString();
      }
    }

    public void Reset()
    {
      if (_image != null) {
        // Reset clears the image and value but leaves the index label, which the next Setup
        // rewrites.
        _image.sprite = null;
      }

      if (_value != null) {
        _value.text = string.Empty;
      }
    }

    public void OnDeleteTap()
    {
      _controller.TileQueueDeleteTapped(Index);
    }

    public void Configure(LevelEditorQueueUIController controller)
    {
      _controller = controller;
    }

    #region ICollectionViewElement implementation

    public int Index { get; set; }

    #endregion
  }
}
