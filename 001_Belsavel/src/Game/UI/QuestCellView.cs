/*
 * Fills one quest row from a QuestCellViewConfig and handles its go and cross-promo buttons.
 * Configure stores the config, shows the reward count and currency icon when the reward is
 * positive, and chooses between the cross-promo button and the go button. It also loads a baby
 * image for quests with an item id and sets the description. GoToQuest later reads the stored
 * config: it triggers the cross-promo action if that button is showing, and otherwise asks the
 * config's controller to go to the quest's level or world.
 */
using UnityEngine;
using Belsavel.Core;
using Belsavel.UI;
using Belsavel.Puzzle;
using Belsavel.Game.Quests;
using Belsavel.Quests;
using Belsavel.Core.GameContext;
using Belsavel.Game;
using UnityEngine.UI;

namespace Belsavel.Game.UI
{
    public class QuestCellView : MonoBehaviour, IConfigurable<QuestCellViewConfig>
    {
        [SerializeField] private FontController _description;
        [SerializeField] private FontController _quantityLabel;
        [SerializeField] private GameObject _crossPromoButton;
        [SerializeField] private Image _image;
        [SerializeField] private GameObject _gemRewardView;
        [SerializeField] private GameObject _goButton;
        private QuestCellViewConfig _config;

        public void Configure(QuestCellViewConfig config)
        {
            _config = config;
            // Example: a rewardQuantity of 5 sets the label to "5" and shows the gem view with the
            // currency icon. A value of 0 hides the gem view and leaves the label text unchanged.
            if (_quantityLabel != null && _config.rewardQuantity > 0)
            {
                _quantityLabel.text = config.rewardQuantity.ToString();

                if (_gemRewardView != null)
                {
                    _gemRewardView.SetActive(true);

                    _image.AsyncLoadSprite("icon_currency.png", null);
                }
            }
            else
            {
                if (_gemRewardView != null)
                {
                    _gemRewardView.SetActive(false);
                }
            }

            string crossPromoQueryArgs = AppQuestUtils.CrossPromoAction(config.quest);
            // The cross-promo button needs both an icon URL and a non-empty action from
            // AppQuestUtils; if either is missing, the button is hidden.
            if (_image != null && _crossPromoButton != null && !string.IsNullOrEmpty(config.crossPromoIconURL) && !string.IsNullOrEmpty(crossPromoQueryArgs))
            {
                //Show the CP button and hide the left chevron
                _crossPromoButton.SetActive(true);
                if (_goButton != null)
                {
                    _goButton.SetActive(false);
                }

                _image.gameObject.SetActive(true);
                _image.AsyncLoadSpriteFromURL(config.crossPromoIconURL, null);

                // The button label uses the install string when the quest has any install-binary
                // task, and the go string otherwise.
                bool hasInstalBinary = config.quest.GetTasksWithType(QuestTaskType.QuestTaskInstallBinary).Count > 0;
                FontController buttonLabel = _crossPromoButton.GetComponentInChildren<FontController>();
                if (buttonLabel != null)
                {
                    if (!hasInstalBinary)
                    {
                        buttonLabel.text = GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("COLLECTION:BUTTON:GO");
                    }
                    else
                    {
                        buttonLabel.text = GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("COLLECTION:BUTTON:INSTALL");
                    }
                }
            }
            else if (_crossPromoButton != null)
            {
                _crossPromoButton.SetActive(false);
            }

            Quest quest = config.quest as Quest;
            // A positive item id also requests the baby's texture into the same image.
            if (quest.ItemId > 0)
            {
                MetaBabyMessage metaBaby = GameContextModel<BabiesMessage, Babies>.Instance.BabyForBabyId(quest.ItemId);
                if (metaBaby != null)
                {
                    _image.AsyncLoadSprite(string.Format("{0}.png", metaBaby.texturePrefix), null);
                }
            }

            _description.text = config.questDescription;

            if (_goButton != null)
            {
                // The go button is hidden when the cross-promo button is active, the quest has a
                // collect-babies task, or the config disables it. This test relies on the
                // cross-promo button state set earlier in this method.
                if ((_crossPromoButton != null && _crossPromoButton.activeSelf) || AppQuestUtils.QuestHasCollectBabiesTask(config.quest.Id) || config.disableGoButton)
				{
					_goButton.SetActive(false);
				}
				else
				{
					_goButton.SetActive(true);
				}
			}

			if(config.shouldSlideOut)
			{
				// An Animator must be on this object whenever shouldSlideOut is set.
				GetComponent<Animator>().SetBool("SlideOut", true);
			}
        }

        public void GoToQuest()
        {
            // A press before Configure has run does nothing.
            if (_config == null)
            {
                return;
            }

            //Handle pressing the button to open the App Store if the CrossPromo button is on screen
            if (_crossPromoButton != null && _crossPromoButton.activeSelf)
            {
                AppQuestUtils.TriggerCrossPromoAction(_config.quest);
                return;
            }

            if (_config.controller == null)
            {
                return;
            }

            // The level wins over the world: a quest with level 7 and world 2 goes to level 7, and
            // with both at zero nothing happens.
            if (_config.questLevelId > 0)
            {
                _config.controller.GoToLevel(_config.questLevelId);
            }
            else if (_config.questWorldId > 0)
            {
                _config.controller.GoToWorld(_config.questWorldId);
            }
        }

    }
}
