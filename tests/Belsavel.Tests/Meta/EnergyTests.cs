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
            Assert.Equal(600, energy.TimeUntilNextEnergy());
            Assert.Equal(1800, energy.TimeUntilFullEnergy());

            TimeUtils.timeSkew = 1250;
            Assert.Equal(4, energy.Energy());
            Assert.Equal(550, energy.TimeUntilNextEnergy());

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
            Assert.Equal(3600, energy.TimeUntilInfiniteEnergyStop());
            Assert.Single(Queued<InfiniteEnergyChangeEventMessage>());

            TimeUtils.timeSkew = 3601;
            Assert.False(energy.IsInfiniteEnergyActive());
            Assert.Equal(5, energy.Energy());
            Assert.Equal(2, Queued<InfiniteEnergyChangeEventMessage>().Count);
        }
    }
}
