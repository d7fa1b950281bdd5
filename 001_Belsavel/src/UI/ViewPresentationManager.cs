using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using UnityEngine;

namespace Belsavel.UI
{
    /// <summary>
    /// ViewPresentationManager controls when and in what order to show views.
    /// When you call Push, based on their type, it will be put in the correct queue. When the new view's type is Immediate, 
    /// it will be put in the stack and show up immediately. If the new view is Background, it will be put in the background queue, and hidden until 
    /// all the Immediate views are gone. Every time you push a new view, we insert it to the last place of the inserted views. For example, if you 
    /// push 3 views [0, 1, 2] into the stack, you will see 2, 1, 0, you should always see the newest view.
    /// Each view comes with a <see cref="Belsavel.UI.ViewTypePriority"/>. It will be used when you insert a new view into background queue. For example, 
    /// you already have [(2, 0), (1, 1), (0, 2)] in the backround queue, and you push a view [(3, 3)] into it, you will get [(3, 0), (2, 1), (1, 2), (0, 3)].
    /// </summary>
    public class ViewPresentationManager : Singleton<ViewPresentationManager>, IViewPresentationManager
    {
        #region IViewPresentationManager implementation

        /// <summary>
        /// Find an action based on the type.
        /// When type is Immediate, it will be searched in the stack, when type is Background, it will be searched in the queue.
        /// </summary>
        /// <param name="action">Action.</param>
        /// <param name="type">Type.</param>
        IPresentationAction IViewPresentationManager.Find(IPresentationAction action, ViewPresentation type)
        {
            switch (type)
            {
                case ViewPresentation.Immediate:
                    {
                        int index = _stack.IndexOf(action);
                        if (index != -1)
                            return _stack[index];
                        break;
                    }

                case ViewPresentation.Background:
                    {
                        int index = _queue.IndexOf(action);
                        if (index != -1)
                            return _queue[index];
                        break;
                    }
            }
            return null;
        }

        #endregion
        #region Initialization
        /*
         * Why we implemented our own initialization?
         * We have observerd a strange behavior from Unity. Even we start ViewPresentationManager with the highest order, the object we started can still execute functions before
         * ViewPresentationManager. This behavior makes the whole process undefined and have bunch of bugs, however, because the function we have executed is very simple which just
         * push few views into the manager, so the error seems to be minor. Unifortunaly, this is not always true. There are more complicated UIs pushing views through OnEnable, the
         * compelx callstack is causing lots of bugs.
         * After we know this, we changed back to restrict the order of execution. But the textcontentview doesn't work since the text isn't known to the size controller
         * when it's enabled. We removed the size controller on the item on that view which solves this problem. 
         */ 
        void Awake()
        {
            GameContextController.OnGameContextUpdated += HandleGameContextUpdated;
        }

        void OnEnable()
        {
            ProcessNext();
        }
       
        void Reset()
        {
            this._queuedViewsPendingProcessing = 0;
            this._pauseBackgroundViewPresentationCount = 0;
            _stack.Clear();
            _queue.Clear();
            _eventSubscribers.Clear();

            this._backgroundDelayCoroutine = null;
            this._processNextCoroutine = null;
            StopAllCoroutines();
        }

        void OnDisable()
        {
            StopBackgroundCoroutine();
            StopProcessNextCoroutine();
        }

        protected override void OnDestroy()
        {
            GameContextController.OnGameContextUpdated -= HandleGameContextUpdated;
            Reset();
            base.OnDestroy();
        }
        void OnLevelWasLoaded(int level)
        {
            _isInitialized = false;
            Reset();
        }

        void HandleGameContextUpdated(Dictionary<string, object> updatedKeys)
        {
            if (updatedKeys.ContainsKey("Board"))
            {
                Reset();
            }                                
        }
        #endregion

        #region IViewPresentationManager implementation
        /// <summary>
        /// Push the specified presentViewAction and type.
        /// </summary>
        /// <param name="presentViewAction">Present view action.</param>
        /// <param name="type">Type.</param>
        public void Push(IPresentationAction presentViewAction, ViewPresentation type)
        {
            // Check if should push this action.
            if (!presentViewAction.ShouldPushAction(this))
                return;

            SendPushingNotifications(presentViewAction);
            SubscribeToOthersIfNecessary(presentViewAction);

            switch (type)
            {
                case ViewPresentation.Immediate:
                    // Insert at the beginning
                    _stack.Insert(0, presentViewAction);
                    StopBackgroundCoroutine();
                    break;

                case ViewPresentation.Background:
                    // Track number of child queued views
                    this._queuedViewsPendingProcessing++;
                    InsertBackgroundAction(presentViewAction);
                    if (presentViewAction == _queue.GetFirst())
                        StopBackgroundCoroutine();
                    // InsertBackgroundAction from beginning until find the one with smaller priority is smaller than me, insert to that place.
                    break;
            }

            ProcessNext();
        }

        /// <summary>
        /// Remove the specified action.
        /// </summary>
        /// <param name="action">Action.</param>
        public IPresentationAction Remove(IPresentationAction action)
        {
            IPresentationAction foundAction = null;

            int indexTmp;
            indexTmp = _stack.IndexOf(action); // if not found the return -1
            if (indexTmp != -1)
            {
                foundAction = _stack[indexTmp];
                _stack.RemoveAt(indexTmp);
            }

            if (foundAction == null)
            {
                indexTmp = _queue.IndexOf(action);
                if (indexTmp != -1)
                {
                    foundAction = _queue[indexTmp];
                    _queue.RemoveAt(indexTmp);
                    if (indexTmp == 0)
                        StopBackgroundCoroutine();
                }
            }

            // No matter it'se a currently showing action, or a queued action, remove it.
            if (foundAction != null)
            {
                UnsubscribeToOthersIfNecessary(foundAction);
                SendRemovingNotifications(foundAction);
                ProcessNext();
            }

            return foundAction;
        }

        /// <summary>
        /// Initialize this instance.
        /// </summary>
        public void Initialize()
        {
            _isInitialized = true;
            ProcessNext();
        }

        /// <summary>
        /// Returns true if the manager has views to process (in queue or active).
        /// </summary>
        /// <returns><c>true</c>, is presenting, <c>false</c> otherwise.</returns>
        public bool IsPresenting()
        {
            return this._stack.Count > 0 || this._queue.Count > 0;
        }

        /// <summary>
        /// Pauses queued view presentation.
        /// </summary>
        public void PauseBackgroundViewPresentation()
        {
            this._pauseBackgroundViewPresentationCount++;
            StopBackgroundCoroutine();
        }

        /// <summary>
        /// Resumes queued view presentation.
        /// And once the number of paused reaches 0, presentation will begin.
        /// </summary>
        /// <returns>The background view presentation.</returns>
        public void ResumeBackgroundViewPresentation()
        {
            this._pauseBackgroundViewPresentationCount--;

            if (this._pauseBackgroundViewPresentationCount < 0)
                this._pauseBackgroundViewPresentationCount = 0;

            if (this._pauseBackgroundViewPresentationCount > 0)
                return;

            ProcessNext();
        }
        #endregion

        #region Utilities
        /// <summary>
        /// Generates a string of the stack and queue for debugging purposes only
        /// </summary>
        /// <returns>string</returns>
        public override string ToString()
        {
            StringBuilder stackString = new StringBuilder("Stack:\n");

            var stackArray = _stack.ToArray();
            for (var i = 0; i < stackArray.Length; i++)
            {
                var action = stackArray[i];

                stackString.Append("[" + i + "]: " + action.PresentationAction.Method.ReflectedType.ToString() + " (" + action.ToString() + ")\n");
            }
            stackString.Append("Queue:\n");

            for (int i = 0; i < _queue.Count; i++)
            {
                var action = _queue[i];
                stackString.Append("[" + i + "]: " + action.PresentationAction.Method.ReflectedType.ToString() + " (" + action.ToString() + ")\n");
            }

            stackString.Append("Block Background Views: " + (this._pauseBackgroundViewPresentationCount > 0) + "\n");
            return stackString.ToString();
        }

        // List of actions that will get shown after the current ones
        void InsertBackgroundAction(IPresentationAction presentViewAction)
        {
            for (int i = 0; i < this._queue.Count; i++)
            {
                if (this._queue[i].CompareTo(presentViewAction) > 0)
                {
                    this._queue.Insert(i, presentViewAction);
                    return;
                }
            }
            this._queue.Add(presentViewAction);
        }

        void ProcessNext()
        {
            // Don't process if not initialized
            if (this._isInitialized && this._processNextCoroutine == null)
                this._processNextCoroutine = StartCoroutine(ProcessNextAtEndOfFrame());
        }
        #endregion

        #region Internal Processing
        void ProcessImmediateViews()
        {
            IPresentationAction presentViewAction = _stack[0];

            // Present action.
            presentViewAction.Process();
        }

        void ProcessBackgroundViews()
        {
            // If paused, don't process.
            if (this._pauseBackgroundViewPresentationCount > 0)
                return;

            IPresentationAction presentViewAction = this._queue.GetFirst();

            if (this._backgroundDelayCoroutine == null)
                this._backgroundDelayCoroutine = StartCoroutine(BackgroundDelay(presentViewAction));
        }
        #endregion

        #region Subscriptions

        void SendPushingNotifications(IPresentationAction action)
        {
            for (int i = 0; i < _eventSubscribers.Count; i++)
                _eventSubscribers[i].OnWillPushOtherAction(this, action);

            var ownSubscriber = action as IPresentationEventSubscriber;
            if (ownSubscriber != null)
                ownSubscriber.OnWillPushAction(this);
        }

        void SendRemovingNotifications(IPresentationAction action)
        {
            var ownSubscriber = action as IPresentationEventSubscriber;
            if (ownSubscriber != null)
                ownSubscriber.OnDidRemoveAction(this);

            for (int i = 0; i < _eventSubscribers.Count; i++)
                _eventSubscribers[i].OnDidRemoveOtherAction(this, action);
        }

        void SubscribeToOthersIfNecessary(IPresentationAction action)
        {
            var subscriber = action as IOtherPresentationEventSubscriber;
            if (subscriber != null)
                _eventSubscribers.Add(subscriber);
        }

        void UnsubscribeToOthersIfNecessary(IPresentationAction action)
        {
            var subscriber = action as IOtherPresentationEventSubscriber;
            if (subscriber != null)
                _eventSubscribers.Remove(subscriber);
        }
        #endregion

        #region Coroutines

        // Handles the process next coroutine
        IEnumerator ProcessNextAtEndOfFrame()
        {
            // Yield before anything else: a coroutine runs synchronously up to its first yield, and
            // finishing there would clear _processNextCoroutine before ProcessNext stores it.
            yield return new WaitForEndOfFrame();

            // Wait if there are any child queued views pending processing
            while (this._queuedViewsPendingProcessing > 0)
            {
                // Track number of child queued views
                this._queuedViewsPendingProcessing--;
                yield return new WaitForEndOfFrame();
            }

            // Clear coroutine reference
            this._processNextCoroutine = null;

            if (_stack.Count > 0)
            {
                ProcessImmediateViews();
            }
            else if (_queue.Count > 0)
            {
                ProcessBackgroundViews();
            }
        }

        // Handles the background delay coroutine
        IEnumerator BackgroundDelay(IPresentationAction action)
        {
            yield return new WaitForSeconds(action.BackgroundDelay);
            // Clear coroutine reference
            this._backgroundDelayCoroutine = null;
            // Remove from background queue
            this._queue.Remove(action);
            // Add to view stack
            this._stack.Insert(0, action);
            // Continue processing next
            ProcessNext();
        }
        #endregion

        #region Coroutine Management
        void StopProcessNextCoroutine()
        {
            if (this._processNextCoroutine != null)
                StopCoroutine(this._processNextCoroutine);
            this._processNextCoroutine = null;
        }

        void StopBackgroundCoroutine()
        {
            if (this._backgroundDelayCoroutine != null)
                StopCoroutine(this._backgroundDelayCoroutine);
            this._backgroundDelayCoroutine = null;
        }
        #endregion

        #region Private members
        private Coroutine _backgroundDelayCoroutine;
        private Coroutine _processNextCoroutine;
        private bool _isInitialized;
        private int _queuedViewsPendingProcessing;
        private int _pauseBackgroundViewPresentationCount;
        private List<IPresentationAction> _stack = new List<IPresentationAction>();
        private List<IPresentationAction> _queue = new List<IPresentationAction>();
        private List<IOtherPresentationEventSubscriber> _eventSubscribers = new List<IOtherPresentationEventSubscriber>(); // retains List of all other PresentationActions
        #endregion
    }

}
