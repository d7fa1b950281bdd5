/*
 * Shows a quest's intro dialog with its title and intro text, plus a thumbnail for cross-promo
 * quests. The constructor builds the view config once from the quest data. Present queues ShowView
 * with the presentation manager, together with the quest and the intro view's delay. ShowView
 * creates the dialog, configures QuestIntroView and subscribes to view events; OnViewDismiss
 * removes the queued action and unsubscribes.
 */
using Belsavel.Game.UI;
using Belsavel.UI;
using Belsavel.Core;
using static Belsavel.UI.Snapshotter;
using System.Collections.Generic;
using UnityEngine;
using Belsavel.Game.Quests;
using Belsavel.Quests;
using Belsavel.Core.GameContext;
using Belsavel.Game;

namespace Belsavel.Game
{
    public class QuestIntroViewController : IViewEventSubscriber, IViewDismissSubscriber
    {        
        private bool _openQuestViewOnHide;
        private Dialog _dialog;
        private QuestIntroViewConfig _config;
        private float _delay;
		private IQuest _quest;

        public QuestIntroViewController(IQuest questItem, bool openQuestViewOnHide)
        {   
            _openQuestViewOnHide = openQuestViewOnHide;
            // The delay is read from the quest's intro view data, so the quest must have an
            // introView; QuestUIManager checks this with HasIntroView before it creates this
            // controller.
            _delay = questItem.GetData().introView.delay;
            _quest = questItem;

            string crossPromoIconUrl = null;
            if (questItem.IsCrossPromoQuest)
            {
                crossPromoIconUrl = LegacyImageUtils.CrossPromoQuestThumbnailImageUrlWithFileName(questItem.GetData().icon);
            }

			_config = new QuestIntroViewConfig() { controller = this, description = questItem.GetData().introView.text, title = questItem.GetData().title, imageURL = crossPromoIconUrl };
        }

        public static void Present(QuestIntroViewController controller, ViewPresentation type)
        {
            // Unlike the plain PresentViewAction, this action also carries the quest and the intro
            // delay to the manager.
            Singleton<ViewPresentationManager>.Instance.Push(new QuestPresentViewAction(controller.ShowView, controller._quest, controller._delay), type);
        }

        private void ShowView()
        {
            MainCanvasSnapshotter.PauseAndDisplay();
            ViewManagerRegistry.MainViewManager.Create<Dialog>("QuestIntroDialog", delegate(Dialog dialog)
            {
                _dialog = dialog;

                QuestIntroView view = dialog.GetComponent<QuestIntroView>();
                view.Configure(_config);

                dialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
                dialog.GetOrAddComponent<SnapshotRemovalBehavior>();

                dialog.SubscribeToViewEvents(this);
                dialog.Show();
            });
        }

        public void OnViewHideBegin(GameObject view)
        {
            if (_openQuestViewOnHide)
            {
            }
        }

		/// <summary>
		/// Runs when the dialog is dismissed. Unlike the completion dialog, it raises no closed
		/// event.
		/// </summary>
		public void OnViewDismiss(GameObject view)
        {
            if (Singleton<ViewPresentationManager>.Instance != null)
            {
                Singleton<ViewPresentationManager>.Instance.Remove(ShowView);
            }

			_dialog.UnsubscribeToViewEvents(this);
        }
    }
}
