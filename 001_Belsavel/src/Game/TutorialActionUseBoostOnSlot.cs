/*
 * Step that requires a boost to be used on one slot, named by a
 * TutorialActionUseBoostOnSlotMessage. Only that slot passes ValidBoostSlotSelected. Completion
 * goes through Tutorial.TransitionOnBoostUsed with the boost that was used, not through
 * ActionCompleted.
 */
using Belsavel.Core.Protobuf;

namespace Belsavel.Game
{
    public class TutorialActionUseBoostOnSlot : TutorialAction
    {
        public TutorialActionUseBoostOnSlotMessage message;
        public TutorialActionUseBoostOnSlot()
        {
        }

        public override void SetupWithMessage(ProtobufMessage message_)
        {
            // A message of another type throws InvalidCastException; until this runs, message is
            // null and ValidBoostSlotSelected would throw.
            message = (TutorialActionUseBoostOnSlotMessage)message_;
        }

        public override void OnStepEnter(AppPuzzleBoard board)
        {
            TutorialAction.BoostUsedOnSlot += ActionCompletedForBoost;
        }

        public override void OnStepExit(AppPuzzleBoard board)
        {
            CleanUp();
        }

        public override TutorialActionType ActionType()
        {
            return TutorialActionType.TutorialActionTypeUseSlotPowerUp;
        }

        public override bool ValidBoostSlotSelected(TileSlot slot)
        {
            if (slot.X == message.slotX && slot.Y == message.slotY)
            {
                return true;
            }
            return false;
        }

        public override void CleanUp()
        {
            TutorialAction.BoostUsedOnSlot -= ActionCompletedForBoost;
        }

        void ActionCompletedForBoost(IBoost boost)
        {
            Tutorial.TransitionOnBoostUsed(boost);
        }
    }
}
