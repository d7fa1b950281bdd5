/*
 * Builds a protobuf ConstructablePart from a part id and a quantity.
 */
using Belsavel.Core.Protobuf;

namespace Belsavel.Items
{
	public interface IConstructablePartFactory
	{
		ConstructablePart MakeConstructablePart(int partId, int quantity);
	}
}
