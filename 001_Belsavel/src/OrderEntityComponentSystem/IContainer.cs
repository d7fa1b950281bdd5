/*
 * Exposes the object of type T that an implementer wraps.
 */
namespace Belsavel.OrderEntityComponentSystem
{
	public interface IContainer<T>
	{
		T GetContainedObject();
	}
}
