/*
 * Game mode for editing a placed item that ends itself when the board changes. Entering clears the
 * selection, creates a SelectionDisabler, notifies the static listeners and then subscribes to
 * GameContextController.OnGameContextUpdated. Leaving unsubscribes first, then disposes the
 * disabler and notifies the listeners.
 */
using Belsavel.InputHandling;
using Belsavel.Core.GameContext;
using System.Collections.Generic;

namespace Belsavel.GameModes
{
    public class EditableItemEditMode : GameMode, ISelectionMode
    {
        protected SelectionDisabler _selectionDisabler;

        public virtual string SelectionMode { get { return "EditableItemEditMode"; } }

        private static HashSet<IGameModeListener> _listeners = new HashSet<IGameModeListener>();

        public static void AddListener(IGameModeListener<EditableItemEditMode> listener)
        {
            _listeners.Add(listener);
        }

        public static void RemoveListener(IGameModeListener<EditableItemEditMode> listener)
        {
            _listeners.Remove(listener);
        }

        public override void WillEnterGameMode()
        {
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
            Singleton<SelectionManager>.Instance.SelectObject(null);

            // Enter and leave must alternate. Each enter builds a fresh disabler, and WillLeave
            // disposes it without a null check, so leaving without entering throws
            // NullReferenceException.
            _selectionDisabler = new SelectionDisabler(this);

            foreach (var listener in _listeners)
            {
                listener.DidEnterGameMode();
            }

            GameContextController.OnGameContextUpdated += HandleOnGameContextUpdated;
        }

        public override void WillLeaveGameMode()
        {
            // Detaching before anything else keeps the board handler from running during the rest
            // of the leave steps.
            GameContextController.OnGameContextUpdated -= HandleOnGameContextUpdated;

            base.WillLeaveGameMode();
            _selectionDisabler.Dispose();
            _selectionDisabler = null;

            foreach (var listener in _listeners)
            {
                listener.WillLeaveGameMode();
            }
        }

        public override void DidLeaveGameMode()
        {
            base.DidLeaveGameMode();
            foreach (var listener in _listeners)
            {
                listener.DidLeaveGameMode();
            }
        }

        private void HandleOnGameContextUpdated(Dictionary<string, object> updatedKeys)
        {
            // Only updates that include the "Board" key end the mode. For example, an update with
            // keys "Board" and "Score" disables it, while one with only "Score" is ignored.
            if (!updatedKeys.ContainsKey("Board"))
            {
                return;
            }

            Singleton<GameModeManager>.Instance.DisableGameMode<EditableItemEditMode>();
        }
    }
}
