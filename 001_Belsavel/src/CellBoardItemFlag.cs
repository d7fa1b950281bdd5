namespace Belsavel.Items
{
    /// <summary>
    /// Bits of CellBoardItemMessage.flags.
    /// </summary>
    [System.Flags]
    public enum CellBoardItemFlag : uint
    {
        IsLoot = 1,
        IsStorable = 2,
        IsNonSellable = 4,
        IsNonMovable = 8
    }
}
