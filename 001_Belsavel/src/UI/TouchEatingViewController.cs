/*
 * Shows and hides a shared view that eats touches, placed above or below the other views of the
 * main view manager. Present asks the manager to reuse or create the view named TouchEatingView.
 * When the callback delivers it, the view is stored, shown, and moved to the top or bottom
 * according to the blocking type. Dismiss hides it and drops the reference.
 */
using Belsavel.Core;

namespace Belsavel.UI
{
    public class TouchEatingViewController
    {
        private Type _blockingType;
        private ReusableView _touchEatingView;

        public enum Type
        {
            AboveUI,
            BelowUI
        }

        public TouchEatingViewController(Type blockingType)
        {
            _blockingType = blockingType;
        }

        public bool IsViewShown
        {
            get
            {
                // Becomes true only after the manager's callback has run, so it can still read
                // false right after Present if that callback has not fired yet.
                return _touchEatingView != null;
            }
        }
 
        public static void Present(TouchEatingViewController controller)
        {
            controller.ShowView();
        }
 
        private void ShowView() {
            ViewManagerRegistry.MainViewManager.ReuseOrCreate<ReusableView>("TouchEatingView", reusableView =>
                {
                    _touchEatingView = reusableView;
                    _touchEatingView.Show();
                    switch(_blockingType)
                    {
                        case TouchEatingViewController.Type.AboveUI:
                            ViewManagerRegistry.MainViewManager.MoveToTop(_touchEatingView.gameObject);
                            break;
                        case TouchEatingViewController.Type.BelowUI:
                            ViewManagerRegistry.MainViewManager.MoveToBottom(_touchEatingView.gameObject);
                            break;
                        default:
                            break;
                    }
                }
            );
        }
 
        public void Dismiss()
        {
            if(IsViewShown)
            {
                _touchEatingView.Hide(); 
                // Clearing the reference makes a repeated Dismiss do nothing.
                _touchEatingView = null;
            }
        }
    }
}
