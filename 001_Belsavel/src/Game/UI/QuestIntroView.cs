/*
 * Fills the quest intro dialog from a QuestIntroViewConfig: the title and description are set
 * directly, and an image is loaded from the URL only when one is given.
 */
using Belsavel.UI;
using Belsavel.Core.GameContext;
using Belsavel.Core;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.Game.UI
{

    public class QuestIntroViewConfig
    {
        public string title;
        public string description;
        public string imageURL;
        public QuestIntroViewController controller;
    }

    public class QuestIntroView : MonoBehaviour, IConfigurable<QuestIntroViewConfig>
    {
        [SerializeField] private Image _image;
        [SerializeField] private FontController _questTitleLabel;
        [SerializeField] private FontController _questDescriptionLabel;

        public void Configure(QuestIntroViewConfig config)
        {
            // A null URL, as for quests that are not cross-promo, leaves the prefab's image
            // unchanged.
            if (config.imageURL != null)
            {
                _image.AsyncLoadSpriteFromURL(config.imageURL, null);
            }
            _questTitleLabel.text = config.title;
            _questDescriptionLabel.text = config.description;
        }
    }
}
