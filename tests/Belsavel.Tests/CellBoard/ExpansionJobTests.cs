// B5: the board expanded: the expansion next to the board is started from its sign and, once the user owns it
// complete, finished: its slots open for buildings and its ground is laid.
using System.Linq;
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.InputHandling;
using UnityEngine;
using Xunit;

namespace Belsavel.Tests.CellBoard
{
    public class ExpansionJobTests : BoardTestBase
    {
        // A 2x2 expansion along the board's x edge (server z 1200) and one further away.
        protected override ExpansionDictionaryMessage MakeExpansions()
        {
            var expansions = new ExpansionDictionaryMessage();
            expansions.data[1] = new ExpansionMessage { expansionId = 1, x = 0, z = 10 * 120, width = 2 * 120, height = 2 * 120 };
            expansions.data[2] = new ExpansionMessage { expansionId = 2, x = 0, z = 20 * 120, width = 2 * 120, height = 2 * 120 };
            return expansions;
        }

        [Fact]
        public void BoardIsExpanded()
        {
            BootBoard();
            int started = 0;
            BoardExpansionFeatureModel.ExpansionCallback onStarted = id => started = id;
            BoardExpansionFeatureModel.OnExpansionStarted += onStarted;
            try
            {
                BoardExpansionFeature.GetActiveExpansionWithExpansionId(2).GetComponent<TappableObject>().Tap();
                Assert.Equal(0, started); // not next to the board
                BoardExpansionFeature.GetActiveExpansionWithExpansionId(1).GetComponent<TappableObject>().Tap();
                Assert.Equal(1, started);
            }
            finally
            {
                BoardExpansionFeatureModel.OnExpansionStarted -= onStarted;
            }
            Assert.False(Board.IsPositionValid(new Vector3(11, 0, 1)));

            // The game finishes it: the user owns it complete, with a patch of grass.
            SharedBoard.Instance.AddUserExpansion(new UserExpansionMessage(1, TimeUtils.Now));
            var ground = new GroundBlockMessage();
            ground.Setup(1, Grass);
            SharedBoard.Instance.Ground.groundBlocks.Add(ground);
            Preload<GroundBlock>(Grass, 4);
            Preload<WallBlock>(Fence, 20);
            Expansions.FinishUserExpansion(1);

            Assert.True(Board.IsPositionValid(new Vector3(11, 0, 1)));
            Assert.False(Board.IsPositionValid(new Vector3(12, 0, 1)));
            Assert.Equal(4, Ground.GetComponentsInChildren<GroundBlock>().Count(b => b.ExpansionId == 1));
            Cell statue = Board.CreateCell(Statue, 0, new Vector3(11, 0, 1));
            Assert.True(statue.AddItem());
        }
    }
}
