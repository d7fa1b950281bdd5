/*
 * Runs the daily bonus dialog. A notice is taken in, the dialog is queued with the presentation
 * manager, then built and filled with a row of day cells from a pool, and the cash reward is
 * handed out when the player collects. Setting the notice lowers the cash display adjustment by
 * the bonus. The view raises it again by the reward's count when collection ends and then hides
 * the dialog. Dismissal clears the pool, the queued entry and the notice.
 */
using UnityEngine;
using Belsavel.UI;
using static Belsavel.UI.Snapshotter;
using Belsavel.Core;
using Belsavel.DisplayNotice.UI;
using Belsavel.Rewards;

namespace Belsavel.DisplayNotice
{
    public class DailyBonusNoticeViewController : INoticeViewController, IViewControllerPoolDelegate<DailyBonusDayCellViewController>, IViewEventSubscriber, IViewShowBeginSubscriber, IViewDismissSubscriber
    {
        private DailyBonusNoticeMessage _notice;
        private DailyBonusNoticeView _view;
        private Dialog _dialog;
        private ViewControllerPool<DailyBonusDayCellViewController> _dayCellViewControllerPool;

        public DailyBonusNoticeViewController()
        {
            _dayCellViewControllerPool = new ViewControllerPool<DailyBonusDayCellViewController>(this);
        }
        
        public void SetNoticeMessage( INoticeMessage inputMessage )
        {
            // A message of another type gives null here, and the cash adjustment is then skipped.
            _notice = inputMessage as DailyBonusNoticeMessage;
            if(_notice != null)
            {
                AdjustCashDisplay(_notice.bonusAmount);
            }
        }

        private void AdjustCashDisplay(int bonusAmount)
        {
            // DailyBonusNoticeView.AnimateCollect raises this value again by the reward's count.
            // With a bonus of 500 the value drops by 500 now and rises once collection finishes.
            Belsavel.Core.UserInfoDisplayAdjustmentValues.Instance.AdjustmentValueForCash -= bonusAmount;
        }

        public void Present ( ViewPresentation type )
        {
            // ShowView is queued rather than called, so the presentation manager decides when the
            // dialog is built. OnViewDismiss later removes this same delegate.
            ViewPresentationManager.Instance.Push (ShowView, type);
        }

        private void ShowView ()
        {
            MainCanvasSnapshotter.PauseAndDisplay();

            // The dialog is built in the callback, so _dialog and _view stay null until it runs.
            ViewManagerRegistry.MainViewManager.Create<Dialog>( "DailyBonusDialog", ( dialog ) =>
            {
                _dialog = dialog;
                DailyBonusNoticeView view = _dialog.GetComponent<DailyBonusNoticeView>();
                view.Configure(new DailyBonusNoticeViewConfig
                {
                   controller = this,
                    message = _notice
                });
                _view = view;

                // Configure runs and the subscription is made before Show. By the time
                // OnViewShowBegin refreshes the pool, _view and _notice are set and the cells can
                // read the days container and the streak count.
                _dialog.SubscribeToViewEvents(this);

                _dialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
                _dialog.GetOrAddComponent<SnapshotRemovalBehavior> ();
                _dialog.Show();    
            });

        }

        public void OnViewShowBegin(GameObject view)
        {
            // Refresh builds or reuses PoolCount day cells through MakePoolableViewController and
            // ConfigurePoolableViewController.
            _dayCellViewControllerPool.Refresh();
        }

        public void OnViewDismiss(GameObject view)
        {
            _dayCellViewControllerPool.Clear();
            if(ViewPresentationManager.Instance != null)
            {
                // Instance is checked first because it may already be null when the dialog goes
                // away.
                ViewPresentationManager.Instance.Remove(ShowView);
            }
            // Any later read of _notice, such as CollectBonus or the pool callbacks, sees null
            // after this point.
            _notice = null;

            view.GetComponent<Dialog>().UnsubscribeToViewEvents(this);
        }

        public DailyBonusDayCellViewController MakePoolableViewController(int index)
        {
            // Pool indexes start at 0 and days start at 1, so index 0 becomes day 1 and the last
            // of PoolCount cells is day PoolCount.
            return new DailyBonusDayCellViewController(_view.DaysContainer, "DailyBonusDayCell",_notice.dailyBonusCount, index + 1);
        }

        public void ConfigurePoolableViewController(DailyBonusDayCellViewController viewController, int index)
        {
            // A reused cell gets the same values a new one would, so it shows the current streak
            // and its own day number.
            viewController.currentDayNumber = _notice.dailyBonusCount;
            viewController.dayNumber = index + 1;
        }

        public int PoolCount
        {
            get
            {
                // The number of day cells comes from the shared constants' maximum daily bonus
                // count, not from the notice.
                return GameContextModel<Belsavel.Core.AppConstants.ISharedConstants, Belsavel.Core.AppConstants.SharedConstants>.Instance.MaxDailyBonusCount;
            }
        }
        
        public void CollectBonus()
        {
            var amount = _notice.bonusAmount;
            var reward = new Belsavel.Rewards.CashReward(amount);
            // The target rect comes back through the callback and may be null. AnimateCollect
            // passes it on unchanged, and the view falls back to crediting at once.
            InteractiveRewardManager.Instance.positionFinder.FindTargetRectForReward(reward, AnimateCollect);
        }
        
        private void AnimateCollect(Rect? targetRect)
        {
            var amount = _notice.bonusAmount;
            // A fresh reward is built from the same bonusAmount rather than kept from
            // CollectBonus, so this only reads _notice.
            var reward = new Rewards.CashReward(amount);

            _view.AnimateCollect(reward, targetRect);
        }

        public void DismissDialog()
        {
            if(_dialog != null)
            {
                // Hiding the dialog leads to OnViewDismiss, which clears the pool and the notice.
                _dialog.Hide();
            }
        }
    }
}
