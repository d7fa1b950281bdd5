// The level editor as the start program opens it (--editor): the boot scene logs in to the game-server stand-in and
// goes on to "EditorScene"; then the editor is driven as a user does, through its buttons, swatches and touches.
using System;
using System.IO;
using System.Linq;
using Belsavel.Game;
using Belsavel.GameEditor;
using Belsavel.Start;
using Belsavel.Tests.Puzzle;
using Belsavel.Tests.Start;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Belsavel.Tests.Editor
{
    public sealed class EditorRun : IDisposable
    {
        public readonly GameRun Game = new GameRun();

        public EditorRun()
        {
            Open();
        }

        /// <summary>
        /// Starts the program into the editor (again, for a restart on the same device folder).
        /// </summary>
        public void Open()
        {
            PlayerLoop.Reset();
            Scenes.Install(Game.Server.Url, Scenes.Editor);
            Scenes.Boot();
            Assert.True(GameRun.RunUntil(Loaded), "the editor did not open");
        }

        public static bool Loaded()
        {
            return SceneManager.GetActiveScene().name == Scenes.Editor && EditorBoardController.IsInstantiated()
                && Board.editedLevel != null && LevelEditorUIController.Instance.warningDialogUI != null;
        }

        public static EditorBoardController Board { get { return EditorBoardController.Instance; } }
        public static LevelEditorUIController Controls { get { return LevelEditorUIController.Instance; } }
        public static AppLevelMessage Level { get { return Board.editedLevel; } }

        public static AppTileSlotMessage Slot(int x, int y)
        {
            return Level.slots.Find(s => s.tileSlot.x == x && s.tileSlot.y == y);
        }

        public static AppTileMessage Tile(int x, int y)
        {
            return (AppTileMessage)Slot(x, y).tileSlot.tile;
        }

        public static string VariantFile(int levelId, int variant)
        {
            return Path.Combine(Application.persistentDataPath, "level_" + levelId + "_variant" + variant + ".pb");
        }

        /// <summary>
        /// Taps the button of the index-th swatch (or item) in a container.
        /// </summary>
        public static void Tap(GameObject container, int index)
        {
            container.transform.GetChild(index).GetComponentInChildren<Button>().onClick.Invoke();
        }

        /// <summary>
        /// Touches the board at slot (x, y) and lifts the finger.
        /// </summary>
        public static void Touch(int x, int y)
        {
            Vector2 at = Camera.main.WorldToScreenPoint(Board.board.SlotAtPosition<TileSlot>(x, y).transform.position);
            foreach (TouchPhase phase in new[] { TouchPhase.Began, TouchPhase.Ended })
            {
                Input.SetTouches(new Touch { fingerId = 0, position = at, phase = phase });
                PlayerLoop.RunFrame();
            }
            Input.SetTouches();
            PlayerLoop.RunFrames(2);
        }

        /// <summary>
        /// Types text in a field and ends the typing.
        /// </summary>
        public static void Type(InputField field, string text)
        {
            field.text = text;
            field.onEndEdit.Invoke(field.text);
        }

        /// <summary>
        /// Answers the warning dialog the last tap opened, by its button.
        /// </summary>
        public static void Confirm()
        {
            Assert.True(Controls.warningDialogUI.gameObject.activeSelf);
            PuzzleScene.Press(Controls.warningDialogUI, "DoItButton");
        }

        /// <summary>
        /// Taps a level's row in the browser's list, once the list shows it.
        /// </summary>
        public static void TapLevelRow(int levelId)
        {
            LevelEditorLoadItem row = null;
            Assert.True(GameRun.RunUntil(() => (row = LevelEditorLoadUIController.Instance.GetComponentsInChildren<LevelEditorLoadItem>()
                .FirstOrDefault(item => item.transform.Find("_levelText").GetComponent<Text>().text == levelId.ToString())) != null), "no row of level " + levelId);
            PuzzleScene.Press(row, "Button");
        }

        public void Dispose()
        {
            Input.SetTouches();
            Game.Dispose();
        }
    }
}
