/*
 * Game mode for ground editing that acts after the base steps. Entering clears the selection,
 * creates a SelectionDisabler and raises OnGroundEditModeEntered. WillLeave disposes the disabler
 * and raises OnGroundEditModeWillLeave, and DidLeave raises OnGroundEditModeDidLeave. tileId is a
 * static field shared by all instances and is not read here.
 */
using Belsavel.InputHandling;
using System;

namespace Belsavel.GameModes
{
    public class GroundEditMode : GameMode, ISelectionMode
    {
        public static event Action OnGroundEditModeEntered = delegate { };
        public static event Action OnGroundEditModeWillLeave = delegate { };
        public static event Action OnGroundEditModeDidLeave = delegate { };

        public static int tileId;

        private SelectionDisabler _selectionDisabler;

        public string SelectionMode
        {
            get
            {
                return "GroundEditMode";
            }
        }

        public override void DidEnterGameMode()
        {
            base.DidEnterGameMode();

            // resets selection
            Singleton<SelectionManager>.Instance.SelectObject(null);

            _selectionDisabler = new SelectionDisabler(this);
            OnGroundEditModeEntered();
        }

        public override void WillLeaveGameMode()
        {
            base.WillLeaveGameMode();
            // There is no null check, so WillLeave requires a prior DidEnter; otherwise it throws
            // NullReferenceException.
            _selectionDisabler.Dispose();
            _selectionDisabler = null;

            OnGroundEditModeWillLeave();
        }

        public override void DidLeaveGameMode()
        {
            base.DidLeaveGameMode();

            OnGroundEditModeDidLeave();
        }
    }
}
