using Belsavel.Core.GameContext;
namespace Belsavel.Puzzle
{
	// Passed in a message; used to determine whether or not you can claim this message as your domain
	public delegate bool IsGateHelp (ReceivedRequestMessage message);
}
