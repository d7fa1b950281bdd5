/*
 * Fills a scrolling collection view with profiles that the loadData delegate supplies once, keeps
 * track of which row indices are ticked, and turns the ticked set into a list of Fbuid strings for
 * sendAction. Present queues ShowView with the presentation manager. ShowView picks the portrait
 * or landscape prefab, creates the dialog and subscribes this controller to its view events. An
 * orientation change sets _isRotating, so the dismiss event presents the controller again in the
 * new layout. _selectedIndices is not reset by that cycle, so the reopened rows get their ticks
 * back.
 */
using System;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Social;
using UnityEngine;
using Belsavel.UI;

namespace Belsavel.Puzzle
{
    public class PuzzleSocialController : ICollectionElementDataProvider<IFBUserProfile>,
        ICollectionElementCallbackSubscriber,
        ICollectionViewDataProvider,
        IViewEventSubscriber, IViewShowBeginSubscriber, IViewHideBeginSubscriber, IViewDismissSubscriber
    {
        // Client code for configuration.
        // loadData provides the data to the controller and delegate is responsible for filling the provided `data` parameter.
        public Action<List<IFBUserProfile>> loadData;
        public bool shouldRotate;
        public string prefabName;
        public string landscapePrefabName;
        public string rowPrefabName;
        public string landscapeRowPrefabName;

        public Action<List<string>> sendAction;
        public Action inviteAction;

        public Vector2 cellSize;

        List<IFBUserProfile> _data;
        /// <summary>
        /// Loads lazily: the first read creates the list and has loadData fill it, and later reads
        /// reuse it until Clear nulls _data. loadData must therefore be assigned before the first
        /// count, data or HasData request.
        /// </summary>
        List<IFBUserProfile> _Data
        {
            get
            {
                if (_data == null)
                {
                    _data = new List<IFBUserProfile>();
                    loadData(_data);
                }
                return _data;
            }
            set { _data = value; }
        }

        // Control variables
        PuzzleSocialView _socialView;
        Dialog _dialog;
        /// <summary>
        /// Holds indices into _Data. Because it is a set, ticking a row twice counts once, which
        /// keeps the Count == _Data.Count test for select-all accurate.
        /// </summary>
        HashSet<int> _selectedIndices = new HashSet<int>();
        bool _isRotating;

        #region View management
        public static void Present(PuzzleSocialController controller, ViewPresentation presentationType)
        {
            Singleton<ViewPresentationManager>.Instance.Push(controller.ShowView, presentationType);
        }

        void ShowView()
        {
            var prefabName = this.prefabName;
            if (shouldRotate)
            {
                // For example, with shouldRotate set and the game in landscape,
                // landscapePrefabName is used; without shouldRotate, prefabName is always used.
                prefabName = DeviceUtils.IsGamePortraitOrientation() ? this.prefabName : this.landscapePrefabName;
            }

            Belsavel.UI.Snapshotter.MainCanvasSnapshotter.PauseAndDisplay();
            // The callback runs once the dialog exists. _socialView is only assigned here, so size
            // queries and selection updates need this step to have happened first.
            ViewManagerExtensions.Create<Dialog>(ViewManagerRegistry.MainViewManager, prefabName, delegate ( Dialog dialog )
            {
                _dialog = dialog;
                _dialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
                _dialog.GetOrAddComponent<SnapshotRemovalBehavior>();

                _socialView = _dialog.gameObject.GetComponent<PuzzleSocialView>();
                _dialog.SubscribeToViewEvents(this);
                _dialog.Show();
                AddListeners();
            });
        }

        void AddListeners()
        {
            if (shouldRotate)
            {
                Singleton<DeviceOrientationEventManager>.Instance.DeviceOrientationChanged += OnDeviceOrientationChanged;
            }
        }

        void RemoveListeners()
        {
            if (shouldRotate)
            {
                Singleton<DeviceOrientationEventManager>.Instance.DeviceOrientationChanged -= OnDeviceOrientationChanged;
            }
        }

        void OnDeviceOrientationChanged()
        {
            _dialog.GetOrAddComponent<DialogHideWithoutAnimation>();
            // OnViewDismiss reads this flag to present the dialog again instead of just closing.
            _isRotating = true;
        }

        #endregion

        #region ICollectionViewDataProvider
        public int GetElementsCount()
        {
            return _Data.Count;
        }

        public string GetElementName(int index)
        {
            if (shouldRotate)
            {
                // The row prefab follows the orientation at the moment each row is set up, by the
                // same rule ShowView uses.
                return DeviceUtils.IsGamePortraitOrientation() ? this.rowPrefabName : this.landscapeRowPrefabName;
            }
            else
            {
                return this.rowPrefabName;
            }
        }

        public string GetStandinName(int index)
        {
            return "----------";
        }

        public Size GetElementSize(int index)
        {
            // The size is taken from the view's layout, so it needs _socialView, which is only set
            // after ShowView's callback.
            return new Size(_socialView.Layout.cellSize.x, _socialView.Layout.cellSize.y);
        }

        public Size GetElementMinSize(int index)
        {
            return new Size(_socialView.Layout.cellSize.x, _socialView.Layout.cellSize.y);
        }

        public int GetElementFlexibleWidth(int index)
        {
            return 0;
        }

        public int GetElementFlexibleHeight(int index)
        {
            return 0;
        }

        public void OnSetupElement(ICollectionViewElement element)
        {
            PuzzleSocialRowView row = element as PuzzleSocialRowView;
            if (row == null)
            {
                return;
            }
            int rowIndex = row.Index;
            IFBUserProfile data = GetElementData(rowIndex);

            if (data == null)
            {
                return;
            }

            PuzzleSocialRowController rowController = new PuzzleSocialRowController();
            rowController.parentController = this;
            rowController.profile = data;
            rowController.index = rowIndex;
            row.Configure( rowController );
            // Rows are set up again whenever they are created, so the tick comes from
            // _selectedIndices rather than from the row itself.
            row.ToggleCheckbox(_selectedIndices.Contains(rowIndex));
        }

        public void OnCleanupElement(ICollectionViewElement element)
        {
            //Nothing to clean up now
        }

        public IFBUserProfile GetElementData(int index)
        {
            // Only the upper bound is checked. Past the end this returns null, and OnSetupElement
            // then leaves the row unconfigured.
            if (index >= _Data.Count)
            {
                return null;
            }
            return _Data[index];
        }
        #endregion

        #region IViewEventSubscriber
        public void OnViewShowBegin(GameObject view)
        {
            if (_socialView != null)
            {
                _socialView.Configure( this );
            }
        }

        public void OnViewHideBegin(GameObject view)
        {
            RemoveListeners();
        }

        public void OnViewDismiss(GameObject view)
        {
            if (Singleton<ViewPresentationManager>.Instance != null)
            {
                // Drops the queued ShowView so that a new Present adds a fresh entry.
                Singleton<ViewPresentationManager>.Instance.Remove(ShowView);
            }
            _dialog.UnsubscribeToViewEvents(this);

            if (_isRotating)
            {
                // The controller keeps _data and _selectedIndices, so the new dialog shows the
                // same list and the same ticks.
                Present(this, ViewPresentation.Immediate);
                _isRotating = false;
            }
        }

        #endregion

        public void RowSelected(int index, bool selected)
        {
            if (selected)
            {
                _selectedIndices.Add(index);
            }
            else
            {
                _selectedIndices.Remove (index);
            }
            // Example: with 3 friends and 2 ticked, ticking the third makes the count 3, which
            // equals 3, so select-all turns on. Unticking any row turns it off again.
            _socialView.ToggleSelectAll(_selectedIndices.Count == _Data.Count);
        }

        public void SelectAllTapped(PuzzleSocialRowView[] rows, bool selected)
        {
            // Ticking select-all always applies. Unticking it clears the selection only when every
            // row was ticked. For example, with 5 friends and 4 ticked, a false call changes
            // nothing.
            if ((selected == true) || ((selected == false) && (_selectedIndices.Count == _Data.Count)))
            {
                if (selected)
                {
                    for (int i = 0; i < _Data.Count; i++)
                    {
                        _selectedIndices.Add(i);
                    }
                }
                else
                {
                    _selectedIndices.Clear();
                }
                // Only the rows passed in are updated. Rows set up later read _selectedIndices in
                // OnSetupElement.
                foreach (PuzzleSocialRowView row in rows)
                {
                    row.ToggleCheckbox(selected);
                }
            }
        }

        public void SendButtonTapped()
        {
            List<string> userIds = new List<string>();
            // HashSet enumeration order is unspecified, so the ids need not follow row order.
            foreach (int index in _selectedIndices)
            {
                userIds.Add(_Data[index].Fbuid);
            }
            // Nothing is sent when no row is ticked or when no sendAction is set.
            if ((userIds.Count > 0) && (sendAction != null))
            {
                sendAction(userIds);
            }
        }

        public void InviteButtonTapped()
        {
            if (inviteAction != null)
            {
                inviteAction();
            }
        }

        public void Clear()
        {
            // The next _Data read calls loadData again.
            _data = null;
            _selectedIndices.Clear();
        }

        public bool HasData()
        {
            // This reads _Data, so it triggers the first load when nothing has been loaded yet.
            return !(_Data.IsEmpty());
        }
    }
}
