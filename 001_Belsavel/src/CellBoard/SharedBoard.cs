/*
 * Names the board of ICellMessage cells that the game context model exposes.
 */
namespace Belsavel.CellBoard
{
	public class SharedBoard : Board<ICellMessage, SharedBoard>
	{
	}
}
