// G7: energy comes back over time (the server's recovery time) at a start that follows the map's, counts down to the next
// unit, and infinite energy lasts its time; once it ends the HUD shows the count again.
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Energy;
using Belsavel.Tests.Start;
using Belsavel.UI;
using Xunit;

namespace Belsavel.Tests.Meta
{
    public class EnergyTests : MetaWorld
    {
        [Fact]
        public void G7_StartedAgainFromTheMapEnergyRegeneratesUpToItsMaximum()
        {
            StartAgain();
            EnergyManager energy = EnergyManager.Instance;
            // This is the number of seconds one energy unit takes to come back. Every time bound
            // below is a multiple of it.
            int recovery = Constants.energyRecoveryTime;
            // The energy goes from full (5, as the last asserts show) down to 2, leaving three
            // units to recover.
            energy.AddToEnergy(-3, false);
            Assert.Equal(2, energy.Energy());
            // InRange allows one second for real time spent while the test runs.
            Assert.InRange(energy.TimeUntilNextEnergy(), recovery - 1, recovery);
            // Three missing units take three recovery periods to come back.
            Assert.InRange(energy.TimeUntilFullEnergy(), 3 * recovery - 1, 3 * recovery);

            // timeSkew moves the game clock forward. After 2·recovery + 50 seconds, two units are
            // back (2 → 4) and 50 seconds of the next one have passed, so the next unit is
            // recovery − 50 away, less up to one more second.
            TimeUtils.timeSkew = 2 * recovery + 50;
            Assert.Equal(4, energy.Energy());
            Assert.InRange(energy.TimeUntilNextEnergy(), recovery - 51, recovery - 50);

            // Four periods are more than the three needed, so energy stops at its maximum of 5 and
            // the time until full energy is 0.
            TimeUtils.timeSkew = 4 * recovery;
            Assert.Equal(5, energy.Energy());
            Assert.Equal(0, energy.TimeUntilFullEnergy());
        }

        [Fact]
        public void InfiniteEnergyLastsItsTimeThenRefills()
        {
            EnergyManager energy = EnergyManager.Instance;
            // The energy goes from 5 to 0. It only comes back as full energy when infinite energy
            // ends.
            energy.AddToEnergy(-5, false);
            energy.StartInfiniteEnergy(3600);
            Assert.True(energy.IsInfiniteEnergyActive());
            Assert.InRange(energy.TimeUntilInfiniteEnergyStop(), 3599, 3600);
            // Starting infinite energy queues one event. Its end queues a second one, which is
            // checked after the skew.
            Assert.Single(Queued<InfiniteEnergyChangeEventMessage>());

            // The clock moves one second past the 3600-second duration.
            TimeUtils.timeSkew = 3601;
            Assert.False(energy.IsInfiniteEnergyActive());
            Assert.Equal(5, energy.Energy());
            Assert.Equal(2, Queued<InfiniteEnergyChangeEventMessage>().Count);
        }

        [Fact]
        public void TheHUDShowsTheEnergyAgainOnceInfiniteEnergyStartedAtFullEnergyEnds()
        {
            EnergyManager energy = EnergyManager.Instance;
            // Adding 5 at full energy still shows "5", so the HUD count stays at the maximum.
            energy.AddToEnergy(5, false);
            // The label is the FontController of the HUD's _energyAmountText. Each wait below
            // polls its text across frames.
            FontController label = ViewManagerRegistry.NamedViewManager("HUDCanvas").GetChildInstance("HUDRootView").transform.Find("_energyAmountText").GetComponent<FontController>();
            Assert.True(GameRun.RunUntil(() => label.text == "5"), "the HUD does not show full energy");
            energy.StartInfiniteEnergy(3600);
            // While infinite energy is active, the label shows the infinity sign instead of a
            // count.
            Assert.True(GameRun.RunUntil(() => label.text == "\u221e"), "the HUD does not show infinite energy");

            TimeUtils.timeSkew = 3601;
            Assert.True(GameRun.RunUntil(() => label.text == "5"), "the HUD still shows infinite energy");
        }
    }
}
