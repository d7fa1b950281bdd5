/*
 * Base for Animator state behaviours that work on a puzzle board. The public boardController field
 * must be set before Board or either cast helper is used, because each one reads through it.
 */
namespace Belsavel.Puzzle
{
    using UnityEngine;

    public abstract class PuzzleBoardStateMachineBehaviour : StateMachineBehaviour
    {
        public IPuzzleBoardController boardController;

        public IPuzzleBoard Board
        {
            get
            {
                return this.boardController.Board;
            }
        }
        /// <summary>
        /// Uses a direct cast, so a controller of another type throws InvalidCastException instead
        /// of returning null.
        /// </summary>
        public T BoardControllerAsType<T>() where T : IPuzzleBoardController
        {
            return (T)this.boardController;
        }

        public T BoardAsType<T>() where T : IPuzzleBoard
        {
            return (T)this.boardController.Board;
        }
    }
}
