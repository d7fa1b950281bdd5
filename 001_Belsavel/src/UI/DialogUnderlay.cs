/*
 * Keeps a single underlay object placed directly below the topmost open dialog of a ViewManager,
 * and hides it when too few dialogs are open. The static UpdateUnderlay, which dialogs call when
 * they show or start hiding, finds the underlay among the manager's children, or creates one by
 * name and removes any extras. The instance UpdateUnderlay then filters the manager's IDialog
 * views down to those not hiding, hidden or dismissed, and passes the last one, or null, to
 * UpdateInHierarchy. _shouldUnderlayBottomDialog sets how many open dialogs must be present before
 * the underlay appears.
 */
using UnityEngine;
using Belsavel.Core;

namespace Belsavel.UI
{
    public class DialogUnderlay : MonoBehaviour
    {
        const string _underlayName = "Dialog Underlay";

        [SerializeField]
        private bool _shouldUnderlayBottomDialog;
        private int _dialogUnderlayCount = 0;
        
        #region Class Methods

        public static void UpdateUnderlay(ViewManager parentViewManager, bool isRemovingDialog)
        {
            // Look up if an underlay already exists.
            DialogUnderlay underlay = parentViewManager.GetComponentsInChildren<DialogUnderlay>(true).GetFirst();

            // If it doesn't already exist, create one, update it, and return.
            if (underlay == null)
            {
                // Creation goes through the manager, and the rest of the work runs in its
                // callback. That callback searches the children again rather than using
                // underlayObj.
                parentViewManager.Create(_underlayName, (underlayObj) =>
                {
                    // Have only one underlay at any time, delete others
                    var underlays = parentViewManager.GetComponentsInChildren<DialogUnderlay>(true);
                    // Walks down to index 1, destroying every duplicate and keeping the first
                    // underlay found.
                    for (int i = underlays.Length - 1; i >= 1; i--)
                    {
                        GameObject.Destroy(underlays[i].gameObject);
                    }

                    underlay = underlays[0];

                    underlay.UpdateUnderlay(parentViewManager);
                });
            }
            else
            {
                // If it already exists, update it.
                underlay.UpdateUnderlay(parentViewManager);
            }
        }

        #endregion

        // Instance methods
        void Awake()
        {
            if (_shouldUnderlayBottomDialog)
            {
                // With the flag set, one open dialog is enough for the underlay. Without it, the
                // underlay appears only once a second dialog is open, so a lone bottom dialog has
                // none.
                _dialogUnderlayCount = 1;
            }
            else
            {
                _dialogUnderlayCount = 2;
            }
        }

        private void UpdateUnderlay(ViewManager parentViewManager)
        {
            var dialogs = parentViewManager.GetViewComponentsList<IDialog>();

            // Iterates backwards so RemoveAt does not shift entries that are still to be checked.
            for(int i=dialogs.Count-1; i>=0; i--)
            {
                IDialog dialog = dialogs[i];
                if (dialog.DialogViewState() == ViewShowHideHelper.ViewState.ViewStateHiding ||
                    dialog.DialogViewState() == ViewShowHideHelper.ViewState.ViewStateHidden ||
                    dialog.DialogViewState() == ViewShowHideHelper.ViewState.ViewStateDismissed)
                {
                    dialogs.RemoveAt(i);
                }
            }

            IDialog topDialog = null;
            // Example: threshold 2 with dialogs A shown, B hiding and C shown. B is removed and
            // two remain, so C, the last entry, becomes the top dialog. With only A left,
            // topDialog stays null and the underlay is hidden.
            if(dialogs.Count >= _dialogUnderlayCount)
            {
                topDialog = dialogs[dialogs.Count-1];
            }

            UpdateInHierarchy(topDialog);
        }

        /// <summary>
        /// If topDialog is non-null, move this gameObject's list position directly under it and make sure the gameObject is visible.
        /// Otherwise the topDialog is null: hide this gameObject.
        /// </summary>
        private void UpdateInHierarchy(IDialog newTopDialog)
        {
            ViewShowHideHelper viewShowHideHelper = GetComponent<ViewShowHideHelper>();
            // The as cast gives null for a null dialog or for one that is not a Component; both
            // cases hide the underlay.
            Component topDialogComponent = newTopDialog as Component;
            if (topDialogComponent != null)
            {
                ViewManagerRegistry.MainViewManager.MoveBelowView(gameObject, topDialogComponent.gameObject);
                if(viewShowHideHelper != null)
                {
                    viewShowHideHelper.DoShowView();
                }
                else
                {
                    // Without a ViewShowHideHelper, the underlay is shown and hidden by attaching
                    // it to, or detaching it from, the main view manager.
                    ViewManagerRegistry.MainViewManager.AttachView(gameObject);
                }
            }
            else
            {
                if(viewShowHideHelper != null)
                {
                    viewShowHideHelper.DoHideView();
                }
                else
                {
                    ViewManagerRegistry.MainViewManager.DetachView(gameObject);
                }
            }
        }
    }
}
