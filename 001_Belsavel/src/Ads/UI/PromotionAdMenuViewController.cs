/*
 * Builds and runs a dialog that lists promoted apps in a table. Present queues ShowView with the
 * presentation manager. ShowView creates the dialog asynchronously, fills dataRows from the
 * promotion model, hands this controller to the view and subscribes to the dialog's events. The
 * table then asks this controller for the cell count, the cell size and each cell, and every cell
 * is filled from dataRows by index. OnViewDismiss undoes the queueing and subscription and drops
 * the rows.
 */
using Belsavel.Core;
using Belsavel.Core.API;
using Belsavel.UI;
using static Belsavel.UI.Snapshotter;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;

namespace Belsavel.Ads.UI 
{
    public class PromotionAdMenuViewController : ITableViewDataSource, IViewEventSubscriber, IViewDismissSubscriber 
    {

        #region ViewCell configuration

        /// <summary>
        /// Everything one row view's Configure receives; controller is set in ShowView to the
        /// controller that built the row.
        /// </summary>
        public class PromotionAdMenuRowViewConfig
        {
            public PromotionAdMenuViewController controller;
            public PromotionAdMenuItem adItem;
            public Sprite sprite;
            /// <summary>
            /// installed comes from a launcher check made once while the rows are built, not
            /// refreshed later.
            /// </summary>
            public bool installed = false;
            public bool appInstalledByUser = false;
        }

        #endregion

        #region public methods

        /// <summary>
        /// Nothing is shown here; the manager runs ShowView later, and OnViewDismiss removes the
        /// same delegate.
        /// </summary>
        public static void Present(PromotionAdMenuViewController controller, ViewPresentation type)
        {
            Singleton<ViewPresentationManager>.Instance.Push(controller.ShowView, type);
        }

        #endregion

        #region ITableViewDataSource implementation

        /// <summary>
        /// dataRows is null after OnViewDismiss, so a table queried after dismissal reports zero
        /// cells.
        /// </summary>
        int ITableViewDataSource.GetNumberOfCellsForTableView(TableViewBase tableView) 
        {
            if (dataRows == null) {
                return 0;
            }

            return dataRows.Count;
        }

        /// <summary>
        /// Every row has the same size, taken from the public cellSize field.
        /// </summary>
        Vector2 ITableViewDataSource.GetSizeForCellInTableView(TableViewBase tableView, int index) 
        {
            return cellSize;
        }
        
        /// <summary>
        /// A pooled cell with this id is reused and configured at once; otherwise an empty
        /// RectTransform object is returned right away and SetupRow runs only when the prefab load
        /// calls back, so the cell may be blank briefly.
        /// </summary>
        GameObject ITableViewDataSource.GetCellForIndexInTableView(TableViewBase tableView, int index) 
        {
            string rowId = "S8NetworkRowView";
            GameObject view = tableView.GetReusableCell(rowId);
            if (view == null) {
                view = new GameObject(rowId, typeof(RectTransform));
                PrefabLoader.InstantiateOnObject(view, "S8NetworkRowView", (loadedObject) => {
                    SetupRow(view, index);
                }, string.Empty);
            } else {
                SetupRow(view, index);
            }
            
            return view;
        }

        /// <summary>
        /// Order matters: the queued ShowView is removed first so it cannot present again, then
        /// dialog events stop, then row sprites are destroyed and the list is dropped.
        /// </summary>
        public void OnViewDismiss(GameObject view)
        {
            if (Singleton<ViewPresentationManager>.Instance != null) {
                Singleton<ViewPresentationManager>.Instance.Remove(ShowView);
            }

            _dialog.UnsubscribeToViewEvents(this);
            
            for (int index = 0; index < dataRows.Count; index++) {
                UnityEngine.Object.Destroy(dataRows[index].sprite);
            }

            dataRows.Clear();
            dataRows = null;
        }

        #endregion

        /// <summary>
        /// Creates and displays the menu
        /// </summary>
        private void ShowView()
        {
            // Reference captured by the creation callback and stored as each row's controller.
            PromotionAdMenuViewController self = this;
            MainCanvasSnapshotter.PauseAndDisplay();
            // Creation is asynchronous: _dialog, the rows and the view are all set up inside this
            // callback, so LaunchOrInstall depends on it having run.
            ViewManagerRegistry.MainViewManager.Create<Dialog>("S8NetworkDialog", (dialog) => {
                _dialog = dialog;

                if (GameContextModel<PromotionAdsMessage, PromotionAds>.Instance.HasMenu) {
                    foreach (PromotionAdMenuItem menuItem in GameContextModel<PromotionAdsMessage, PromotionAds>.Instance.Menu.MenuItems) {
                        // Items missing a title, description, install button text or icon URL get
                        // no row; for example, 3 menu items with one lacking IconImageUrl give 2
                        // rows.
                        if (menuItem.Title != null && menuItem.Description != null && menuItem.InstallButtonText != null) {
                            if (menuItem.IconImageUrl != null) {
                                PromotionAdsLauncher launcher = _dialog.GetComponent<PromotionAdsLauncher>();

                                dataRows.Add(new PromotionAdMenuRowViewConfig
                                {
                                    controller = self,
                                    adItem = menuItem,
                                    sprite = null,
                                    installed = launcher.CheckAppInstalled(menuItem.AppHandler, false),
                                    appInstalledByUser = menuItem.AppInstalledByUser,
                                });
                            }
                        }
                    }
                }

                PromotionAdMenuView baseView = dialog.gameObject.GetComponent<PromotionAdMenuView>();
                // dataRows is complete before the view is configured with this controller.
                baseView.Configure(this);

                // This subscription is what lets OnViewDismiss run; it is undone there.
                dialog.SubscribeToViewEvents(this);
                
                dialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
                dialog.GetOrAddComponent<SnapshotRemovalBehavior>();
                dialog.Show();
            });
        }

        /// <summary>
        /// Setups the row.
        /// </summary>
        /// <param name="cell">Cell.</param>
        /// <param name="index">Index.</param>
        private void SetupRow(GameObject cell, int index)
        {
            // Covers a prefab load that finishes after dismissal has set dataRows to null.
            if (cell == null || dataRows == null) {
                return;
            }

            // Searches inactive children too and takes the first row view; a cell without one is
            // left unconfigured.
            PromotionAdMenuRowView rowView = cell.GetComponentsInChildren<PromotionAdMenuRowView>(true).GetFirst<PromotionAdMenuRowView>();
            if (rowView == null) {
                return;
            }

            rowView.Configure(dataRows[index]);
        }

        /// <summary>
        /// Launch the specified app(if installed). Otherwise, install.
        /// </summary>
        /// <param name="adMenuItem">Ad menu item.</param>
        public void LaunchOrInstall(PromotionAdMenuItem adMenuItem) {
            // Uses the launcher on the dialog, so it needs ShowView's callback to have set
            // _dialog.
            _dialog.GetComponent<PromotionAdsLauncher>().LaunchOrInstall(adMenuItem.AppHandler, adMenuItem.InstallUrl);
        }

        private Dialog _dialog;

        /// <summary>
        /// Public and never set here; it stays the zero vector unless a caller assigns it.
        /// </summary>
        public Vector2 cellSize;

        /// <summary>
        /// Starts empty, is filled in ShowView and becomes null in OnViewDismiss.
        /// </summary>
        private List<PromotionAdMenuRowViewConfig> dataRows = new List<PromotionAdMenuRowViewConfig>();
    }
}
