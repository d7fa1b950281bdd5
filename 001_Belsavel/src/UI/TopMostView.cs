/*
 * Keeps its GameObject on top of its parent ViewManager. It checks every frame and moves the
 * object back to the top whenever another view has been placed above it.
 */
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.UI
{
    public class TopMostView : MonoBehaviour
    {
        private ViewManager _parentViewManager;
        private ViewManager ParentViewManager
        {
            get
            {
                if (_parentViewManager == null)
                {
                    // Cached after the first lookup, because Update reads it every frame.
                    _parentViewManager = ViewManager.GetParentViewManager(transform);
                }
                return _parentViewManager;
            }
        }

        private void Update()
        {
            if (!ParentViewManager.IsTopView(gameObject))
            {
                ParentViewManager.MoveToTop(gameObject);
            }
        }
    }
}
