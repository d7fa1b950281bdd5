namespace Belsavel.GameEditor
{
    /// <summary>
    /// A recipe's plate (RecipeAmountMessage.plate): 0 is none, then the plate kinds counted from 1 as
    /// TileSlotPropertyPlateMessage.count counts them.
    /// </summary>
    public enum Plate
    {
        NoPlate = 0,
        NormalPlate = 1,
        SilverPlate = 2,
        GoldPlate = 3,
        HolidayPlate = 4
    }
}
