/*
 * Step that plays the collections animation and advances when it finishes. Entering subscribes
 * ActionCompleted to CollectionAnimationFinished and then raises PlayCollectionAnimation; exiting
 * removes the handler.
 */
using Belsavel.Core.Protobuf;

namespace Belsavel.Game
{
    public class TutorialActionPlayCollectionsAnimation : TutorialAction
    {
        public TutorialActionPlayCollectionsAnimation()
        {
        }

        public override void SetupWithMessage(ProtobufMessage message_)
        {
		}

        public override void OnStepEnter(AppPuzzleBoard board)
		{
			// Subscribe before starting the animation, so a finish reported during
			// StartCollectionAnimation is still caught.
			TutorialAction.CollectionAnimationFinished += ActionCompleted;
            TutorialAction.StartCollectionAnimation();
		}

        public override void OnStepExit(AppPuzzleBoard board)
        {
        	CleanUp();        	
        }

        public override TutorialActionType ActionType()
        {
        	return TutorialActionType.TutorialActionTypePlayCollectionsAnimation;
        }

        public override void CleanUp()
		{
			TutorialAction.CollectionAnimationFinished -= ActionCompleted;
		}        
    }
}
