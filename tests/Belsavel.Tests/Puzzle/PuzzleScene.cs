// The puzzle as a start run plays it: the game started by the start program against the game-server stand-in (start/'s
// scenes and prefabs), level 1 of the server's data, played by touches on the board and the views' buttons.
using System;
using System.Collections.Generic;
using System.Linq;
using Belsavel.Game;
using Belsavel.Start;
using Belsavel.Tests.Start;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Belsavel.Tests.Puzzle
{
    public static class PuzzleScene
    {
        public const int Width = 9;
        public const int Rows = 9;

        public class Scene
        {
            public AppGameController game;
            public AppBoardController boardController;
            public AppPuzzleBoard board;
            public Animator boardAnimator;
            public Animator gameAnimator;
        }

        // The game started as the start program starts it: a new player is sent into level 1 of the run's server (its
        // board first changed by the test, as the level editor saves a level to the server); waits until the level is
        // set up and its board plays (the babies have walked in).
        public static Scene FromStart(GameRun run, Action<AppLevelMessage> editLevelOne = null)
        {
            if (editLevelOne != null)
            {
                AppLevelDataMessage one = run.Server.Data.Level(1);
                editLevelOne(one.appLevel);
                one.appLevelRawMessage = null;
                run.Server.Data.LevelsChanged();
            }
            run.Boot();
            Assert(GameRun.RunUntil(() => AppGameController.IsInstantiated() && AppGameController.Instance.PuzzleGame.levelData != null), "level 1 was not set up");
            return Playing();
        }

        // The level set up, once its board plays.
        public static Scene Playing()
        {
            GameObject board = GameObject.FindWithTag("BoardController");
            var scene = new Scene() { game = AppGameController.Instance, boardController = board.GetComponent<AppBoardController>(), board = board.GetComponent<AppPuzzleBoard>(),
                boardAnimator = board.GetComponent<Animator>(), gameAnimator = AppGameController.Instance.GetComponent<Animator>() };
            Assert(RunFor(20f, Report.BoardPlaying), "the level did not start: board " + StateName(scene.boardAnimator) + ", game " + StateName(scene.gameAnimator));
            return scene;
        }

        // Level 1 with recipes no run of its moves can feed: a board that cascades well (its seed is the time of its
        // set-up) does not win it.
        public static void GoalOutOfReach(AppLevelMessage level)
        {
            foreach (RecipeAmountToIntDictionaryMessage recipe in level.goal.recipes)
            {
                recipe.data[recipe.data.Keys.Single()] = 1000;
            }
        }

        // Level 1 with the given tiles in its slots.
        public static Action<AppLevelMessage> WithTiles(Func<int, int, AppTileMessage> tiles)
        {
            return level =>
            {
                foreach (AppTileSlotMessage slot in level.slots)
                {
                    slot.tileSlot.tile = tiles(slot.tileSlot.x, slot.tileSlot.y);
                }
            };
        }

        // Runs frames until the condition holds, for at most the given seconds of the engine's (unscaled) time.
        public static bool RunFor(float seconds, Func<bool> condition)
        {
            float end = Time.unscaledTime + seconds;
            return PlayerLoop.RunUntil(() => condition() || Time.unscaledTime > end, int.MaxValue) && condition();
        }

        // A touch on a button of a view (by its name in the prefab).
        public static void Press(Component view, string button)
        {
            foreach (Button candidate in view.GetComponentsInChildren<Button>(true))
            {
                if (candidate.name == button)
                {
                    candidate.OnPointerClick(new PointerEventData());
                    PlayerLoop.RunFrame();
                    return;
                }
            }
            throw new Exception("no button " + button + " on " + view.name);
        }

        // Drags a finger from one slot to the other and lets the board settle.
        public static void Swap(Scene scene, TileSlot from, TileSlot to)
        {
            Drag(from, to);
            Settle(scene);
        }

        public static void Drag(TileSlot from, TileSlot to)
        {
            Vector2 a = Camera.main.WorldToScreenPoint(from.WorldPosition());
            Vector2 b = Camera.main.WorldToScreenPoint(to.WorldPosition());
            Input.SetTouches(new Touch() { fingerId = 0, position = a, phase = TouchPhase.Began });
            PlayerLoop.RunFrame();
            Input.SetTouches(new Touch() { fingerId = 0, position = a, phase = TouchPhase.Stationary });
            PlayerLoop.RunFrames(2);
            Input.SetTouches(new Touch() { fingerId = 0, position = b, phase = TouchPhase.Moved });
            PlayerLoop.RunFrame();
            Input.SetTouches(new Touch() { fingerId = 0, position = b, phase = TouchPhase.Ended });
            PlayerLoop.RunFrame();
            Input.SetTouches();
        }

        public static void Settle(Scene scene)
        {
            PlayerLoop.RunFrames(2);
            Assert(RunFor(300f, () => scene.boardController.IsIdle() && !scene.game.BoardAnimating()), "board did not settle: board " + StateName(scene.boardAnimator) + ", game " + StateName(scene.gameAnimator));
        }

        public static HashSet<Tile> Tiles(AppPuzzleBoard board)
        {
            var tiles = new HashSet<Tile>();
            for (int x = 0; x < board.Width; x++)
            {
                for (int y = 0; y < board.Height; y++)
                {
                    tiles.Add(board.SlotAtPosition<TileSlot>(x, y).TileObject);
                }
            }
            return tiles;
        }

        // A swap that lines up three, of a colour the level's recipes want where there is one.
        public static TileSlot[] WantedSwap(AppPuzzleBoard board)
        {
            var wanted = new HashSet<int>(AppGameController.Instance.PuzzleGame.levelData.appLevel.goal.recipes.Select(recipe => recipe.data.Keys.Single().recipeType));
            TileSlot[] found = null;
            for (int x = 0; x < Width; x++)
            {
                for (int y = 0; y < Rows; y++)
                {
                    foreach (TileSlot b in new[] { board.SlotAtPosition<TileSlot>(x + 1, y), board.SlotAtPosition<TileSlot>(x, y + 1) })
                    {
                        TileSlot a = board.SlotAtPosition<TileSlot>(x, y);
                        if (b != null && SwapMatches(board, a, b) && (found == null || wanted.Contains((int)a.TileObject.TileColor) || wanted.Contains((int)b.TileObject.TileColor)))
                        {
                            found = new[] { a, b };
                        }
                    }
                }
            }
            return found;
        }

        // The level played by touches, each a wanted swap, until it ends or its moves run out.
        public static void PlayWantedSwaps(Scene scene)
        {
            while (scene.game.IsPlaying() && scene.game.MovesLeft() > 0)
            {
                TileSlot[] swap = WantedSwap(scene.board);
                Swap(scene, swap[0], swap[1]);
            }
        }

        // Whether swapping the colours of two slots lines up three of a colour through either slot.
        public static bool SwapMatches(AppPuzzleBoard board, TileSlot a, TileSlot b)
        {
            var colors = new Tile.Color[board.Width, board.Height];
            for (int x = 0; x < board.Width; x++)
            {
                for (int y = 0; y < board.Height; y++)
                {
                    colors[x, y] = board.SlotAtPosition<TileSlot>(x, y).TileObject.TileColor;
                }
            }
            colors[a.X, a.Y] = b.TileObject.TileColor;
            colors[b.X, b.Y] = a.TileObject.TileColor;
            return LineThrough(colors, a.X, a.Y) || LineThrough(colors, b.X, b.Y);
        }

        static bool LineThrough(Tile.Color[,] colors, int x, int y)
        {
            int w = colors.GetLength(0), h = colors.GetLength(1);
            int row = 1, column = 1;
            for (int i = x - 1; i >= 0 && colors[i, y] == colors[x, y]; i--) row++;
            for (int i = x + 1; i < w && colors[i, y] == colors[x, y]; i++) row++;
            for (int j = y - 1; j >= 0 && colors[x, j] == colors[x, y]; j--) column++;
            for (int j = y + 1; j < h && colors[x, j] == colors[x, y]; j++) column++;
            return row >= 3 || column >= 3;
        }

        public static void AssertFullWithoutMatches(AppPuzzleBoard board)
        {
            for (int x = 0; x < board.Width; x++)
            {
                for (int y = 0; y < board.Height; y++)
                {
                    TileSlot slot = board.SlotAtPosition<TileSlot>(x, y);
                    Assert(slot.HasTile(), "empty slot " + x + "," + y);
                    Tile.Color color = slot.TileObject.TileColor;
                    Assert(!(x >= 2 && board.SlotAtPosition<TileSlot>(x - 1, y).TileObject.TileColor == color && board.SlotAtPosition<TileSlot>(x - 2, y).TileObject.TileColor == color), "row match at " + x + "," + y);
                    Assert(!(y >= 2 && board.SlotAtPosition<TileSlot>(x, y - 1).TileObject.TileColor == color && board.SlotAtPosition<TileSlot>(x, y - 2).TileObject.TileColor == color), "column match at " + x + "," + y);
                }
            }
        }

        public static string StateName(Animator animator)
        {
            AnimatorStateInfo info = animator.GetCurrentAnimatorStateInfo(0);
            foreach (Type type in typeof(AppBoardController).Assembly.GetTypes())
            {
                System.Reflection.FieldInfo name = type.GetField("stateName");
                if (name != null && typeof(StateMachineBehaviour).IsAssignableFrom(type) && info.IsName((string)name.GetValue(null)))
                {
                    return (string)name.GetValue(null);
                }
            }
            return "?";
        }

        static void Assert(bool condition, string message)
        {
            if (!condition)
            {
                throw new System.Exception(message);
            }
        }

        public static void Tap(Scene scene, TileSlot slot)
        {
            Vector2 a = Camera.main.WorldToScreenPoint(slot.WorldPosition());
            Input.SetTouches(new Touch() { fingerId = 0, position = a, phase = TouchPhase.Began });
            PlayerLoop.RunFrame();
            Input.SetTouches(new Touch() { fingerId = 0, position = a, phase = TouchPhase.Ended });
            PlayerLoop.RunFrame();
            Input.SetTouches();
            Settle(scene);
        }

        public static AppTileMessage ColoredTile(int color)
        {
            var tile = new AppTileMessage();
            tile.primary.type = (int)TilePrimaryPropertyType.Colored;
            tile.primary.colored = new TilePrimaryPropertyColoredMessage() { color = color };
            return tile;
        }

        // The tiles of a board without neighbours of one colour: ((x + 2y) mod 5) + 1.
        public static int PatternColor(int x, int y)
        {
            return (x + 2 * y) % 5 + 1;
        }

        public static AppTileMessage SpecialTile(int color, SpecialTileType type)
        {
            var tile = new AppTileMessage();
            tile.primary.type = (int)TilePrimaryPropertyType.Special;
            tile.primary.special = new TilePrimaryPropertySpecialMessage() { tileColor = color, specialType = (int)type };
            return tile;
        }
    }
}
