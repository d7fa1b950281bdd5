/*
 * Displays the pre-level dialog for a LevelStartViewController and routes its buttons back to it.
 * Configure sets the header, description, goal icon, star sprite and replay toggle, and shows the
 * replay controls only where ReplayKit is available. Once a controller is stored, each enable of
 * the object asks it to set up the boosts. Starting play checks energy and otherwise opens the
 * energy store, and both start and close set the animator's hide flag before calling the
 * controller.
 */
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Levels;
using Belsavel.Quests;
using Belsavel.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.Game.UI
{
    public class LevelStartView : MonoBehaviour, IConfigurable<LevelStartViewController>
    {
        [SerializeField]
        GameObject boostsHolder;
        [SerializeField]
        FontController _headerText;
        [SerializeField]
        FontController _levelDescriptionText;
        [SerializeField]
        Image _levelIconImage;
        [SerializeField]
        Image _starImage;
        [SerializeField]
        Toggle _replayToggle;
        [SerializeField]
        GameObject _replayParentObject;
        [SerializeField]
        AnimatorShowHideDelegate _animator;
        [SerializeField]
        GameObject _questSlider;
        public GameObject playButton;
        private LevelStartViewController _controller;
        public LevelsLeaderboardView leaderboardView;

        /// <summary>
        /// Skipped until Configure has stored a controller, so boosts are built only on enables
        /// after configuration.
        /// </summary>
        void OnEnable()
        {
            if(_controller != null) {
                _controller.SetupBoosts(boostsHolder);
            }
        }

        public void Configure(LevelStartViewController inputController)
        {
            this._controller = inputController;
            // The header is the localized word for level, a space, and the level's display string
            // returned by GetLevelText.
            this._headerText.text = GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("GENERIC_WORD:LEVEL") + " " + GetLevelText(_controller.levelDataMessage.levelData.levelId);

            this._levelDescriptionText.text = _controller.GetLevelDescriptionText();
            LoadLevelIconImage(_controller.levelDataMessage.appLevel.goal.levelType);
            int stars = _controller.GetNumberOfStars();
            // With 2 stars, this loads star_progress_large_2.png.
            if (stars >= 0 && _starImage != null)
                _starImage.AsyncLoadSprite("star_progress_large_" + stars + ".png");

            _replayToggle.SetIsOn(_controller.IsRecording());

            if (_controller.IsReplayKitAvailable())
            {
                _replayParentObject.SetActive(true);
            }
            else
            {
                _replayParentObject.SetActive(false);
            }
        }

        public string GetLevelText(int levelId)
        {
            return _controller.levelDataMessage.levelData.displayString;
        }

        private void LoadLevelIconImage(LevelType levelType)
        {
            string iconName = "dialog_level_select_character_";
            // Sequential and any unlisted level type both use the recipe icon.
            switch(levelType) {
            case LevelType.Mining:
                iconName += "digging";
                break;
            case LevelType.Orangutan:
                iconName += "orangutan";
                break;
            case LevelType.Sequential:
                iconName += "recipe";
                break;
            case LevelType.Sleepy:
                iconName += "sleepy";
                break;
            case LevelType.Wave:
                iconName += "wave";
                break;
            default:
                iconName += "recipe";
                break;
            }

            iconName += ".png";
        
            // The comparison includes the .png suffix; the load is skipped when the current sprite
            // already has that name.
            if(iconName != _levelIconImage.sprite.name) {
                _levelIconImage.AsyncLoadSprite(iconName);
            }
        }

        public void ReplayToggled(bool enable)
        {
            if (enable)
                _controller.StartRecording();
            else
                _controller.StopAndDiscardRecording();
        }

        public void LevelStartButtonPressed()
        {
            if(_controller.CanPlayLevel()) {
                // HideWithAnimation is false when leaving for gameplay and true when closing.
                _animator.Adapter.SetBool("HideWithAnimation", false);
                _controller.PlayLevel();
            } else {
                _controller.ShowOutOfEnergyDialog();
            }
        }

        public void CloseButtonPressed()
        {
            _animator.Adapter.SetBool("HideWithAnimation", true);
            _controller.CloseButtonPressed();
        }
    }
}
