namespace Belsavel.CellBoard
{
	/// <summary>
	/// Bits of CellMessage.flags.
	/// </summary>
	[System.Flags]
	public enum CellMessageFlags
	{
		Fertilized = 0x01,
		Watered = 0x02,
		JustConstructed = 0x04,
		Prepping = 0x08,
		IsBoardAssetCell = 0x10,
		IsLocked = 0x20
	}
}
