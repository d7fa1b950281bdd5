namespace Belsavel.CellBoard
{
	/// <summary>
	/// Construction state of a cell's building: its timing and the cost to finish it at once.
	/// </summary>
	public interface ICellBuildingModel
	{
		string BuildingItemName { get; }
		string BuildingItemImageName { get; }
		long MatureTime { get; }
		long BuildStartTime { get; }
		long TimeLeft { get; }
		long Maturity { get; }
		long TimeElapsed { get; }
		int FertilizeCost { get; }
		int FertilizeCurrencyMissing { get; }
		bool IsBuilding { get; }
		bool FertilizeBuilding();
	}
}
