/*
 * Hosts the level edit panel: when shown it titles the header with the current level id, refreshes
 * the properties, recipes and tile-attribute sub-panels, and sets the board controller's disabled
 * flag. When hidden it clears those sub-panels and resets the flag. The close button deactivates
 * the panel, which runs that hide path.
 */
using UnityEngine;
using Belsavel.UI;
using UnityEngine.UI;

namespace Belsavel.GameEditor
{
    public class LevelEditorEditUIController : MonoBehaviour
    {
        public Text headerText;
        public LevelEditorEditPropertiesUIController propertiesUIController;
        public LevelEditorEditRecipesUIController recipesUIController;
        public LevelEditorEditTileAttributesUIController tileAttributesUIController;

        void OnEnable()
        {
            headerText.text = "Level " + Singleton<EditorBoardController>.Instance.LevelId.ToString();
            propertiesUIController.Refresh();
            recipesUIController.Refresh();
            tileAttributesUIController.Refresh();
            Singleton<EditorBoardController>.Instance.disabled = true;
        }

        void OnDisable()
        {
            propertiesUIController.Clear();
            recipesUIController.Clear();
            tileAttributesUIController.Clear();
            Singleton<EditorBoardController>.Instance.disabled = false;
        }

        #region UI Events
        public void OnCloseButtonTapped()
        {
            gameObject.SetActive(false);
        }
        #endregion
    }
}
