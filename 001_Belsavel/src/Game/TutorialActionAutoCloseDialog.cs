/*
 * Step that finishes as soon as it is entered: it calls ActionCompleted, then raises CloseDialog
 * so listeners close the open dialog. It subscribes to nothing, so CleanUp has nothing to undo.
 */
using Belsavel.Core.Protobuf;

namespace Belsavel.Game
{
    public class TutorialActionAutoCloseDialog : TutorialAction
    {
        public TutorialActionAutoCloseDialog()
        {
        }

        public override void SetupWithMessage(ProtobufMessage message_)
        {
		}

        public override void OnStepEnter(AppPuzzleBoard board)
		{
            ActionCompleted();
            TutorialAction.StartCloseDialog();
		}

        public override void OnStepExit(AppPuzzleBoard board)
        {
        	CleanUp();
        }

        public override TutorialActionType ActionType()
        {
        	return TutorialActionType.TutorialActionTypeAutoCloseDialog;
        }

        public override void CleanUp()
		{
		}
    }
}
