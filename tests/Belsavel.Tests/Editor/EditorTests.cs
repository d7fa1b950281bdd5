// E1-E7: the level editor opened by the start program against the game-server stand-in, driven through its buttons,
// toggles, swatches, typed fields and touches; then the rules they rest on (history, variants, new level ids, plates, level copies).
using System.IO;
using System.Linq;
using Belsavel.Core;
using Belsavel.Core.Protobuf;
using Belsavel.Game;
using Belsavel.Game.UI;
using Belsavel.GameEditor;
using Belsavel.Levels;
using Belsavel.Puzzle;
using Belsavel.Start;
using Belsavel.Tests.Puzzle;
using Belsavel.Tests.Start;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Belsavel.Tests.Editor.EditorRun;

namespace Belsavel.Tests.Editor
{
    public class EditorTests : System.IDisposable
    {
        /// <summary>
        /// The field initializer opens the editor for every test through the start program; Dispose
        /// closes the run.
        /// </summary>
        private readonly EditorRun _run = new EditorRun();

        public void Dispose()
        {
            _run.Dispose();
        }

        private static AppLevelDataMessage ContextLevel(int levelId)
        {
            // Reads the level straight from the game context's level dictionary. The editor's
            // edits are compared against it.
            return (AppLevelDataMessage)GameContextModel<ILevelDataDictionaryMessage, PuzzleLevelDataDictionary>.Instance[levelId];
        }

        // The first recipe's row, once the list shows it.
        private static LevelEditorEditRecipesItem Row(LevelEditorEditRecipesUIController recipes)
        {
            LevelEditorEditRecipesItem row = null;
            // RunUntil polls frames; the row is assigned inside the lambda so the one found is
            // returned.
            Assert.True(GameRun.RunUntil(() => (row = recipes.GetComponentInChildren<LevelEditorEditRecipesItem>()) != null), "no recipe row");
            return row;
        }

        private static LevelEditorLoadUIController Browser { get { return LevelEditorLoadUIController.Instance; } }

        [Fact]
        public void E1_ALevelTypedInTheBrowserOrTappedInItsListIsLoadedFromItsLocalVariantFileElseAsACopyOfTheGameContexts()
        {
            // The editor opens on level 1.
            Assert.Equal(1, Board.LevelId);
            Assert.Equal(ContextLevel(1).appLevel.resourceAmount, Level.resourceAmount);
            // The editor edits a copy, so changes do not reach the context's level until they are
            // saved.
            Assert.NotSame(ContextLevel(1).appLevel, Level);

            AppLevelMessage variant = new AppLevelMessage(ContextLevel(2).appLevel) { resourceAmount = 77 };
            // Variant file 1 of level 2 is written before level 2 is loaded, so loading prefers it
            // and resourceAmount comes back as 77.
            new ProtobufCache<AppLevelMessage>(VariantFile(2, 1)).WriteToCache(variant);
            InputField typed = Browser.transform.Find("_levelIdInputField").GetComponent<InputField>();
            // Type fires onEndEdit, which is what loads the level.
            Type(typed, "2");
            Assert.Equal(2, Board.LevelId);
            Assert.Equal(77, Level.resourceAmount);
            Assert.True(Controls.usingLocalVariant.gameObject.activeSelf);

            // Level 3 has no variant file, so it loads the context's copy, the variant marker
            // hides and the PlayerPrefs key records level 3.
            TapLevelRow(3);
            Assert.Equal(ContextLevel(3).appLevel.resourceAmount, Level.resourceAmount);
            Assert.False(Controls.usingLocalVariant.gameObject.activeSelf);
            Assert.Equal(3, PlayerPrefs.GetInt("Editor - Last Selected Level"));
        }

        [Fact]
        public void E2_TheToolsPaintSlotTypesTilesSlotPropertiesAndObstacles()
        {
            // The slot swatch index equals the TileSlot.Type value, so Blocked is tapped by its
            // cast.
            Tap(Controls.slotsContent, (int)TileSlot.Type.Blocked);
            Touch(0, 0);
            // Tile swatch 0 paints a Colored tile of Color1, property swatch 1 paints Trapped, and
            // obstacle swatch 0 paints an Alarm, as the asserts below show.
            Tap(Controls.tilesContent, 0);
            Touch(1, 0);
            Tap(Controls.propertiesContent, 1);
            Touch(2, 0);
            Tap(Controls.obstaclesContent, 0);
            Touch(3, 0);

            Assert.Equal((int)TileSlot.Type.Blocked, Slot(0, 0).type);
            Assert.Equal((int)TilePrimaryPropertyType.Colored, Tile(1, 0).primary.type);
            Assert.Equal((int)Belsavel.Game.Tile.Color.Color1, Tile(1, 0).primary.colored.color);
            Assert.True(Slot(2, 0).properties.Properties.ContainsKey((int)TileSlotPropertyType.Trapped));
            Assert.Equal((int)TilePrimaryPropertyType.Alarm, Tile(3, 0).primary.type);
            // nodeX holds the x of the last touch, (3, 0).
            Assert.Equal(3, Board.nodeX);
            // The board shows what the data holds: the blocked slot's mark, the trap's mesh, the alarm clock's animator.
            PlayerLoop.RunFrames(2);
            Assert.Equal(TileSlot.Type.Blocked, Board.board.SlotAtPosition<TileSlot>(0, 0).SlotType);
            // The blocked slot gets a child named "Blocked".
            Assert.NotNull(Board.board.SlotAtPosition<TileSlot>(0, 0).transform.Find("Blocked"));
            Assert.NotNull(Board.board.SlotAtPosition<TileSlot>(2, 0).GetComponentInChildren<MeshRenderer>());
            Assert.NotNull(Board.board.SlotAtPosition<TileSlot>(3, 0).GetComponentInChildren<Animator>());
            // Any paint marks the level dirty.
            Assert.True(Controls.CurrentLevelDirty);

            PuzzleScene.Press(Controls, "eraseButton");
            // Erasing resets the blocked slot to Normal and removes the Trapped property.
            Touch(0, 0);
            Touch(2, 0);
            Assert.Equal((int)TileSlot.Type.Normal, Slot(0, 0).type);
            Assert.False(Slot(2, 0).properties.Properties.ContainsKey((int)TileSlotPropertyType.Trapped));
            // Paint again lays the last swatch's obstacle; a tab shows its swatches alone.
            PuzzleScene.Press(Controls, "paintButton");
            // The obstacle swatch is still selected after erasing, so painting at (7, 2) lays an
            // Alarm.
            Touch(7, 2);
            Assert.Equal((int)TilePrimaryPropertyType.Alarm, Tile(7, 2).primary.type);
            PuzzleScene.Press(Controls, "tilesTab");
            // The lists are slots, tiles, properties, obstacles and navigator; after the tiles tab
            // only tiles is active.
            Assert.Equal(new[] { false, true, false, false, false }, new[] { Controls.slotsContent, Controls.tilesContent,
                Controls.propertiesContent, Controls.obstaclesContent, Controls.navigatorContent }.Select(list => list.activeSelf));
        }

        [Fact]
        public void E3_PropertiesGoalsRecipesTileAttributesAndEntranceQueuesAreEdited()
        {
            PuzzleScene.Press(Controls, "EditButton");
            LevelEditorEditUIController edit = UnityEngine.Object.FindObjectOfType<LevelEditorEditUIController>();
            LevelEditorEditPropertiesUIController properties = edit.propertiesUIController;
            // Type ends the edit, which writes moves and the Sleepy probability into the level.
            Type(properties.moves, "31");
            Type(properties.sleepyProbability, "0.5");
            // Setting isOn fires the toggle's change handler, which switches the goal to a Wave
            // level.
            properties.waveToggle.isOn = true;
            Assert.Equal(31, Level.resourceAmount);
            Assert.Equal(0.5f, Level.recipeProbabilities.data["Sleepy"]);
            Assert.Equal(LevelType.Wave, Level.goal.levelType);

            // Opened again, the panel's recipes show the wave's field.
            PuzzleScene.Press(edit, "CloseButton");
            PuzzleScene.Press(Controls, "EditButton");
            LevelEditorEditRecipesUIController recipes = edit.recipesUIController;
            // Recipe type swatch 1 is RecipeTypeTile1, as the assert below checks.
            Tap(recipes.transform.Find("_recipeTypeContent").gameObject, 1);
            // The text is set without ending the edit; the fields are read when the add button is
            // pressed.
            GameObject.Find("_amountInputField").GetComponent<InputField>().text = "5";
            GameObject.Find("_waveInputField").GetComponent<InputField>().text = "1";
            // Each button opens its choices panel, and picking a choice closes it.
            PuzzleScene.Press(recipes, "_thirstyButton");
            PuzzleScene.Press(recipes.transform.Find("_thirstyButtonChoices"), "Yes");
            PuzzleScene.Press(recipes, "_plateButton");
            PuzzleScene.Press(recipes.transform.Find("_plateButtonChoices"), "Silver");
            Assert.False(recipes.transform.Find("_plateButtonChoices").gameObject.activeSelf);
            PuzzleScene.Press(recipes, "_addUpdateButton");
            // The recipe's row, tapped twice, selected and let go, then tapped again, is updated.
            LevelEditorEditRecipesItem row = Row(recipes);
            // The first tap selects the row and the second deselects it, so the button text
            // returns to ADD_BUTTON_STR.
            PuzzleScene.Press(row, "Button");
            PuzzleScene.Press(row, "Button");
            Assert.Equal(LevelEditorEditRecipesUIController.ADD_BUTTON_STR, recipes.transform.Find("_addUpdateButton").GetComponentInChildren<Text>().text);
            PuzzleScene.Press(row, "Button");
            GameObject.Find("_amountInputField").GetComponent<InputField>().text = "12";
            // With the row selected again, add updates that recipe: Single() shows there is still
            // one recipe, now with amount 12.
            PuzzleScene.Press(recipes, "_addUpdateButton");
            RecipeAmountMessage recipe = Level.goal.recipes[0].data.Keys.Single();
            Assert.Equal((int)Recipe.RecipeType.RecipeTypeTile1, recipe.recipeType);
            Assert.Equal(12, recipe.amount);
            Assert.True(recipe.HasState(Recipe.RecipeState.RecipeStateThirsty));
            Assert.Equal((int)Plate.SilverPlate, recipe.plate);
            // Deleting the row empties the first recipe group.
            PuzzleScene.Press(Row(recipes), "DeleteButton");
            Assert.Empty(Level.goal.recipes[0].data);

            LevelEditorEditTileAttributesUIController attributes = edit.tileAttributesUIController;
            // Cleared so Single() below sees only the tile added here.
            Level.tileAttributes.data.Clear();
            Tap(attributes.transform.Find("_tileTypeContent").gameObject, 1);
            attributes.transform.Find("_fallProbabilityInputField").GetComponent<InputField>().text = "0.5";
            PuzzleScene.Press(attributes, "_addButton");
            Assert.Equal(0.5f, Level.tileAttributes.data.Single().Value.fallProbability);
            PuzzleScene.Press(attributes, "NormalizeButton");
            PuzzleScene.Press(attributes, "CopyFallToFillButton");
            // With a single tile at fall 0.5, normalizing and then copying fall to fill leaves its
            // fill probability at 1.
            Assert.Equal(1f, Level.tileAttributes.data.Single().Value.fillProbability);
            Type(attributes.GetComponentInChildren<LevelEditorEditTileAttributesItem>().transform.Find("_fillMaxInputField").GetComponent<InputField>(), "4");
            Assert.Equal(4, Level.tileAttributes.data.Single().Value.numberOnBoardFillMax);
            PuzzleScene.Press(attributes.GetComponentInChildren<LevelEditorEditTileAttributesItem>(), "DeleteButton");
            Assert.Empty(Level.tileAttributes.data);
            PuzzleScene.Press(edit, "CloseButton");
            // Closing hides the edit panel.
            Assert.False(edit.gameObject.activeSelf);

            PuzzleScene.Press(Controls, "pickButton");
            // Picking (4, 0) selects the column, so the entrance queue is created at x = 4.
            Touch(4, 0);
            PuzzleScene.Press(Controls, "QueueButton");
            LevelEditorQueueUIController queue = UnityEngine.Object.FindObjectOfType<LevelEditorQueueUIController>();
            // The queue swatch index is the Breakable tile's index in TileQueueMessages plus one.
            Tap(queue.transform.Find("_tileQueueTypeContent").gameObject, 1 + LevelEditUtils.TileQueueMessages().FindIndex(tile => tile.primary.type == (int)TilePrimaryPropertyType.Breakable));
            Type(queue.transform.Find("_valueInputField").GetComponent<InputField>(), "3");
            queue.transform.Find("_repeatInputField").GetComponent<InputField>().text = "0";
            // The add button answers pointer-down through its EventTrigger, not a click.
            queue.transform.Find("_addButton").GetComponent<EventTrigger>().OnPointerDown(new PointerEventData());
            AppEntranceTileQueuesMessage entrance = Level.entranceTileQueues.Single();
            Assert.Equal(4, entrance.x);
            // The typed value 3 becomes the Breakable count of the queued tile.
            Assert.Equal(3, entrance.tileDescriptors.Single().primary.breakable.count);
        }

        [Fact]
        public void E4_LocalVariantsAreSavedSwitchedAndErased()
        {
            Level.resourceAmount = 55;
            PuzzleScene.Press(Controls, "SaveLocalButton");
            // Saving happens only after the warning dialog is confirmed; it writes variant file 1
            // of level 1.
            Confirm();
            Assert.True(File.Exists(VariantFile(1, 1)));
            Assert.True(Controls.usingLocalVariant.gameObject.activeSelf);

            // Variant 2 has no file, so the context's copy loads and "Last Variant Level 1"
            // records 2.
            Controls.localVariant2Toggle.isOn = true;
            Assert.Equal(ContextLevel(1).appLevel.resourceAmount, Level.resourceAmount);
            Assert.Equal(2, PlayerPrefs.GetInt("Last Variant Level 1"));

            Controls.localVariant1Toggle.isOn = true;
            // Switching back to variant 1 reloads 55 from its file.
            Assert.Equal(55, Level.resourceAmount);

            PuzzleScene.Press(Controls, "EraseLocalButton");
            Confirm();
            // Erasing also needs confirmation; the file is deleted and the marker hides.
            Assert.False(File.Exists(VariantFile(1, 1)));
            Assert.False(Controls.usingLocalVariant.gameObject.activeSelf);
        }

        [Fact]
        public void E5_ALevelIsSavedAndAWorldAddedOnTheServer()
        {
            Level.resourceAmount = 44;
            Level.editorLevelMessage.name = "windy";
            PuzzleScene.Press(Controls, "SaveServerButton");
            Confirm();
            AppLevelMessage saved = null;
            // The server save completes across frames, so the test polls the server's stored raw
            // level until it holds 44.
            Assert.True(GameRun.RunUntil(() => (saved = ProtobufMessage.Deserialize<AppLevelMessage>(_run.Game.Server.Data.Level(1).appLevelRawMessage)).resourceAmount == 44));
            Assert.Equal("windy", saved.editorLevelMessage.name);
            // The game context is updated with the saved level as well.
            Assert.True(GameRun.RunUntil(() => ContextLevel(1).appLevel.resourceAmount == 44));

            PuzzleScene.Press(Controls, "WorldBrowserButton");
            LevelEditorWorldBrowserController worlds = UnityEngine.Object.FindObjectOfType<LevelEditorWorldBrowserController>();
            // Adds a world "Glade" with 2 levels. With levels 1 to 6 in the context, its levels
            // become 7 and 8, and the world takes id 3.
            worlds.transform.Find("_worldNameInputField").GetComponent<InputField>().text = "Glade";
            worlds.transform.Find("_numberLevelsInputField").GetComponent<InputField>().text = "2";
            PuzzleScene.Press(worlds, "_addButton");
            // The same dictionary is polled below, so it must be updated in place for the asserts
            // to pass.
            WorldsMessage served = (WorldsMessage)_run.Game.Server.Data.System["Worlds"];
            Assert.True(GameRun.RunUntil(() => served.data.ContainsKey(3)));
            Assert.Equal("Glade", served.data[3].worldName);
            Assert.Equal(new[] { 7, 8 }, served.data[3].levels);
            Assert.True(GameRun.RunUntil(() => ContextLevel(8) != null));
            // The next world added takes the next id.
            worlds.transform.Find("_worldNameInputField").GetComponent<InputField>().text = "Dune";
            PuzzleScene.Press(worlds, "_addButton");
            Assert.True(GameRun.RunUntil(() => served.data.ContainsKey(4)));
            Assert.Equal("Glade", served.data[3].worldName);
        }

        [Fact]
        public void E6_UndoRedoRevertAndANewLevel()
        {
            Tap(Controls.slotsContent, (int)TileSlot.Type.Hole);
            // Two touches make two history entries; one undo removes only the hole at (6, 5), in
            // the data and on the board.
            Touch(5, 5);
            Touch(6, 5);
            PuzzleScene.Press(Controls, "UndoButton");
            Assert.Equal((int)TileSlot.Type.Hole, Slot(5, 5).type);
            Assert.Equal((int)TileSlot.Type.Normal, Slot(6, 5).type);
            Assert.Equal(TileSlot.Type.Normal, Board.board.SlotAtPosition<TileSlot>(6, 5).SlotType);
            PuzzleScene.Press(Controls, "RedoButton");
            Assert.Equal((int)TileSlot.Type.Hole, Slot(6, 5).type);
            // The next touch paints the board the redo laid anew, not the one it took away.
            Touch(7, 5);
            Assert.Equal((int)TileSlot.Type.Hole, Slot(7, 5).type);
            Assert.Equal(TileSlot.Type.Hole, Board.board.SlotAtPosition<TileSlot>(7, 5).SlotType);

            PuzzleScene.Press(Controls, "RevertButton");
            // Reverting restores the context's copy once confirmed, and clears the dirty flag.
            Confirm();
            Assert.Equal((int)TileSlot.Type.Normal, Slot(5, 5).type);
            Assert.False(Controls.CurrentLevelDirty);

            PuzzleScene.Press(Browser, "NewLevelButton");
            // A new level has 81 slots and is also added to the context as level 7, with level 6's
            // region.
            Assert.Equal(81, Level.slots.Count);
            Assert.Equal(81, ContextLevel(7).appLevel.slots.Count);
            Assert.Equal(ContextLevel(6).levelData.regionId, ContextLevel(7).levelData.regionId);
        }

        [Fact]
        public void E7_ALevelPlayTestedFromAnOpenPanelIsLostWhenItsMovesRunOutOrLeftByItsButtonAndTheEditorComesBackWithIt()
        {
            Tap(Controls.slotsContent, (int)TileSlot.Type.Blocked);
            // A blocked slot at (8, 8) is used to check that the edit reaches the play-test and
            // survives the return to the editor.
            Touch(8, 8);
            PuzzleScene.Press(Controls, "EditButton");
            LevelEditorEditPropertiesUIController properties = Object.FindObjectOfType<LevelEditorEditUIController>().propertiesUIController;
            // Moves are set to 1, so the one swap below uses them all.
            Type(properties.moves, "1");
            PuzzleScene.GoalOutOfReach(Level);
            // Play loads the EditorGame scene with the edited level; the assert checks the blocked
            // slot is there.
            PuzzleScene.Press(Controls, "PlayButton");
            Assert.True(GameRun.RunUntil(() => SceneManager.GetActiveScene().name == Scenes.EditorGame
                && AppGameController.IsInstantiated() && AppGameController.Instance.PuzzleGame.levelData != null));
            Assert.Equal((int)TileSlot.Type.Blocked, ((AppLevelDataMessage)AppGameController.Instance.PuzzleGame.levelData).appLevel.slots.Find(s => s.tileSlot.x == 8 && s.tileSlot.y == 8).type);
            // The edit panel's OnDisable, as the editor's scene went, found the editor's board and made none here; the
            // editor's slots, which its board pooled as it went, went with the scene.
            Assert.False(EditorBoardController.IsInstantiated());
            Assert.Empty(Object.FindObjectsOfType<EditorTileSlot>());

            // A swap by touch costs the one move; the moves run out and the offer of more is given up: the play-test is lost.
            Assert.True(PuzzleScene.RunFor(20f, Report.BoardPlaying));
            MatchedTiles hint = Object.FindObjectOfType<AppBoardController>().levelState.suggestedMatch;
            // Swapping the board's suggested match spends the single move.
            PuzzleScene.Drag((TileSlot)hint.slot1ToSwap, (TileSlot)hint.slot2ToSwap);
            Assert.True(PuzzleScene.RunFor(300f, () => Object.FindObjectOfType<LevelLoseUpsellView>() != null));
            // Giving up in the lose view returns to the editor, which reopens on level 1 with the
            // blocked slot in its data and on its board.
            PuzzleScene.Press(Object.FindObjectOfType<LevelLoseUpsellView>(), "GiveUpButton");
            Assert.True(PuzzleScene.RunFor(30f, Loaded));
            Assert.Equal(1, Board.LevelId);
            Assert.Equal((int)TileSlot.Type.Blocked, Slot(8, 8).type);
            Assert.Equal(TileSlot.Type.Blocked, Board.board.SlotAtPosition<TileSlot>(8, 8).SlotType);

            // A play-test is left by the scene's button back to the editor.
            PuzzleScene.Press(Controls, "PlayButton");
            Assert.True(GameRun.RunUntil(() => SceneManager.GetActiveScene().name == Scenes.EditorGame));
            // The scene's own button returns to the editor, and the level keeps the blocked slot.
            GameObject.Find("BackToEditorButton").GetComponent<Button>().onClick.Invoke();
            Assert.True(GameRun.RunUntil(Loaded));
            Assert.Equal((int)TileSlot.Type.Blocked, Slot(8, 8).type);
        }
    
        [Fact]
        public void HistoryStepsBackNoFurtherThanTheFirstCheckpointAndANewEditDropsTheRedo()
        {
            Tap(Controls.slotsContent, (int)TileSlot.Type.Hole);
            Touch(1, 1);
            // The second undo finds no earlier state, so the slot stays Normal rather than
            // failing.
            PuzzleScene.Press(Controls, "UndoButton");
            PuzzleScene.Press(Controls, "UndoButton");
            Assert.Equal((int)TileSlot.Type.Normal, Slot(1, 1).type);

            // A new edit after the undo drops the redo: redo then neither brings back (1, 1) nor
            // undoes (2, 2).
            Touch(2, 2);
            PuzzleScene.Press(Controls, "RedoButton");
            Assert.Equal((int)TileSlot.Type.Normal, Slot(1, 1).type);
            Assert.Equal((int)TileSlot.Type.Hole, Slot(2, 2).type);
        }

        [Fact]
        public void UndoKeepsMaxMatchesRecipeProbabilitiesAndEntranceQueues()
        {
            // These are set before the touches, and the queue's tiles are cleared after them. Undo
            // brings back 6, 0.25 and the single tile, so each history entry keeps its own copy of
            // these fields.
            Level.maxMatches = 6;
            Level.recipeProbabilities = new StringToFloatDictionaryMessage();
            Level.recipeProbabilities.data["Sleepy"] = 0.25f;
            AppEntranceTileQueuesMessage queue = new AppEntranceTileQueuesMessage { x = 2 };
            queue.tileDescriptors.Add(new AppTileMessage(LevelEditUtils.TileQueueMessages()[0]));
            Level.entranceTileQueues.Add(queue);
            Tap(Controls.slotsContent, (int)TileSlot.Type.Hole);
            Touch(1, 1);
            Touch(2, 1);
            queue.tileDescriptors.Clear();

            PuzzleScene.Press(Controls, "UndoButton");
            Assert.Equal(6, Level.maxMatches);
            Assert.Equal(0.25f, Level.recipeProbabilities.data["Sleepy"]);
            Assert.Single(Level.entranceTileQueues.Single().tileDescriptors);
        }

        [Fact]
        public void ANewLevelTakesTheIdAfterTheFirstRunOfIdsAndLeavesTheOthers()
        {
            int level2Moves = ContextLevel(2).appLevel.resourceAmount;
            PuzzleScene.Press(Browser, "NewLevelButton");
            // Levels 1 to 6 take the first ids in a row, so the new level gets 7 and level 2 is
            // left untouched.
            Assert.Equal(7, Board.LevelId);
            Assert.Equal(level2Moves, ContextLevel(2).appLevel.resourceAmount);

            AppLevelDataMessage later = new AppLevelDataMessage(ContextLevel(6));
            later.levelData.levelId = 10;
            // With level 10 added, the next new level still fills the gap at 8 and leaves 10 as it
            // was.
            GameContextModel<ILevelDataDictionaryMessage, PuzzleLevelDataDictionary>.Instance[10] = later;
            PuzzleScene.Press(Browser, "NewLevelButton");
            Assert.Equal(8, Board.LevelId);
            Assert.Same(later, ContextLevel(10));
        }

        [Fact]
        public void PlateSwatchesPaintThePlatesCountedFromOneAndReplaceAnother()
        {
            // The plate swatches are the last four children of the properties list, counting
            // plates 1 to 4.
            int firstPlate = Controls.propertiesContent.transform.childCount - 4;
            Tap(Controls.propertiesContent, firstPlate);
            Touch(3, 3);
            Assert.Equal(1, ((TileSlotPropertyPlateMessage)Slot(3, 3).properties.Properties[(int)TileSlotPropertyType.Plate]).count);

            // Painting the fourth plate on the same slot replaces the count with 4.
            Tap(Controls.propertiesContent, firstPlate + 3);
            Touch(3, 3);
            Assert.Equal(4, ((TileSlotPropertyPlateMessage)Slot(3, 3).properties.Properties[(int)TileSlotPropertyType.Plate]).count);
        }

        [Fact]
        public void AnUnreadableVariantFallsBackToTheGameContextsCopyAndSwitchingWhenDirtyAsksFirst()
        {
            // These bytes do not parse as a level, so loading falls back to the context's copy and
            // the variant marker hides.
            File.WriteAllBytes(VariantFile(2, 1), new byte[] { 0xff, 0xff, 0xff });
            TapLevelRow(2);
            Assert.Equal(ContextLevel(2).appLevel.resourceAmount, Level.resourceAmount);
            Assert.False(Controls.usingLocalVariant.gameObject.activeSelf);

            // While the level is dirty, switching variants opens the warning dialog and disables
            // the board.
            Controls.CurrentLevelDirty = true;
            Controls.localVariant3Toggle.isOn = true;
            Assert.True(Controls.warningDialogUI.gameObject.activeSelf);
            Assert.True(Board.disabled);
            // Cancelling enables the board again and records no variant switch in PlayerPrefs.
            PuzzleScene.Press(Controls.warningDialogUI, "CancelButton");
            Assert.False(Board.disabled);
            Assert.False(PlayerPrefs.HasKey("Last Variant Level 2"));
        }
    }
}
