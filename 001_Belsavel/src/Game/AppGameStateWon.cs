/*
 * Won state that gathers first-win, high-score and unlocked-baby data, records the win for the
 * user and shows the level completion screen with that data.
 */
namespace Belsavel.Game
{
using Belsavel.Audio;
using Belsavel.Puzzle;
using System.Collections.Generic;
using UnityEngine;

public class AppGameStateWon : AppGameStateBehaviour
{
    public static readonly string stateName = "Won";

    public const string BG_LEVEL_WIN = "bg_level_win.wav";

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // Read before UpdateUserAfterGame runs, so first-win and high-score reflect the state from
        // before this win is recorded.
        bool firstWin = !AppGameController.HasCompletedLevel(AppGameController.PuzzleGame.levelData.levelData.levelId);

        bool isNewHighScore = AppGameController.IsNewHighScore();

        // list will only have entries if user earned baby
        List<int> babyIdsUnlocked = AppGameController.PuzzleGame.WinCondition.BabiesAcquirable();

        AppGameController.UpdateUserAfterGame(won: true);
        AppGameController.ShowLevelCompletion(firstWin, isNewHighScore, babyIdsUnlocked);
    }
}
}
