/*
 * A collection element that knows its index.
 */
namespace Belsavel.UI
{
	public interface ICollectionViewElement
	{	
		int Index { get; set; }
	}
}
