/*
 * Handles a social gift redeemed at the given time and reports success.
 */
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.GameContext;

namespace Belsavel.Puzzle
{
	public interface IPuzzleSocialGiftManager
	{
		bool HandleGiftRedeemed(int time);
	}
}
