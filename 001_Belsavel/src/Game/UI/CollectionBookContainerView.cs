/*
 * Hosts the collection book and quest tabs. Configure passes the controller and world id to the
 * book view. OnButtonTapped, driven by the two toggles, shows whichever view's toggle is on and
 * hides the other. The quest view is configured each time it is switched to, while the book view
 * is configured only in Configure.
 */
using UnityEngine;
using Belsavel.Core;
using Belsavel.Game;
using UnityEngine.UI;

namespace Belsavel.Game.UI
{
    public class CollectionBookContainerViewConfig
    {
        public CollectionBookController controller = null;
        public int worldId;
    }

    public class CollectionBookContainerView : MonoBehaviour, IConfigurable<CollectionBookContainerViewConfig>
    {
        CollectionBookController _controller = null;        

        [SerializeField] CollectionBookView _collectionBookView = null;
        [SerializeField] CollectionQuestView _collectionQuestView = null;
        [SerializeField] Toggle _collectionBookToggle = null;
        [SerializeField] Toggle _collectionQuestToggle = null;

        public void Configure(CollectionBookContainerViewConfig config)
        {
            _controller = config.controller;
            CollectionBookViewConfig bookConfig = new CollectionBookViewConfig()
            {
                controller = _controller,
                worldId = config.worldId                
            };

            _collectionBookView.Configure(bookConfig);
        }

        /// <summary>
        /// Returns early when the chosen view is already active, so repeat taps on the current tab
        /// do nothing. The book toggle is checked first, so if both read on, the book wins.
        /// </summary>
        public void OnButtonTapped()
        {
            if (_collectionBookToggle.isOn)
            {
                if (_collectionBookView.isActiveAndEnabled)
                {
                    return;
                }

                _collectionQuestView.gameObject.SetActive(false);
                _collectionBookView.gameObject.SetActive(true);
            }
            else if (_collectionQuestToggle.isOn)
            {
                if (_collectionQuestView.isActiveAndEnabled)
                {
                    return;
                }

                _collectionQuestView.gameObject.SetActive(true);
                _collectionBookView.gameObject.SetActive(false);
                
                CollectionQuestViewConfig questConfig = new CollectionQuestViewConfig()
                {
                    controller = _controller                	
                };

                _collectionQuestView.Configure(questConfig);
            }
        }

        /// <summary>
        /// Enables or disables both tab toggles together, leaving the visible tab as it is.
        /// </summary>
        public void SetHeaderActiveState(bool isActive)
        {
            _collectionBookToggle.interactable = isActive;
            _collectionQuestToggle.interactable = isActive;
        }
    }
}
