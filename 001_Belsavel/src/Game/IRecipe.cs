namespace Belsavel.Game
{
	/// <summary>
	/// A recipe on the board: the goal a baby asks for.
	/// </summary>
	public interface IRecipe
	{
	}
}
