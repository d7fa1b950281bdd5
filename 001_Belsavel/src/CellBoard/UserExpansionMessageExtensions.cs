/*
 * Timing helpers for a user expansion. It is mature once matureTime is no later than
 * TimeUtils.Now, and complete once mature and in the Complete state. Fertilizing sets matureTime
 * to 0, which makes CanFertilize false afterwards.
 */
#region

using Belsavel.Core;

#endregion

namespace Belsavel.CellBoard
{
	public static class UserExpansionMessageExtensions
	{
		public static bool CanFertilize( this UserExpansionMessage message )
		{
			return message.matureTime > 0 && !message.IsComplete();
		}

		public static bool IsMature(this UserExpansionMessage message)
		{
			return message.matureTime <= TimeUtils.Now;
		}
		
		public static bool IsComplete( this UserExpansionMessage message )
		{
			return message.IsMature() && 
					message.ExpansionState == UserExpansionMessage.UserExpansionState.Complete;
		}

		public static void Fertilize( this UserExpansionMessage message )
		{
			message.matureTime = 0;
		}
	}
}
