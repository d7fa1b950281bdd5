/*
 * Step that advances once the player selects a boost. Entering subscribes ActionCompleted to
 * BoostSelected, and exiting removes it. While the step is active, ValidBoostSelected accepts a
 * bonus type only if BoostController.Instance.HasFreeItem returns true for it; every touch and
 * move is still rejected by the base checks.
 */
using Belsavel.Core.Protobuf;

namespace Belsavel.Game
{
    public class TutorialActionSelectBoost : TutorialAction
    {
        public TutorialActionSelectBoost()
        {
        }

        public override void SetupWithMessage(ProtobufMessage message_)
        {                
		}

        public override void OnStepEnter(AppPuzzleBoard board)
		{
			TutorialAction.BoostSelected += ActionCompleted;         
		}

        public override void OnStepExit(AppPuzzleBoard board)
        {
        	CleanUp();                  	
        }

        public override TutorialActionType ActionType()
        {
        	return TutorialActionType.TutorialActionTypeSelectPowerUp;
        }

        public override bool ValidBoostSelected(BonusType bonusType)
        {
            return BoostController.Instance.HasFreeItem(bonusType);
        }

        public override void CleanUp()
		{
			TutorialAction.BoostSelected -= ActionCompleted; 
		}        
    }
}
