namespace Belsavel.OrderEntityComponentSystem
{
	/// <summary>
	/// A part of an S8 entity, looked up on the entity by its type.
	/// </summary>
	public interface IS8Component
	{
	}
}
