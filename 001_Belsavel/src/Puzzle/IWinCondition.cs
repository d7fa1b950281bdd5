/*
 * A puzzle goal that can be marked complete, queried and reset.
 */
namespace Belsavel.Puzzle
{
	public interface IWinCondition
	{
		void CompleteGoal();
		bool ReachedGoal();
		
		void Reset();
	}
}
