// C8: present and dismiss views through ViewPresentationManager, ViewManager, dialogs and the Android back button.
using System;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.UI;
using UnityEngine;
using Xunit;

namespace Belsavel.Tests.Core
{
    public class ViewPresentationTests : IDisposable
    {
        private readonly ViewManager _mainCanvas;
        private readonly ViewPresentationManager _presentation;

        public ViewPresentationTests()
        {
            PlayerLoop.Reset();
            // The canvas is named with the registry's main view manager name; ShownDialog looks
            // for presented dialogs under this ViewManager.
            _mainCanvas = new GameObject(ViewManagerRegistry.MainViewManagerName, typeof(RectTransform)).AddComponent<ViewManager>();
            // The manager is a shared singleton, so each test's constructor initializes it again.
            _presentation = ViewPresentationManager.Instance;
            _presentation.Initialize();
            // Dialogs put an underlay beneath themselves.
            var underlay = new GameObject("Dialog Underlay", typeof(RectTransform));
            underlay.AddComponent<DialogUnderlay>();
            // Puts one underlay into the object pool under the name "Dialog Underlay".
            ObjectPool.Instance.AddObject(underlay, "Dialog Underlay", 1);
        }

        public void Dispose()
        {
            PlayerLoop.Reset();
        }

        // The dialog "prefab" waits in the object pool, where PrefabLoader takes it from.
        private static void PoolDialog(string prefabName)
        {
            // A RectTransform, Dialog and MessageView are what the test dialogs need here; one
            // copy is pooled under the prefab name.
            var dialog = new GameObject(prefabName, typeof(RectTransform));
            dialog.AddComponent<Dialog>();
            dialog.AddComponent<MessageView>();
            ObjectPool.Instance.AddObject(dialog, prefabName, 1);
        }

        /// <summary>
        /// Returns the dialog only once it exists under the canvas, is active and its show/hide
        /// helper is idle, so it has finished showing. Otherwise it returns null.
        /// </summary>
        private Dialog ShownDialog(string name)
        {
            GameObject view = _mainCanvas.GetChildInstance(name);
            return view != null && view.activeSelf
                && view.GetComponent<ViewShowHideHelper>().CurrentState == ViewShowHideHelper.ViewState.ViewStateIdle
                ? view.GetComponent<Dialog>() : null;
        }

        [Fact]
        public void ImmediateDialogShowsFirstAndTheBackgroundQueueRunsWhenItIsDismissed()
        {
            PoolDialog("MessageDialog");
            var shown = new List<string>();
            bool okPressed = false;
            // The background action is queued before the dialog, yet it must wait for the
            // Immediate dialog.
            _presentation.Push(() => shown.Add("background"), ViewPresentation.Background);
            var message = new MessageViewController("Title", "Text", okCallback: () => okPressed = true);
            MessageViewController.Present(message, ViewPresentation.Immediate);

            Assert.True(PlayerLoop.RunUntil(() => ShownDialog("MessageDialog") != null, 120));
            // Thirty more frames prove the background action stays blocked while the dialog is up.
            PlayerLoop.RunFrames(30);
            Assert.Empty(shown);
            Assert.True(_presentation.IsPresenting());

            // Pressing OK runs okCallback and dismisses the dialog, which lets the background
            // queue run.
            message.OkPressed();
            Assert.True(PlayerLoop.RunUntil(() => shown.Count == 1, 60));
            Assert.True(okPressed);
            // Two frames let the hidden dialog leave the canvas.
            PlayerLoop.RunFrames(2);
            Assert.Null(_mainCanvas.GetChildInstance("MessageDialog"));
        }

        [Fact]
        public void BackgroundActionsRunByPriorityAfterTheImmediateStackEmpties()
        {
            var order = new List<int>();
            var blocker = new TestAction(0, order);
            // Priority 0 pushed as Immediate blocks every Background action until it is removed.
            _presentation.Push(blocker, ViewPresentation.Immediate);
            // Pushed in the order 5, 1, 3 and processed lowest first. After the blocker goes, 1
            // runs. Removing 1 and the still-queued 3 leaves 5.
            _presentation.Push(new TestAction(5, order), ViewPresentation.Background);
            _presentation.Push(new TestAction(1, order), ViewPresentation.Background);
            _presentation.Push(new TestAction(3, order), ViewPresentation.Background);
            PlayerLoop.RunFrames(10);
            // Only the blocker has run; the three background actions wait.
            Assert.Equal(new[] { 0 }, order);

            // Each processed action stays on the stack until it is removed, like a shown view.
            _presentation.Remove(blocker);
            PlayerLoop.RunFrames(10);
            Assert.Equal(new[] { 0, 1 }, order);
            // A new instance with the same priority matches through TestAction.Equals, so Remove
            // finds the queued action without holding the original.
            _presentation.Remove(new TestAction(1, order));
            // Action 3 never ran; it is removed from the queue before its turn, so 5 runs next.
            _presentation.Remove(new TestAction(3, order));
            PlayerLoop.RunFrames(10);
            Assert.Equal(new[] { 0, 1, 5 }, order);
        }

        [Fact]
        public void ABackgroundActionRemovedDuringItsDelayIsNotPresented()
        {
            var order = new List<int>();
            // A 1-second BackgroundDelay before this action would be presented.
            _presentation.Push(new TestAction(1, order, 1f), ViewPresentation.Background);
            PlayerLoop.RunFrames(10);
            _presentation.Remove(new TestAction(1, order));
            PlayerLoop.RunFrames(120);
            Assert.Empty(order);
            // Nothing is left presenting after the removed action.
            Assert.False(_presentation.IsPresenting());
        }

        [Fact]
        public void BackButtonHidesADismissableDialogButNotABlockingOne()
        {
            PoolDialog("MessageDialog");
            PoolDialog("BlockingDialog");
            MessageViewController.Present(new MessageViewController("T", "M"));
            Assert.True(PlayerLoop.RunUntil(() => ShownDialog("MessageDialog") != null, 120));

            // The Escape key is what the back button maps to.
            Input.PressKey(KeyCode.Escape);
            // A dismissable dialog hides and leaves the canvas.
            Assert.True(PlayerLoop.RunUntil(() => _mainCanvas.GetChildInstance("MessageDialog") == null, 60));

            // backButtonDismissable is false, and the dialog uses the "BlockingDialog" prefab.
            MessageViewController.Present(new MessageViewController("T", "M", "BlockingDialog", backButtonDismissable: false));
            Assert.True(PlayerLoop.RunUntil(() => ShownDialog("BlockingDialog") != null, 120));
            Input.PressKey(KeyCode.Escape);
            // Thirty frames give the back press time to act; the dialog is still shown and idle
            // afterwards.
            PlayerLoop.RunFrames(30);
            Assert.NotNull(ShownDialog("BlockingDialog"));
        }

        [Fact]
        public void ProcessingViewDismissedBeforeItShowsLeavesTheQueue()
        {
            PoolDialog("ProcessingViewDialog");
            bool backgroundShown = false;
            ProcessingViewController.Present(new ProcessingViewController("ProcessingViewDialog"));
            // Dismissed in the same frame it was presented, before it could show.
            ProcessingViewController.Dismiss();
            // Pushed after the dismissal. It runs only if the processing view left the queue and
            // no longer blocks the background.
            _presentation.Push(() => backgroundShown = true, ViewPresentation.Background);

            Assert.True(PlayerLoop.RunUntil(() => backgroundShown, 60));
            Assert.Null(_mainCanvas.GetChildInstance("ProcessingViewDialog"));
        }

        [Fact]
        public void ReplacingTheRootViewHidesAndDestroysThePreviousRoot()
        {
            var first = new GameObject("First", typeof(RectTransform)).AddComponent<RootView>();
            // ManageView puts the view under the canvas, and ReplaceRoot makes it the root. Two
            // frames let each replacement finish.
            _mainCanvas.ManageView(first.gameObject);
            first.ReplaceRoot();
            PlayerLoop.RunFrames(2);
            var second = new GameObject("Second", typeof(RectTransform)).AddComponent<RootView>();
            _mainCanvas.ManageView(second.gameObject);
            second.ReplaceRoot();
            PlayerLoop.RunFrames(2);

            Assert.Null(_mainCanvas.GetChildInstance("First"));
            Assert.True(_mainCanvas.IsTopView(second.gameObject));
            // GetViewComponent<RootView> finds the second view, so only one RootView remains under
            // the canvas.
            Assert.Same(second, _mainCanvas.GetViewComponent<RootView>());
        }

        // An action with a set priority; actions of equal priority are equal.
        private class TestAction : IPresentationAction
        {
            private readonly List<int> _order;
            private readonly float _delay;

            public TestAction(int priority, List<int> order, float delay = 0f)
            {
                Priority = priority;
                _order = order;
                _delay = delay;
            }

            public int Priority { get; private set; }
            public float BackgroundDelay { get { return _delay; } }
            /// <summary>
            /// Presenting the action calls Process, which records its priority into the shared
            /// list; the tests read that list as the run order.
            /// </summary>
            public Action PresentationAction { get { return Process; } }
            public void Process() { _order.Add(Priority); }
            /// <summary>
            /// Every push is accepted.
            /// </summary>
            public bool ShouldPushAction(IViewPresentationManager manager) { return true; }
            /// <summary>
            /// Sorts by priority ascending, so lower numbers run first.
            /// </summary>
            public int CompareTo(IPresentationAction other) { return Priority.CompareTo(other.Priority); }
            /// <summary>
            /// Equality looks only at Priority, which lets the tests remove an action through a new
            /// instance with the same priority.
            /// </summary>
            public bool Equals(IPresentationAction other) { return other != null && other.Priority == Priority; }
        }
    }
}
