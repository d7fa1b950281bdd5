/*
 * Step that requires the player to swap two specific tiles given by a TutorialActionSwapMessage.
 * SetupWithMessage must run first, because every other method reads message. Entering subscribes
 * two SwapMade handlers and turns off the tutorial overlay on both target slots. Touches are
 * limited to those two slots, and a move is valid only if it swaps exactly those slots in either
 * order. After the swap, BlockInput switches to true.
 */
using Belsavel.Core.Protobuf;

namespace Belsavel.Game
{
    public class TutorialActionSwap : TutorialAction
    {
        public TutorialActionSwapMessage message;
        /// <summary>
        /// False until this step's swap is made; nothing in this class sets it back to false.
        /// </summary>
        bool _blockInput;

        public TutorialActionSwap()
        {
        }

        public override void SetupWithMessage(ProtobufMessage message_)
        {
			this.message = (TutorialActionSwapMessage)message_;
		}

        public override void OnStepEnter(AppPuzzleBoard board)
		{
			// Handlers run in subscription order, so Tutorial.Transition is called before
			// _blockInput is set.
			TutorialAction.SwapMade += ActionCompleted;
			TutorialAction.SwapMade += SwapActionCompleted;
			TileSlot tileSlot1 = board.SlotAtPosition<TileSlot>(this.message.slot1X, this.message.slot1Y);
			TileSlot tileSlot2 = board.SlotAtPosition<TileSlot>(this.message.slot2X, this.message.slot2Y);
			
			//disable slot overlays
			tileSlot1.SetTutorialOverlayEnabled(false);
			tileSlot2.SetTutorialOverlayEnabled(false);
		}

        public override void OnStepExit(AppPuzzleBoard board)
        {
        	CleanUp();
		}

        public override TutorialActionType ActionType()
        {
        	return TutorialActionType.TutorialActionTypeSwapTiles;
        }

        public override bool ValidTouch(TileSlot slot)
		{
			if(this.message.slot1X == slot.X && this.message.slot1Y == slot.Y)
			{
				return true;
			}
			
			if(this.message.slot2X == slot.X && this.message.slot2Y == slot.Y)
			{
				return true;
			}
			
			return false;
			
		}	
		
		/// <summary>
		/// Example: with slot1 at (2,3) and slot2 at (2,4), both [(2,3),(2,4)] and [(2,4),(2,3)]
		/// pass, and any array whose length is not 2 fails.
		/// </summary>
		public override bool ValidMove(TileSlot[] tileSlotsSwapped)
		{
			if(tileSlotsSwapped.Length != 2)
			{
				return false;
			}
			
			TileSlot slot1 = tileSlotsSwapped[0];
			TileSlot slot2 = tileSlotsSwapped[1];
			
			if(this.message.slot1X == slot1.X && this.message.slot1Y == slot1.Y 
			&& this.message.slot2X == slot2.X && this.message.slot2Y == slot2.Y)
			{
				return true;
			}
		
			if(this.message.slot1X == slot2.X && this.message.slot1Y == slot2.Y 
			&& this.message.slot2X == slot1.X && this.message.slot2Y == slot1.Y)
			{
				return true;
			}
			
			return false;
		}

        public override void CleanUp()
		{
			TutorialAction.SwapMade -= ActionCompleted;
			TutorialAction.SwapMade -= SwapActionCompleted;			
		}

        public override bool BlockInput()
        {
            return _blockInput;
        }

        void SwapActionCompleted()
        {
            _blockInput = true;
        }
    }
}
