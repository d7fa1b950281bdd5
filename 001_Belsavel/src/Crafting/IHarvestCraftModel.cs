/*
 * Harvests a craft; error codes come through the inherited IErrorTracker.
 */
using Belsavel.ErrorHandling;

namespace Belsavel.Crafting {

	public interface IHarvestCraftModel : IErrorTracker {

		bool HarvestCraft();

	}

}
