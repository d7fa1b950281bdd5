/*
 * Row controller for the friend picker. It holds one profile and its row index, and reports
 * checkbox changes to the parent controller using that index.
 */
namespace Belsavel.Puzzle
{
    using Belsavel.Core;
    using Belsavel.Social;
    using Belsavel.Core.GameContext;

    public class PuzzleSocialRowController
    {
        public PuzzleSocialController parentController;
        public IFBUserProfile profile;
        public int index;

        public PuzzleSocialRowController()
        {
        }
        
        public void RowSelected(bool selected)
        {
            this.parentController.RowSelected(this.index, selected);
        }
    }
}
