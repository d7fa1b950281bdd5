namespace Belsavel.CellBoard
{
	/// <summary>
	/// An editable item that also sits on a grid, such as a cell or a wall decoration.
	/// </summary>
	public interface IEditableGridItem : IEditableItem, IGridObject
	{
	}
}
