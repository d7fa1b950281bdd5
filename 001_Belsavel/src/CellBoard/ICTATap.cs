namespace Belsavel.CellBoard
{
	/// <summary>
	/// Told when a tappable call-to-action icon is tapped.
	/// </summary>
	public interface ICTATap
	{
		void OnCTATap();
	}
}
