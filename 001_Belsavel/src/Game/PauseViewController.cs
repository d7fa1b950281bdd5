/*
 * Runs the in-level pause dialog. Present queues ShowView as a unique, immediate presentation, and
 * ShowView pauses the game, loads the dialog, binds PauseView and subscribes for its events.
 * Resume unpauses and hides the dialog. Quit with requireConfirmation set needs two calls: the
 * first only sets Confirming, and the second loses the level and goes to the map. OnViewDismiss,
 * the path every close takes, drops the queued presentation and the dialog, and unpauses if the
 * game controller still exists.
 */
namespace Belsavel.Game
{
    using UnityEngine;
    using Belsavel.Core;
    using Belsavel.Levels;
    using Belsavel.UI;

    /// <summary>
    /// The pause dialog of a level: pauses the game while shown; resume (or the back button) goes back to the game, quit leaves
    /// the level as lost, back to the map (asking first when a move was already made, as the level then costs a life).
    /// </summary>
    public class PauseViewController : IViewEventSubscriber, IViewDismissSubscriber
    {
        public bool requireConfirmation;
        public ILevelDataMessage levelDataMessage;

        private Dialog _dialog;

        public bool Confirming { get; private set; }

        public static void Present(PauseViewController controller)
        {
            // PushUnique keys on the controller type, so only one pause dialog is queued at a
            // time.
            ViewPresentationManager.Instance.PushUnique<PauseViewController>(controller.ShowView, ViewPresentation.Immediate);
        }

        private void ShowView()
        {
            // The game is paused before the dialog prefab has finished loading.
            AppGameController.Instance.SetPaused(true);
            ViewManagerRegistry.MainViewManager.Create<Dialog>("PauseDialog", delegate(Dialog dialog)
            {
                _dialog = dialog;
                _dialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
                PauseView view = dialog.gameObject.GetComponent<PauseView>();
                if (view != null)
                {
                    view.Configure(this);
                }
                _dialog.SubscribeToViewEvents(this);
                _dialog.Show();
            });
        }

        public void Resume()
        {
            Confirming = false;
            AppGameController.Instance.SetPaused(false);
            if (_dialog != null)
            {
                _dialog.Hide();
            }
        }

        public void Quit()
        {
            // The first tap only arms confirmation and returns. Without requireConfirmation, a
            // single tap quits.
            if (requireConfirmation && !Confirming)
            {
                Confirming = true;
                return;
            }
            Confirming = false;
            if (_dialog != null)
            {
                _dialog.Hide();
            }
            // Unpausing comes before the level is lost and the map transition starts.
            AppGameController.Instance.SetPaused(false);
            AppGameController.Instance.LoseLevel();
            // Passes the current level id so the map opens on that level; the remaining arguments
            // are passed as 0 and false.
            ApplicationController.Instance.TransitionToMap(levelDataMessage.LevelData.levelId, 0, false, false, false);
        }

        public void OnViewDismiss(GameObject view)
        {
            if (ViewPresentationManager.Instance != null)
            {
                ViewPresentationManager.Instance.Remove(ShowView);
            }
            _dialog.UnsubscribeToViewEvents(this);
            _dialog = null;
            // The controller may already be gone when the dialog closes during teardown, so it is
            // unpaused only if it still exists.
            if (AppGameController.IsInstantiated())
            {
                AppGameController.Instance.SetPaused(false);
            }
        }
    }
}
