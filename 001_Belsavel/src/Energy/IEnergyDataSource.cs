namespace Belsavel.Energy
{
    /// <summary>
    /// Interface classes that define features of energy must implement.
    /// </summary>
    public interface IEnergyDataSource
    {
        /// <summary>
        /// Recovery time, and the amount of energy gained each recovery step.
        /// </summary>
        int EnergyRecoveryTime();
        int EnergyIncrement();
    }
}
