/*
 * A matchable that also exposes an integer item id.
 */
namespace Belsavel.Core {
	public interface IItemMatchable : IMatchable {

		int ItemId { get; }
	}
}
