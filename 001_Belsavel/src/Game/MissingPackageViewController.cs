/*
 * Presents the missing-package dialog through ViewPresentationManager and does the work behind it:
 * starting a package download (or the server manifest download it depends on), reporting download
 * state, reloading the world map and hiding the dialog. packageName and worldMapController are
 * public fields that must be set before the view calls in.
 */
namespace Belsavel.Game
{
    using UnityEngine;
    using System;
    using Belsavel.Core;
    using Belsavel.Core.GameContext;
    using Belsavel.UI;


    public class MissingPackageViewController : IViewEventSubscriber, IViewDismissSubscriber
    {
        public string packageName;
        public WorldMapController worldMapController;
        
        private Dialog _dialog = null;
        
        public static void Present(MissingPackageViewController controller, ViewPresentation presentationType)
        {
            // ShowView is queued with the presentation manager rather than called directly;
            // OnViewDismiss removes that same entry.
            ViewPresentationManager.Instance.PushUnique<MissingPackageViewController>(controller.ShowView, presentationType);
        }

        private void ShowView()
        {
            Snapshotter.MainCanvasSnapshotter.PauseAndDisplay();

            ViewManagerRegistry.MainViewManager.Create<Dialog>("MissingPackageDialog", delegate(Dialog dialog)
            {
                _dialog = dialog;

                _dialog.GetOrAddComponent<AndroidBackNoOpBehavior>();
                _dialog.GetOrAddComponent<SnapshotRemovalBehavior>();

                MissingPackageView dialogView = dialog.gameObject.GetComponent<MissingPackageView>();
                dialogView.Configure(this);

                _dialog.Show();
                // Subscribing here is what makes OnViewDismiss run when the dialog closes.
                _dialog.SubscribeToViewEvents(this);
            });

        }

        public void ReloadPackage()
        {
            // Without a loaded manifest only the manifest is requested; this method queues the
            // package only on a later press made once the manifest is loaded.
            if (AssetManager.Instance.HasLoadedServerManifest)
            {
                PackageManager.Instance.AddPackageNameAndStartDownloading(packageName);
            }
            else
            {
                AssetManager.Instance.DownloadServerManifest();
            }
        }

        /*
            returns whether the package is currently downloading or not.
        */
        public bool IsPackageDownloading()
        {
            if (AssetManager.Instance.HasLoadedServerManifest)
            {
                return PackageManager.Instance.IsDownloading(packageName);
            }
            else if (String.IsNullOrEmpty(AssetManager.Instance.InitializeErrorMessage))
            {
                // No manifest and no initialization error counts as still downloading. A non-empty
                // error returns false, which ends the view's polling.
                return true;
            }
            return false;
        }
        
        /*
            returns whether the package is already downloaded or not.
        */
        public bool IsPackageDownloaded()
        {
            return PackageManager.Instance.IsDownloaded(packageName);
        }
        
        public void ReloadMap()
        {
            worldMapController.ReloadMap();
        }
        
        public bool IsMapReloading()
        {
            return worldMapController.IsLoadingMap();
        }
        
        public void Hide()
        {
            _dialog.Hide();
        }

        public void OnViewDismiss(GameObject view)
        {

            if (ViewPresentationManager.Instance != null)
            {
                ViewPresentationManager.Instance.Remove(ShowView);
            }
            // Unsubscribes even when the presentation manager is already gone.
            _dialog.UnsubscribeToViewEvents(this);
        }
        
    }
}
