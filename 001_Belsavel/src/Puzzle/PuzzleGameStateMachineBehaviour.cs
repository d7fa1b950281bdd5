/*
 * Base for Animator state behaviours driven by a puzzle game controller, which is held in a public
 * field and read back through a direct-cast accessor.
 */
namespace Belsavel.Puzzle
{
    using UnityEngine;

    public abstract class PuzzleGameStateMachineBehaviour : StateMachineBehaviour
    {
        public IPuzzleGameController gameController;

        public T GameControllerAsType<T>() where T : IPuzzleGameController
        {
            return (T)this.gameController;
        }
    }
}
