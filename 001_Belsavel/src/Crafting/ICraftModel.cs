/*
 * Starts a craft by id, fertilizes it, and reports its maturity, elapsed and remaining time, and
 * fertilize cost.
 */
namespace Belsavel.Crafting {
	public interface ICraftModel {
		bool StartCraft(int craftId);
		bool Fertilize();
		int CraftMaturity{get;}
		int CraftTimeElapsed{get;}
		int CraftTimeRemaining{get;}
		int FertilizeCost{get;}
	}

}
