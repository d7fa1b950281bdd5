// G7: energy comes back over time, counts down to the next unit, and infinite energy lasts its time.
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Energy;
using Xunit;

namespace Belsavel.Tests.Meta
{
    public class EnergyTests : MetaWorld
    {
        [Fact]
        public void G7_EnergyRegeneratesUpToItsMaximum()
        {
            EnergyManager energy = EnergyManager.Instance;
            energy.AddToEnergy(-3, false);
            Assert.Equal(2, energy.Energy());
            Assert.InRange(energy.TimeUntilNextEnergy(), 599, 600);
            Assert.InRange(energy.TimeUntilFullEnergy(), 1799, 1800);

            TimeUtils.timeSkew = 1250;
            Assert.Equal(4, energy.Energy());
            Assert.InRange(energy.TimeUntilNextEnergy(), 549, 550);

            TimeUtils.timeSkew = 5000;
            Assert.Equal(5, energy.Energy());
            Assert.Equal(0, energy.TimeUntilFullEnergy());
        }

        [Fact]
        public void InfiniteEnergyLastsItsTimeThenRefills()
        {
            EnergyManager energy = EnergyManager.Instance;
            energy.AddToEnergy(-5, false);
            energy.StartInfiniteEnergy(3600);
            Assert.True(energy.IsInfiniteEnergyActive());
            Assert.InRange(energy.TimeUntilInfiniteEnergyStop(), 3599, 3600);
            Assert.Single(Queued<InfiniteEnergyChangeEventMessage>());

            TimeUtils.timeSkew = 3601;
            Assert.False(energy.IsInfiniteEnergyActive());
            Assert.Equal(5, energy.Energy());
            Assert.Equal(2, Queued<InfiniteEnergyChangeEventMessage>().Count);
        }
    }
}
