/*
 * Step that waits for a tutorial dialog to close. Entering subscribes ActionCompleted to
 * DialogClosed, which TutorialDialogController raises when its popup finishes hiding. Exiting
 * unsubscribes, so later dialogs do not advance the tutorial again.
 */
using Belsavel.Core.Protobuf;

namespace Belsavel.Game
{
    public class TutorialActionDialog : TutorialAction
    {
        public TutorialActionDialog()
        {
        }

        public override void SetupWithMessage(ProtobufMessage message_)
        {
		}

        public override void OnStepEnter(AppPuzzleBoard board)
		{
			TutorialAction.DialogClosed += ActionCompleted;
		}

        public override void OnStepExit(AppPuzzleBoard board)
        {
        	CleanUp();
        }

        public override TutorialActionType ActionType()
        {
        	return TutorialActionType.TutorialActionTypeShowTooltip;
        }

        public override void CleanUp()
		{
			TutorialAction.DialogClosed -= ActionCompleted;
		}
    }
}
