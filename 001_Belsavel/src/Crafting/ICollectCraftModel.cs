/*
 * Exposes a single craft collection call that returns a bool.
 */
using Belsavel.ErrorHandling;

namespace Belsavel.Crafting {

    public interface ICollectCraftModel {

        bool CollectCraft();
    }

} // end namespace Belsavel.Crafting
