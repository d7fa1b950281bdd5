/*
 * Unity view for a world-map level node. Configure reads level data and progress from the
 * LevelNodeController to set the label, push the lock state back to the controller (which then
 * calls SetLocked here) and draw stars. Locking swaps the button's base sprite and its
 * highlighted, pressed and disabled sprites. Taps go to the controller, and destruction tells the
 * controller to release the prefab and gate.
 */
namespace Belsavel.Game.UI
{
    using Belsavel.Core;
    using Belsavel.UI;
    using UnityEngine;
    using UnityEngine.UI;

    public class LevelNodeView : MonoBehaviour, IConfigurable<LevelNodeController>
    {
        [SerializeField]
        private FontController levelNumber;
        [SerializeField]
        private Image[] _stars;
        [SerializeField]
        private Button _button;
        [SerializeField]
        private Image _buttonImage;

        [SerializeField]
        private Sprite _unlockedImageSprite;
        [SerializeField]
        private Sprite _unlockedHighlightedButtonSprite;
        [SerializeField]
        private Sprite _unlockedPressedButtonSprite;
        [SerializeField]
        private Sprite _unlockedDisabledButtonSprite;

        [SerializeField]
        private Sprite _lockedImageSprite;
        [SerializeField]
        private Sprite _lockedHighlightedButtonSprite;
        [SerializeField]
        private Sprite _lockedPressedButtonSprite;
        [SerializeField]
        private Sprite _lockedDisabledButtonSprite;

        [SerializeField]
        public GameObject gateViewPlaceHolder;


        private LevelNodeController _controller;

        /// <summary>
        /// Starts at -1; the label is only rewritten when the level id differs from the last one
        /// shown.
        /// </summary>
        private int _displayedLevelId = -1;

        /// <summary>
        /// Set by SetInteractable(false); the next Configure then treats the node as locked even
        /// when progress exists.
        /// </summary>
        private bool _forceDisable = false;

        public void Configure(LevelNodeController inputController)
        {
            this._controller = inputController;

            int levelId = this._controller.LevelDataMessage.levelData.levelId;
            if (levelId != this._displayedLevelId)
            {
                this.levelNumber.text = this.GetDisplayLevelText();
                this._displayedLevelId = levelId;
            }

            if (this._controller.LevelProgressMessage != null && !_forceDisable) // the node is unlocked
            {
                this._controller.SetLocked(false);
            }
            else // the node is locked
            {
                this._controller.SetLocked(true);
            }

            this._controller.LoadStars(_stars);
        }

        public void SetInteractable(bool interactable)
        {
            this._button.interactable = interactable;
            // The button is disabled at once, but the lock state only follows at the next
            // Configure.
            _forceDisable = !interactable;
        }

        public string GetDisplayLevelText()
        {
            return this._controller.LevelDataMessage.levelData.displayString;
        }

        public void SetLocked(bool locked)
        {
            if (locked)
            {
                this._buttonImage.sprite = _lockedImageSprite;
                SpriteState states = new SpriteState();
                states.highlightedSprite = _lockedHighlightedButtonSprite;
                states.pressedSprite = _lockedPressedButtonSprite;
                states.disabledSprite = _lockedDisabledButtonSprite;
                _button.spriteState = states;
            }
            else
            {
                this._buttonImage.sprite = _unlockedImageSprite;
                SpriteState states = new SpriteState();
                states.highlightedSprite = _unlockedHighlightedButtonSprite;
                states.pressedSprite = _unlockedPressedButtonSprite;
                states.disabledSprite = _unlockedDisabledButtonSprite;
                _button.spriteState = states;
            }
        }

        private void OnDestroy()
        {
            if (this._controller != null)
            {
                // Lets the controller return the prefab to its pool and drop its references to
                // this view and its gate.
                this._controller.OnViewDestroy();
            }
        }

        public void NodePressed()
        {
            this._controller.OpenLevelSelection();
        }
    }
}
