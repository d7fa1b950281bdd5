// The puzzle scene as the game's post-login scene holds it: the board with its Animator states, the game
// controller with its Animator states, the cameras, and the models a level reads (constants, babies, items).
using System;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.Protobuf;
using Belsavel.Items;
using Belsavel.Core.GameContext;
using Belsavel.Game;
using Belsavel.Levels;
using Belsavel.Puzzle;
using UnityEngine;

namespace Belsavel.Tests.Puzzle
{
    public static class PuzzleScene
    {
        public const int Width = 9;
        public const int Rows = 9;
        public const int BabyId = 11;

        // The board and game controller assets, as the start program registers them.
        public static RuntimeAnimatorController BoardAnimatorController()
        {
            RuntimeAnimatorController controller = Belsavel.Start.Scenes.StateController(typeof(AppBoardStateBehaviour), null);
            controller.AddTransition(null, AppBoardStateInitialScroll.stateName, "Reset");
            controller.AddTransition(null, AppBoardStateSwapping.stateName, AppBoardStateSwapping.autoPlayStateTrigger);
            return controller;
        }

        // A blank stand-in for a prefab the scene loads, left in the object pool as the prefab preloader would.
        public static GameObject PoolPrefab(string name, params System.Type[] components)
        {
            var prefab = new GameObject(name);
            foreach (System.Type component in components)
            {
                prefab.AddComponent(component);
            }
            ObjectPool.Instance.AddObject(prefab, name, 10);
            return prefab;
        }

        // The board's prefabs as blank stand-ins (no art) for a scene made without the start program: its slots and
        // flavour-text popups left in the object pool as the prefab preloader would, and the border tile in Resources.
        public static void BlankPrefabs()
        {
            for (int i = 0; i < Width * Rows; i++)
            {
                var slot = new GameObject("TileSlot");
                slot.AddComponent<TileSlot>();
                ObjectPool.Instance.AddObject(slot, AppTileSlotFactory.PREFAB_NAME, Width * Rows);
            }
            foreach (string text in new[] { "EndGameTextFiveMoves", "EndGameTextNoMatches", "EndGameTextYouWin", "EndGameTextFrozenFrenzy", "InGameTextPraise3", "InGameTextPraise4" })
            {
                for (int i = 0; i < 5; i++)
                {
                    var popup = new GameObject(text, typeof(RectTransform));
                    popup.AddComponent<Belsavel.UI.Popup>();
                    ObjectPool.Instance.AddObject(popup, text, 5);
                }
            }
            GameObject borderTile = Resources.CreatePrefab("Prefabs/TileBorder");
            borderTile.AddComponent<MeshFilter>().mesh = new Mesh();
            borderTile.AddComponent<MeshRenderer>();
            borderTile.AddComponent<BorderTile>();
        }

        public class Scene
        {
            public AppGameController game;
            public AppBoardController boardController;
            public AppPuzzleBoard board;
            public Animator boardAnimator;
            public Animator gameAnimator;
        }

        public static Scene Create()
        {
            BlankPrefabs();
            Belsavel.Core.ProtobufInit.Initialize();
            new GameObject(Belsavel.UI.ViewManagerRegistry.MainViewManagerName, typeof(RectTransform)).AddComponent<Belsavel.UI.ViewManager>();
            Belsavel.UI.ViewPresentationManager.Instance.Initialize();

            // The boot scene's game context and change event queue (SharedInit holds them).
            var shared = new GameObject("SharedInit");
            shared.SetActive(false);
            GameContextController context = shared.AddComponent<GameContextController>();
            Belsavel.Core.ChangeEvents.ChangeEventController changeEvents = shared.AddComponent<Belsavel.Core.ChangeEvents.ChangeEventController>();
            changeEvents.gameContext = context;
            changeEvents.disableCECache = true;
            changeEvents.offlineCacheUpdateMode = Belsavel.Core.ChangeEvents.ChangeEventController.OfflineCacheUpdateMode.NeverUpdate;
            shared.SetActive(true);
            AppConstantsMessage constants = Constants();
            Model<AppConstants>(constants);
            Model<Belsavel.Core.AppConstants.SharedConstants>(constants);
            AppUserInfoMessage user = User();
            Model<PuzzleUserInfo>(user);
            Model<AppUserInfo>(user);
            Model<Belsavel.Energy.EnergyManager>(user);
            Model<PuzzleLevelProgressDictionary>(user).LevelProgressFactory = new AppLevelProgressFactory();
            Model<AppItemList>(Items());
            var babies = new BabiesMessage();
            babies.data[BabyId] = new MetaBabyMessage() { id = BabyId, name = "baby", animationPrefix = "baby_quad", texturePrefix = "baby", worldId = 1 };
            Model<Babies>(babies);
            Model<OwnedBabies>(new OwnedBabiesMessage());
            Model<UnlockedBabies>(new UnlockedBabiesMessage());

            foreach (string name in new[] { "BoardForeground Camera", "UI Camera" })
            {
                var other = new GameObject(name);
                other.AddComponent<Camera>().orthographic = true;
                other.transform.position = new Vector3(0f, 0f, -10f);
            }
            var camera = new GameObject("GameBoardCamera");
            camera.tag = "MainCamera";
            Camera boardCamera = camera.AddComponent<Camera>();
            boardCamera.orthographic = true;
            camera.transform.position = new Vector3(0f, 0f, -10f);
            new GameObject("TouchInput").AddComponent<Belsavel.InputHandling.TouchInput>().shouldRaycast = false;
            var background = new GameObject("BoardBackground");
            background.tag = "BoardBackground";
            background.AddComponent<AppBackgroundController>();
            var boardRoot = new GameObject("Board");
            boardRoot.tag = "Board";
            new GameObject("Slots");
            new GameObject("Border");

            // Under one inactive root, as a loading scene: every object is active before the first Awake.
            var root = new GameObject("PuzzleScene");
            root.SetActive(false);
            var boardObject = new GameObject("BoardController");
            boardObject.transform.SetParent(root.transform, false);
            boardObject.tag = "BoardController";
            boardObject.AddComponent<Animator>().runtimeAnimatorController = BoardAnimatorController();
            AppPuzzleBoard board = boardObject.AddComponent<AppPuzzleBoard>();
            board.Width = Width;
            board.MaxBoardHeight = Rows;
            board.diggingRope = new GameObject("DiggingRope");
            AppBorderController border = boardObject.AddComponent<AppBorderController>();
            border.Width = Width;
            border.Height = Rows;
            AppBoardController boardController = boardObject.AddComponent<AppBoardController>();
            boardController.boardCameraController = boardObject.AddComponent<BoardCameraController>();
            Serialized(boardController.boardCameraController, "_gameboardCamera", camera.GetComponent<Camera>());

            // The app's shell, as the level editor's play-test scene holds it (no world map).
            var application = new GameObject("ApplicationController");
            application.transform.SetParent(root.transform, false);
            application.AddComponent<Animator>();
            application.AddComponent<ApplicationController>().inLevelEditor = true;

            var gameObject = new GameObject("GameController");
            gameObject.transform.SetParent(root.transform, false);
            gameObject.tag = "GameController";
            gameObject.AddComponent<Animator>().runtimeAnimatorController = Belsavel.Start.Scenes.StateController(typeof(AppGameStateBehaviour), AppGameStatePreGame.stateName);
            gameObject.AddComponent<AppPuzzleGame>();
            AppGameController game = gameObject.AddComponent<AppGameController>();

            root.SetActive(true);
            PlayerLoop.RunFrame();
            return new Scene() { game = game, boardController = boardController, board = board,
                boardAnimator = boardObject.GetComponent<Animator>(), gameAnimator = gameObject.GetComponent<Animator>() };
        }

        // The game started as the start program starts it (a new player is sent into level 1 of the server's data);
        // waits until the level is playing and the board idle.
        public static Scene FromStart(Belsavel.Tests.Start.GameRun run)
        {
            run.Boot();
            Assert(Belsavel.Tests.Start.GameRun.RunUntil(() => AppGameController.IsInstantiated() && AppGameController.Instance.PuzzleGame.levelData != null), "level 1 was not set up");
            GameObject board = GameObject.FindWithTag("BoardController");
            var scene = new Scene() { game = AppGameController.Instance, boardController = board.GetComponent<AppBoardController>(), board = board.GetComponent<AppPuzzleBoard>(),
                boardAnimator = board.GetComponent<Animator>(), gameAnimator = AppGameController.Instance.GetComponent<Animator>() };
            // The game starts the board once the puzzle view's babies have loaded (AppGameController.LoadingCompleted);
            // without their art they never do, so the start is given here.
            scene.boardController.TransitionToGame();
            Assert(PlayerLoop.RunUntil(() => scene.boardController.IsIdle() && scene.game.IsPlaying(), 600), "level 1 did not start: board " + StateName(scene.boardAnimator) + ", game " + StateName(scene.gameAnimator));
            return scene;
        }

        // Sets the level up and starts it as the app does once it has loaded, then waits for the board to
        // be idle and the game to be playing.
        public static Scene Play(AppLevelDataMessage level)
        {
            return Start(Create(), level);
        }

        public static Scene Start(Scene scene, AppLevelDataMessage level)
        {
            scene.game.SetupForLevel(level);
            scene.boardController.TransitionToGame();
            Assert(PlayerLoop.RunUntil(() => scene.boardController.IsIdle() && scene.game.IsPlaying(), 600), "level did not start: board " + StateName(scene.boardAnimator) + ", game " + StateName(scene.gameAnimator));
            return scene;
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
            Assert(PlayerLoop.RunUntil(() => scene.boardController.IsIdle() && !scene.game.BoardAnimating(), 20000), "board did not settle: board " + StateName(scene.boardAnimator) + ", game " + StateName(scene.gameAnimator));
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

        // A serialized field as the scene file sets it.
        public static void Serialized(object component, string field, object value)
        {
            component.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).SetValue(component, value);
        }

        public static T Model<T>(object data) where T : GameContextObserver
        {
            T model = Singleton<T>.Instance;
            model.OnNext(null, data);
            return model;
        }

        // A player with full energy and no progress.
        public static AppUserInfoMessage User()
        {
            var user = new AppUserInfoMessage();
            user.userInfo = new UserInfoMessage() { energy = 5, maxEnergy = 5 };
            user.puzzleUserInfo = new PuzzleUserInfoMessage() { levelProgress = new LevelProgressDictionaryMessage(), inventory = new IntToIntDictionaryMessage(), isHintsEnabled = true };
            return user;
        }

        // One boost item of each kind, item id = 1000 + bonus type.
        public static ItemDictionaryMessage Items()
        {
            var items = new ItemDictionaryMessage();
            foreach (BonusType type in new[] { BonusType.BonusTypeTileRemover, BonusType.BonusTypeCrossBlaster, BonusType.BonusTypeTypeDestroyer,
                BonusType.BonusTypePreGameBomb, BonusType.BonusTypePreGameCrossBlast, BonusType.BonusTypePreGameRainbow, BonusType.BonusTypeExtraMoves })
            {
                int id = 1000 + (int)type;
                items.data[id] = new AppItemMessage() { bonusType = type, bonusAmount = 5, baseItem = new Belsavel.Items.ItemMessage() { itemId = id, quantity = 1 } };
            }
            return items;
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

        public static AppConstantsMessage Constants()
        {
            var constants = new AppConstantsMessage();
            constants.tilePrefabs = new TileToPrefabMapMessage();
            constants.tilePrefabs.normalTiles = new IntToStringDictionaryMessage();
            for (int color = 1; color <= 6; color++)
            {
                constants.tilePrefabs.normalTiles.data[color] = "tile_" + color;
            }
            constants.tilePrefabs.propertyTiles = new IntToStringDictionaryMessage();
            for (int type = 0; type <= 19; type++)
            {
                constants.tilePrefabs.propertyTiles.data[type] = "property_" + type;
            }
            constants.qualityTieredAssets = new StringToStringDictionaryMessage();
            constants.sharedConstants = new Belsavel.Core.AppConstants.SharedConstantsMessage() { qualityTieredAssets = new StringToStringDictionaryMessage() };
            // The asset registry: the board's effects by name (blank prefabs; nothing is drawn).
            foreach (string name in new[] { "BAG_CLEAR", "BAG_CLEAR_FROST", "BOOST_ACTIVATED", "BOSS_TARGET", "CHAIN_BREAK_H", "CHAIN_BREAK_LOCK",
                "CHAIN_BREAK_V", "CLOCK_RING_PARTICLE", "COLLECT_TRAIL_0", "DEFAULT_DAMAGE_PARTICLE", "DIRT_BREAK", "END_GAME_BONUS_TRAIL",
                "HONEY_BURST", "MATCH_TRAIL", "RAINBOW_ACTIVATE", "RAINBOW_DESTINATION_ACTIVATE", "RAINBOW_ORIGIN_ACTIVATE", "RAINBOW_TRAIL",
                "SPECIAL_CREATION", "WATER_DRINK_SPLASH", "BABY_EAT", "BABY_NEW" })
            {
                constants.sharedConstants.qualityTieredAssets.data[name] = name.ToLowerInvariant();
            }
            for (int color = 0; color <= 7; color++)
            {
                foreach (string name in new[] { "BOMB_EXPLODE_", "JUICEBOX_", "ROW_BLASTER_ARM_", "ROW_BLASTER_CENTER_" })
                {
                    constants.sharedConstants.qualityTieredAssets.data[name + color] = (name + color).ToLowerInvariant();
                }
            }
            constants.scores = new IntToIntDictionaryMessage();
            constants.animations = new AnimationsMessage() { baby_quad = new StringToStringDictionaryMessage(), standard_biped = new StringToStringDictionaryMessage(),
                gopherObstacle = new StringToStringDictionaryMessage(), obstacle_gopher_recipe = new StringToStringDictionaryMessage() };
            for (int type = 1; type <= 9; type++)
            {
                constants.scores.data[type] = 10 * type;
            }
            constants.bigText = new IntToStringDictionaryMessage();
            constants.idleAnimationProbabilities = new StringToIntDictionaryMessage();
            constants.targetScoresOverride = new IntToIntArrayDictionaryMessage();
            constants.objectPoolLimits = new StringToIntDictionaryMessage();
            constants.butterflyMoveRestoreCount = 2;
            return constants;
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

        // A level whose slots hold the given tiles (null: filled at random).
        public static AppLevelDataMessage Level(int levelId, int moves, Recipe.RecipeType recipeType, int amount, System.Func<int, int, AppTileMessage> tiles)
        {
            AppLevelDataMessage level = Level(levelId, moves, recipeType, amount);
            foreach (AppTileSlotMessage slot in level.appLevel.slots)
            {
                slot.tileSlot.tile = tiles(slot.tileSlot.x, slot.tileSlot.y);
            }
            return level;
        }

        public static AppTileMessage SpecialTile(int color, SpecialTileType type)
        {
            var tile = new AppTileMessage();
            tile.primary.type = (int)TilePrimaryPropertyType.Special;
            tile.primary.special = new TilePrimaryPropertySpecialMessage() { tileColor = color, specialType = (int)type };
            return tile;
        }

        // A level of Width x Rows normal slots filled at random from five colours, with one recipe.
        public static AppLevelDataMessage Level(int levelId, int moves, Recipe.RecipeType recipeType, int amount)
        {
            var level = new AppLevelDataMessage();
            level.levelData = new LevelDataMessage() { levelId = levelId, displayString = levelId.ToString() };
            var app = level.appLevel = new AppLevelMessage();
            app.height = Rows;
            app.resourceAmount = moves;
            app.targetScores = new List<int>() { 100, 200, 300 };
            app.tileAttributes = new TileAttributeDictionaryMessage();
            for (int color = 1; color <= 5; color++)
            {
                app.tileAttributes.data[ColoredTile(color)] = new TileAttributeMessage() { fillProbability = 1f, fallProbability = 1f };
            }
            for (int y = 0; y < Rows; y++)
            {
                for (int x = 0; x < Width; x++)
                {
                    var slot = new AppTileSlotMessage();
                    slot.tileSlot.x = x;
                    slot.tileSlot.y = y;
                    app.slots.Add(slot);
                }
            }
            app.goal = new LevelGoalMessage() { levelType = LevelType.Sequential };
            var recipes = new RecipeAmountToIntDictionaryMessage();
            recipes.data[new RecipeAmountMessage() { recipeType = (int)recipeType, amount = amount, babyId = BabyId }] = amount;
            app.goal.recipes.Add(recipes);
            return level;
        }
    }
}
