namespace Belsavel.Energy
{
    /// <summary>
    /// Interface classes that need to interact with energy must implement.
    /// </summary>
    public interface IEnergyManager
    {
        int Energy();
        int MaxEnergy();
        /// <summary>
        /// allowOverMax lets a gain push energy past MaxEnergy.
        /// </summary>
        int AddToEnergy(int change, bool allowOverMax);
        /// <summary>
        /// Both of these give time left until energy is restored.
        /// </summary>
        int TimeUntilNextEnergy();
        int TimeUntilFullEnergy();
    }
}
