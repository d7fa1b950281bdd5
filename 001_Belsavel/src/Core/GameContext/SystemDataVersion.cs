namespace Belsavel.Core.GameContext
{
    /// <summary>
    /// The system data version of the current game context.
    /// </summary>
    public class SystemDataVersion : GameContextModel<GameContextMessage, SystemDataVersion>
    {
        public string SDV
        {
            get { return HasData() ? Data.SystemDataVersion : null; }
        }
    }
}
