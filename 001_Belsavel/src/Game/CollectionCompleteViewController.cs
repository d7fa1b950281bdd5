/*
 * Shows the collection-complete dialog for a finished quest and announces when it closes. Present
 * queues ShowView with the quest on the view presentation manager. When run, ShowView pauses and
 * displays the main canvas snapshot, builds the dialog, fills its view with this controller and
 * the quest's favor points, and subscribes for dismissal. OnViewDismiss takes the queued action
 * back out, unsubscribes and raises OnCollectionCompleteDialogClosed.
 */
using UnityEngine;
using Belsavel.Game.UI;
using Belsavel.UI;
using Belsavel.Core;
using Belsavel.Quests;
using static Belsavel.UI.Snapshotter;
using Belsavel.Social;

namespace Belsavel.Game
{
  public class CollectionCompleteViewController: IViewEventSubscriber, IViewDismissSubscriber
  {
    /// <summary>
    /// Starts with an empty delegate so raising it with no subscribers does not throw.
    /// </summary>
    public static event QuestCompleteViewController.QuestCompleteDelegate OnCollectionCompleteDialogClosed = delegate { };
    private Quest _quest;
    private Dialog _dialog;

    public CollectionCompleteViewController(Quest quest)
    {
      _quest = quest;
    }

    public static void Present(CollectionCompleteViewController controller, ViewPresentation type)
    {
      Singleton<ViewPresentationManager>.Instance.Push(new QuestPresentViewAction(controller.ShowView, controller._quest), type);
    }

    private void ShowView()
    {
      MainCanvasSnapshotter.PauseAndDisplay();
      ViewManagerRegistry.MainViewManager.Create<Dialog>("CollectionCompleteDialog", (dialog) => {
        _dialog = dialog;

        CollectionCompleteViewConfig config = new CollectionCompleteViewConfig();
        config.controller = this;
        config.rewardAmount = _quest.FavorPoints;

        var view = dialog.GetComponent<CollectionCompleteView>();

        view.Configure(config);

        var backButton = dialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();

        var disableSnapshot = dialog.GetOrAddComponent<SnapshotRemovalBehavior>();

        // This subscription is what routes the dialog's dismissal to OnViewDismiss below.
        _dialog.SubscribeToViewEvents(this);
        _dialog.Show();
      });
    }

    public void ShareScreenShot() {
      ShareSheetHelper.Instance.ShareScreenShot();
    }

    public void OnViewDismiss(GameObject view)
    {
      if ( Singleton<ViewPresentationManager>.Instance != null ) {
        // Removal uses the same ShowView delegate that Present pushed, matching the queued action.
        Singleton<ViewPresentationManager>.Instance.Remove(ShowView);
      }
      _dialog.UnsubscribeToViewEvents(this);
      OnCollectionCompleteDialogClosed();
    }
  }
}
