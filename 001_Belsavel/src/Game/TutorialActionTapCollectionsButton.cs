/*
 * Step that advances when the collections button is pressed. Entering subscribes ActionCompleted
 * to CollectionButtonPressed, which is raised through OnCollectionButtonPressed, and exiting
 * removes the handler. It keeps the base checks, so it rejects every touch, move and boost choice
 * and blocks input.
 */
using Belsavel.Core.Protobuf;

namespace Belsavel.Game
{
    public class TutorialActionTapCollectionsButton : TutorialAction
    {
        public TutorialActionTapCollectionsButton()
        {
        }

        public override void SetupWithMessage(ProtobufMessage message_)
        {
		}

        public override void OnStepEnter(AppPuzzleBoard board)
		{
			TutorialAction.CollectionButtonPressed += ActionCompleted;
		}

        public override void OnStepExit(AppPuzzleBoard board)
        {
        	CleanUp();
        }

        public override TutorialActionType ActionType()
        {
        	return TutorialActionType.TutorialActionTypeTapCollectionsButton;
        }

        public override void CleanUp()
		{
			TutorialAction.CollectionButtonPressed -= ActionCompleted; 
		}                
    }
}
