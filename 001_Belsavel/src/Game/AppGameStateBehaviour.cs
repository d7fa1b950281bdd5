/*
 * Base for the game's animator state behaviours, giving each one typed access to the
 * AppGameController.
 */
namespace Belsavel.Game
{
using Belsavel.Puzzle;
using UnityEngine;

public abstract class AppGameStateBehaviour : PuzzleGameStateMachineBehaviour
{
    public AppGameController AppGameController { get { return GameControllerAsType<AppGameController>(); } }
}
}
