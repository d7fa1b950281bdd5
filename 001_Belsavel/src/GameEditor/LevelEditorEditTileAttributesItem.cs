/*
 * Shows one row of the level editor's tile-attribute list: a tile's icon plus editable fields
 * bound to that tile's entry in the edited level's tile-attribute map. The owning controller calls
 * Configure and then Setup with the row's tile key. Setup copies the entry's values into the
 * fields, and OnInputFieldEntered writes each parsed edit straight back into that same entry
 * object. Reset blanks the row when the list recycles it, and OnDeleteTap hands the tile key back
 * to the controller so it can remove the entry.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using Belsavel.UI;
using Belsavel.Core;
using Belsavel.Game;
using Belsavel.Core.Protobuf;
using UnityEngine.Events;

namespace Belsavel.GameEditor
{
    public class LevelEditorEditTileAttributesItem : MonoBehaviour, IConfigurable<LevelEditorEditTileAttributesUIController>, ICollectionViewElement
    {
        [SerializeField]
        Image _image;
        [SerializeField]
        InputField _fallProbabilityInputField;
        [SerializeField]
        InputField _fillProbabilityInputField;
        [SerializeField]
        InputField _fillMaxInputField;
        [SerializeField]
        InputField _valueInputField;
        [SerializeField]
        InputField _boardNumberMinInputField;
        [SerializeField]
        InputField _boardNumberMaxInputField;
        [SerializeField]
        InputField _refillIntervalMinInputField;
        [SerializeField]
        InputField _refillIntervalMaxInputField;
        [SerializeField]
        InputField _skipNumberInputField;
        [SerializeField]
        Text _valueLabel;
        [SerializeField]
        Text _boardNumberLabel;
        [SerializeField]
        Text _refillIntervalLabel;
        [SerializeField]
        Text _skipNumberLabel;
        /// <summary>
        /// Set by Configure; OnDeleteTap dereferences it, so a row that was never configured cannot
        /// handle a delete tap.
        /// </summary>
        LevelEditorEditTileAttributesUIController _controller = null;
        /// <summary>
        /// Key of this row's map entry, stored by Setup; later edits and the delete tap look the
        /// entry up through it, and Reset leaves it set.
        /// </summary>
        AppTileMessage _appTileMessage = null;

        public void Setup(AppTileMessage appTileMessage)
        {
            _appTileMessage = appTileMessage;
            // Indexer lookup, so the tile must already have an entry in the map; rows set up by
            // the controller get their keys from that same map.
            TileAttributeMessage tileAttributeMessage = Singleton<EditorBoardController>.Instance.editedLevel.tileAttributes.data[appTileMessage];
            // Every field is optional in the prefab, so each assignment is null-guarded and a
            // missing field simply shows nothing.
            if (_image != null)
                _image.AsyncLoadSprite(LevelEditorIngredientName.IngredientNameForAppTileMessage(appTileMessage));
            if (_fallProbabilityInputField != null)
                _fallProbabilityInputField.text = tileAttributeMessage.fallProbability.ToString();
            if (_fillProbabilityInputField != null)
                _fillProbabilityInputField.text = tileAttributeMessage.fillProbability.ToString();
            // Unlike the controller's add form, the row also exposes numberOnBoardFillMax, so that
            // value can only be edited here.
            if (_fillMaxInputField != null)
                _fillMaxInputField.text = tileAttributeMessage.numberOnBoardFillMax.ToString();
            if (_valueInputField != null)
                _valueInputField.text = tileAttributeMessage.obstacleValue.ToString();
            if (_boardNumberMaxInputField != null)
                _boardNumberMaxInputField.text = tileAttributeMessage.numberOnBoardMax.ToString();
            if (_boardNumberMinInputField != null)
                _boardNumberMinInputField.text = tileAttributeMessage.numberOnBoardMin.ToString();
            if (_refillIntervalMaxInputField != null)
                _refillIntervalMaxInputField.text = tileAttributeMessage.refillIntervalMax.ToString();
            if (_refillIntervalMinInputField != null)
                _refillIntervalMinInputField.text = tileAttributeMessage.refillIntervalMin.ToString();
            if(_skipNumberInputField != null)
                _skipNumberInputField.text = tileAttributeMessage.numberToSkip.ToString();
        }

        /// <summary>
        /// Clears only what is displayed; the bound map entry and the stored tile key are left
        /// untouched.
        /// </summary>
        public void Reset()
        {
            if (_image != null)
                _image.sprite = null;
            if (_fallProbabilityInputField != null)
                _fallProbabilityInputField.text = System.String.Empty;
            if (_fillProbabilityInputField != null)
                _fillProbabilityInputField.text = System.String.Empty;
            if (_fillMaxInputField != null)
                _fillMaxInputField.text = System.String.Empty;
            if (_valueInputField != null)
                _valueInputField.text = System.String.Empty;
            if (_boardNumberMaxInputField != null)
                _boardNumberMaxInputField.text = System.String.Empty;
            if (_boardNumberMinInputField != null)
                _boardNumberMinInputField.text = System.String.Empty;
            if (_refillIntervalMaxInputField != null)
                _refillIntervalMaxInputField.text = System.String.Empty;
            if (_refillIntervalMinInputField != null)
                _refillIntervalMinInputField.text = System.String.Empty;
            if (_skipNumberInputField != null)
                _skipNumberInputField.text = System.String.Empty;
        }

        public void OnDeleteTap()
        {
            // The controller removes the entry and reloads the list, which recycles this row.
            _controller.TileAttributeDeleteTapped(_appTileMessage);
        }

        /// <summary>
        /// Finds which attribute to update by comparing the passed field against each serialized
        /// field reference; a field that matches none of them changes nothing.
        /// </summary>
        public void OnInputFieldEntered(InputField inputField)
        {
            // The entry is fetched again on each edit, and because it is the map's own object (a
            // class, since its fields are changed through the map's values), the assignments below
            // change the edited level directly.
            TileAttributeMessage tileAttributeMessage = Singleton<EditorBoardController>.Instance.editedLevel.tileAttributes.data[_appTileMessage];
            float floatValue;
            int intValue;
            if (_fallProbabilityInputField == inputField)
            {
                // Parsing uses the current culture; text that fails to parse, such as an empty
                // field, leaves the stored value as it was while the field keeps showing the typed
                // text.
                if (float.TryParse(inputField.text, out floatValue)) tileAttributeMessage.fallProbability = floatValue;
            }
            else if (_fillProbabilityInputField == inputField)
            {
                if (float.TryParse(inputField.text, out floatValue)) tileAttributeMessage.fillProbability = floatValue;
            }
            else if (_fillMaxInputField == inputField)
            {
                // Integer fields reject decimals: typing 2.5 fails int.TryParse and keeps the
                // previous value.
                if (int.TryParse(inputField.text, out intValue)) tileAttributeMessage.numberOnBoardFillMax = intValue;
            }
            else if (_valueInputField == inputField)
            {
                if (int.TryParse(inputField.text, out intValue)) tileAttributeMessage.obstacleValue = intValue;
            }
            else if (_boardNumberMaxInputField == inputField)
            {
                if (int.TryParse(inputField.text, out intValue)) tileAttributeMessage.numberOnBoardMax = intValue;
            }
            else if (_boardNumberMinInputField == inputField)
            {
                if (int.TryParse(inputField.text, out intValue)) tileAttributeMessage.numberOnBoardMin = intValue;
            }
            else if (_refillIntervalMaxInputField == inputField)
            {
                if (int.TryParse(inputField.text, out intValue)) tileAttributeMessage.refillIntervalMax = intValue;
            }
            else if (_refillIntervalMinInputField == inputField)
            {
                if (int.TryParse(inputField.text, out intValue)) tileAttributeMessage.refillIntervalMin = intValue;
            }
            else if (_skipNumberInputField == inputField)
            {
                if (int.TryParse(inputField.text, out intValue)) tileAttributeMessage.numberToSkip = intValue;
            }
        }


        #region IConfigurable implementation
        public void Configure(LevelEditorEditTileAttributesUIController controller)
        {
            _controller = controller;
        }
        #endregion

        #region ICollectionViewElement implementation
        /// <summary>
        /// Position of the row in the list; the controller's OnSetupElement reads it to choose
        /// which map key this row shows.
        /// </summary>
        public int Index
        {
            get;
            set;
        }
        #endregion
    }
}
