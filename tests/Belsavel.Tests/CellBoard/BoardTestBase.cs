// Set-up shared by the city-board tests (B1-B7): a game context booted from a bootstrap response holding the
// user, the board and the expansions, the change event queue, the board items (a game supplies its own item
// messages, so the test gives them to the item models) and the board object with its features.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Core.API;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.GameContext;
using Belsavel.Core.Protobuf;
using Belsavel.Items;
using TypeReferences;
using UnityEngine;
using Xunit;

namespace Belsavel.Tests.CellBoard
{
    // A game's item message: the item and its board part.
    public class BoardTestItem : ICellBoardItemMessage
    {
        public ItemMessage BaseItem { get; set; }
        public CellBoardItemMessage CellBoardItem { get; set; }
    }

    // The game's grid art: slot x,y stands at (x, 0, y).
    public class TestSlotView : MonoBehaviour, IGridSlotView
    {
        private bool _built;
        public bool IsEmpty() { return !_built; }
        public void SetValid(bool valid, int x, int y) { }
        public void HighlightSlot(Color color, int x, int y) { }
        public void UnhighlightSlot(int x, int y) { }
        public Vector3 SlotTransformPosition(int x, int y) { return new Vector3(x, 0, y); }
        public void SetDimension(int dimX, int dimY) { _built = true; }
        public void ClearSlots() { _built = false; }
    }

    // The game names its cell wrapper prefab.
    public class TestBoardManager : BoardManager
    {
        public GameObject cellPrefab;
        protected override GameObject CellWrapperPrefab(ICellMessage cellMessage) { return cellPrefab; }
    }

    public abstract class BoardTestBase : IDisposable
    {
        protected const int House = 100;       // 2x1 building, storable, sells for 40, costs 100 coins
        protected const int Statue = 101;      // 1x1 storable decoration bought with 5 gems
        protected const int Grass = 200;       // ground tile
        protected const int Sand = 201;        // ground tile bought with 3 coins
        protected const int Fence = 300;       // wall tile
        protected const int Brick = 301;       // wall tile bought with 2 coins
        protected const int Painting = 400;    // wall decoration, 2 wide, costs 10 coins, sells for 4

        protected readonly string Folder = Path.Combine(Path.GetTempPath(), "belsavel-board-" + Guid.NewGuid().ToString("N"));
        protected readonly GameContextController Context;
        protected readonly ChangeEventController ChangeEvents;
        protected readonly Dictionary<int, BoardTestItem> Items = new Dictionary<int, BoardTestItem>();
        // The models of the bootstrap response by game context key; tests may change or add to them before booting.
        protected readonly Dictionary<string, ProtobufMessage> GameData = new Dictionary<string, ProtobufMessage>();
        protected TestBoardManager Board;
        protected BoardGround Ground;
        protected BoardWallFeature Walls;
        protected BoardExpansionFeature Expansions;

        protected BoardTestBase()
        {
            PlayerLoop.Reset();
            Application.dataPath = Folder;
            Application.persistentDataPath = Path.Combine(Folder, "persistent");
            ProtobufInit.Initialize();

            ChangeEvents = Belsavel.Tests.Core.CoreRig.LocalChangeEvents();
            Context = ChangeEvents.gameContext;

            UserInfo.Instance.InitGameContextModel(Context, "UserInfo", CacheDataType.User);
            SharedBoard.Instance.InitGameContextModel(Context, "Board", CacheDataType.User);
            SharedExpansionList.Instance.InitGameContextModel(Context, "Expansions", CacheDataType.System);

            AddItem(House, 2, 1, cost: 100, sellingPrice: 40, flags: ItemFlags.FLAG_STORABLE);
            AddItem(Statue, 1, 1, favorCost: 5, flags: ItemFlags.FLAG_STORABLE);
            AddItem(Grass, 1, 1);
            AddItem(Sand, 1, 1, cost: 3);
            AddItem(Fence, 1, 1);
            AddItem(Brick, 1, 1, cost: 2);
            AddItem(Painting, 2, 1, cost: 10, sellingPrice: 4, flags: ItemFlags.FLAG_STORABLE);
            GameData["Board"] = MakeBoard();
            GameData["Expansions"] = MakeExpansions();
        }

        protected BoardMessage BoardData { get { return (BoardMessage)GameData["Board"]; } }

        public virtual void Dispose()
        {
            PlayerLoop.Reset();
            Directory.Delete(Folder, true);
        }

        protected BoardTestItem AddItem(int itemId, int width, int height, int cost = 0, int favorCost = 0, int sellingPrice = 0, int flags = 0)
        {
            var item = new BoardTestItem
            {
                BaseItem = new ItemMessage(itemId, 1),
                CellBoardItem = new CellBoardItemMessage
                {
                    itemId = itemId, width = width * 120, height = height * 120, cost = cost, favorCost = favorCost,
                    sellingPrice = sellingPrice, flags = flags, behaviours = new string[0], entities = new EntityMessage[0],
                },
            };
            Items[itemId] = item;
            return item;
        }

        // The items the game ships, handed to the item models as the game context does.
        protected void LoadItems()
        {
            var items = new ItemDictionaryMessage();
            foreach (KeyValuePair<int, BoardTestItem> item in Items)
            {
                items.data[item.Key] = item.Value;
            }
            CellBoardItemList.Instance.OnNext(null, items);
            ItemList.Instance.OnNext(null, items);
        }

        protected static CellMessage CellAt(ulong cellId, int itemId, int x, int z, int rotation = 0)
        {
            var cell = new CellMessage { cellId = cellId, itemId = itemId };
            cell.SetPosition(new Vector3(x, 0, z));
            cell.SetRotation(Quaternion.Euler(0, rotation, 0));
            return cell;
        }

        // A 10x10 board with a house at (2,3), a 2x2 patch of grass at its corner and fences along its two back edges.
        protected virtual BoardMessage MakeBoard()
        {
            var ground = new GroundBlockMessage { width = 2 * 120, height = 2 * 120, groundTiles = Enumerable.Repeat(Grass, 4).ToList() };
            var walls = new List<WallMessage>();
            for (int i = 0; i < 10; i++)
            {
                walls.Add(new WallMessage(Fence, 0, i * 120));
                walls.Add(new WallMessage(Fence, i * 120, 0, 90));
            }
            return new BoardMessage
            {
                width = 10 * 120, height = 10 * 120, boardVersion = 1,
                cells = new List<object> { CellAt(1, House, 2, 3) },
                userExpansions = new UserExpansionDictionaryMessage(),
                userItems = new UserItemDictionaryMessage(),
                ground = new GroundMessage { groundBlocks = new List<GroundBlockMessage> { ground } },
                walls = new WallFeatureMessage { walls = walls },
                userPurchasedItems = new List<int> { House },
            };
        }

        protected virtual ExpansionDictionaryMessage MakeExpansions()
        {
            return new ExpansionDictionaryMessage();
        }

        // The board object as a scene holds it, its features set up before they wake.
        protected void MakeBoardObject()
        {
            Assert.NotNull(CellRegistry.Instance);
            var boardObject = new GameObject("Board");
            boardObject.SetActive(false);
            boardObject.AddComponent<TestSlotView>();
            Board = boardObject.AddComponent<TestBoardManager>();
            Board.cellPrefab = CellPrefab();
            Board.gridTypeRef = new ClassTypeReference { Type = typeof(BoardGrid) };
            Ground = boardObject.AddComponent<BoardGround>();
            Walls = boardObject.AddComponent<BoardWallFeature>();
            Walls.wallDecoPrefab = Resources.CreatePrefab("TestWallDeco");
            Walls.wallDecoPrefab.AddComponent<BoxCollider>();
            Expansions = boardObject.AddComponent<BoardExpansionFeature>();
            Expansions.featureModelType = new ClassTypeReference { Type = typeof(BoardExpansionFeatureModel) };
            GameObject sign = Resources.CreatePrefab("TestExpansion");
            Expansions.expansionWrapperPrefab = sign.AddComponent<ExpansionBehaviour>();
            boardObject.SetActive(true);
        }

        internal static GameObject CellPrefab()
        {
            GameObject prefab = Resources.CreatePrefab("TestCell");
            prefab.AddComponent<BoxCollider>();
            Cell cell = prefab.AddComponent<Cell>();
            prefab.AddComponent<RotatableCell>();
            var item = new GameObject("item");
            item.transform.SetParent(prefab.transform, false);
            cell.item = item.AddComponent<CellItem>();
            var pivot = new GameObject("pivot");
            pivot.transform.SetParent(prefab.transform, false);
            cell.pivot = pivot.transform;
            return prefab;
        }

        // The art of a tile, preloaded into the object pool as the game's prefab preloader does.
        protected static void Preload<T>(int itemId, int count) where T : Component
        {
            GameObject prefab = Resources.CreatePrefab("item_" + itemId);
            prefab.AddComponent<BoxCollider>();
            prefab.AddComponent<T>();
            for (int i = 0; i < count; i++)
            {
                ObjectPool.Instance.AddObject((GameObject)UnityEngine.Object.Instantiate(prefab), "item_" + itemId, count);
            }
        }

        // Boots the game context from the bootstrap response the app would ship, then lets the board load.
        protected void BootBoard(int coins = 500, int gems = 20)
        {
            LoadItems();
            Preload<GroundBlock>(Grass, 4);
            Preload<WallBlock>(Fence, 20);
            MakeBoardObject();
            GameData["UserInfo"] = new UserInfoMessage { id = 1, cash = coins, favorAmount = gems };
            var response = new ResponseMessage
            {
                gameContext = new GameContextMessage().Serialize(),
                modelKeys = GameData.Keys.ToArray(),
                modelValues = GameData.Values.Select(m => new SelfDescribingProtobufMessage(m).Serialize()).ToArray(),
            };
            Directory.CreateDirectory(Path.Combine(Folder, "Resources"));
            File.WriteAllBytes(Path.Combine(Folder, "Resources", "android_gamedata_bootstrap_en.bytes"), response.Serialize());
            if (!Context.TryToBootstrap())
            {
                throw new InvalidOperationException("bootstrap failed");
            }
            PlayerLoop.RunFrames(3);
        }

        // The queued change events of a type, read back through their wrappers when the game registered any.
        protected List<T> Queued<T>() where T : ProtobufMessage
        {
            return ChangeEvents.ChangeEvents.Where(e => e.GetSerializationKey() == typeof(T).FullName)
                .Select(e => e as T ?? ProtobufMessage.Deserialize<T>(e.Serialize())).ToList();
        }

        protected static int Coins { get { return UserInfo.Instance.Cash; } }
        protected static int Gems { get { return UserInfo.Instance.FavorAmount; } }
    }
}
