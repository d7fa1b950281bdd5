/*
 * Wraps plain Actions in presentation actions so callers can push views onto, or remove them from,
 * ViewPresentationManager.
 */
using System;

namespace Belsavel.UI
{
    public static class ViewPresentationManagerExtensions
    {
        public static void Push(this ViewPresentationManager presentationManager, Action action, ViewPresentation type)
        {
            var act = new PresentViewAction(action);
            presentationManager.Push(act, type);
        }

        /// <summary>
        /// Useful to make sure a view is only shown once by making it unique to type
        /// </summary>
        public static void PushUnique<T>(this ViewPresentationManager viewPresentationManager, Action action, ViewPresentation type)
        {
            // Any two UniquePresentViewAction<T> with the same T are equal, so this push is
            // dropped while one is stacked or queued.
            UniquePresentViewAction<T> uniqueViewPresentationAction = new UniquePresentViewAction<T>(action);
            viewPresentationManager.Push(uniqueViewPresentationAction, type);
        }

        public static IPresentationAction Remove(this ViewPresentationManager presentationManager, Action action)
        {
            // The new wrapper is only a lookup key; the stored match, or null, is returned.
            var act = new PresentViewAction(action);
            return presentationManager.Remove(act);
        }

    }

}
