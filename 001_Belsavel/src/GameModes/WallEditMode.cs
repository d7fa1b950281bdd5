/*
 * Game mode for wall editing that follows the ground edit mode's pattern. Entering clears the
 * selection, creates a SelectionDisabler and raises OnWallEditModeEntered. WillLeave disposes the
 * disabler and raises OnWallEditModeWillLeave, and DidLeave raises OnWallEditModeDidLeave. The
 * static tileId is shared by all instances and is not read here.
 */
using Belsavel.InputHandling;
using System;

namespace Belsavel.GameModes
{
    public class WallEditMode : GameMode, ISelectionMode
    {
        public static event Action OnWallEditModeEntered = delegate { };
        public static event Action OnWallEditModeWillLeave = delegate { };
        public static event Action OnWallEditModeDidLeave = delegate { };

        public static int tileId;

        private SelectionDisabler _selectionDisabler;

        public string SelectionMode
        {
            get
            {
                return "WallEditMode";
            }
        }

        public override void DidEnterGameMode()
        {
            base.DidEnterGameMode();

            // resets selection
            Singleton<SelectionManager>.Instance.SelectObject(null);

            _selectionDisabler = new SelectionDisabler(this);
            OnWallEditModeEntered();
        }

        public override void WillLeaveGameMode()
        {
            base.WillLeaveGameMode();
            // Disposed without a null check, so WillLeave must follow a DidEnter or it throws
            // NullReferenceException.
            _selectionDisabler.Dispose();
            _selectionDisabler = null;

            OnWallEditModeWillLeave();
        }

        public override void DidLeaveGameMode()
        {
            base.DidLeaveGameMode();

            OnWallEditModeDidLeave();
        }
    }
}
