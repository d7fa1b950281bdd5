/*
 * Game mode for board design that keeps a static set of typed listeners alongside the base class
 * machinery. Each override calls the base first, which raises GameMode's global events and
 * instance broadcasts, and then does its own work. Entering clears the selection, creates a
 * SelectionDisabler and raises OnBoardDesignModeEntered. Leaving disposes the disabler before
 * OnBoardDesignModeWillLeave. Static listeners are told last in every step.
 */
using Belsavel.InputHandling;
using UnityEngine;
using System;
using System.Collections.Generic;

namespace Belsavel.GameModes
{
    public class BoardDesignMode : GameMode, ISelectionMode
    {
        public static event Action OnBoardDesignModeEntered = delegate { };
        public static event Action OnBoardDesignModeDidLeave = delegate { };
        public static event Action OnBoardDesignModeWillLeave = delegate { };

        protected SelectionDisabler _selectionDisabler;

        public virtual string SelectionMode { get { return "BoardDesignMode"; } }

        /// <summary>
        /// Shared by all BoardDesignMode instances, and the HashSet ignores a second add of the
        /// same listener. A listener that adds or removes itself during one of the loops below
        /// makes the enumeration throw InvalidOperationException.
        /// </summary>
        private static HashSet<IGameModeListener> _listeners = new HashSet<IGameModeListener>();

        public static void AddListener(IGameModeListener<BoardDesignMode> listener)
        {
            _listeners.Add(listener);
        }

        public static void RemoveListener(IGameModeListener<BoardDesignMode> listener)
        {
            _listeners.Remove(listener);
        }

        public override void WillEnterGameMode(){
            base.WillEnterGameMode();

            foreach (var listener in _listeners)
            {
                listener.WillEnterGameMode();
            }
        }

        public override void DidEnterGameMode()
        {
            base.DidEnterGameMode();

            // resets selection
            Singleton<SelectionManager>.Instance.Deselect();

            // Reuses an existing disabler if enter runs twice without a leave in between.
            if (_selectionDisabler == null)
                _selectionDisabler = new SelectionDisabler(this);

            OnBoardDesignModeEntered();

            foreach (var listener in _listeners)
            {
                listener.DidEnterGameMode();
            }
        }

        public override void WillLeaveGameMode()
        {
            base.WillLeaveGameMode();

            // The null check lets leave run even when enter never created a disabler.
            if (_selectionDisabler != null)
            {
                _selectionDisabler.Dispose();
                _selectionDisabler = null;
            }

            OnBoardDesignModeWillLeave();

            foreach (var listener in _listeners)
            {
                listener.WillLeaveGameMode();
            }
        }

        public override void DidLeaveGameMode()
        {
            base.DidLeaveGameMode();

            OnBoardDesignModeDidLeave();

            foreach (var listener in _listeners)
            {
                listener.DidLeaveGameMode();
            }
        }

    }
}
