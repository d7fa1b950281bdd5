/*
 * Local board mode that switches board-level UI on and off. Entering deselects and enables CTAs,
 * interactive rewards and progress bars through static calls, and leaving disables them. Its
 * SelectionMode is the empty string.
 */
using Belsavel.InputHandling;
using System;
using Belsavel.CellBoard;
using Belsavel.Rewards;

namespace Belsavel.GameModes
{
    public class LocalBoardMode : GameMode, ISelectionMode
    {
        public static event Action OnLocalBoardModeDidEnter = delegate { };
        public static event Action OnLocalBoardModeWillLeave = delegate { };

        protected SelectionDisabler _selectionDisabler;

        public virtual string SelectionMode
        {
            get
            {
                return string.Empty;
            }
        }

        public override void DidEnterGameMode()
        {
            base.DidEnterGameMode();

            Singleton<SelectionManager>.Instance.Deselect();

            CTABehaviour.EnableCTAs();
            InteractiveReward.EnableInteractiveRewards();
            ProgressBarView.EnableProgressBars();

            OnLocalBoardModeDidEnter();
        }
       
        public override void DidLeaveGameMode()
        {
            base.DidLeaveGameMode();

            CTABehaviour.DisableCTAs();
            InteractiveReward.DisableInteractiveRewards();
            ProgressBarView.DisableProgressBars();

            // Despite its name, this event is raised from DidLeaveGameMode, after the base leave
            // steps and the disable calls.
            OnLocalBoardModeWillLeave();
        }
    }
}
