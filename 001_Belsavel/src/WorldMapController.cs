/*
 * Drives a horizontally scrolling world map that shows one world at a time as the single cell of a
 * table view, loading that world's prefab and building level node controllers from placeholders
 * inside it. Loading a world sets _currentWorldId and either makes this controller the table
 * view's data source or unloads the previous atlas textures and clears the existing cell. The
 * table view then asks for the cell, and the prefab-load callback records textures, builds nodes,
 * scrolls to a pending or furthest-reached level and starts the end-of-level state machine.
 * _doneLoadingMap, _currentWorldId, _nodes and _babies are shared across these steps, and
 * PrefabLoadingCompleted polls _doneLoadingMap so a loading screen stays up until the callback has
 * run. State-machine steps such as flying the profile picture or playing unlock particles run as
 * coroutines that report completion back to stateController.
 */
namespace Belsavel
{
    namespace Game
    {
        using System;
        using System.Collections;
        using System.Collections.Generic;
        using System.Linq;
        using Belsavel.Audio;
        using Belsavel.Core;
        using Belsavel.Core.GameContext;
        using Belsavel.Game.LimitedTimeEvents;
        using Belsavel.Gate;
        using Belsavel.LimitedTimeEvents;
        using Belsavel.Levels;
        using Belsavel.Puzzle;
        using Belsavel.Social;
        using Belsavel.UI;
        using UnityEngine;

        /// <summary>
        /// Acts as the table view's data source, always reporting one cell whose width depends on
        /// the kind of world being shown; also forwards login, logout, context and refresh events
        /// to every built level node.
        /// </summary>
        public class WorldMapController : MonoBehaviour, ITableViewDataSource
        {

            /// <summary>
            /// Cell widths per world kind: world 1 uses 3150, limited-time-event worlds 2000 and
            /// every other world 3750; the height is 1136 for all of them.
            /// </summary>
            private const float WORLD_ONE_PREFAB_WIDTH = 3150f;
            private const float WORLD_LTE_PREFAB_WIDTH = 2000f;
            private const float WORLD_PREFAB_WIDTH = 3750f;
            private const float WORLD_PREFAB_HEIGHT = 1136f;
            private const float CURRENT_NODE_PARTICLES_SCALE = 1.0f;
            private const float CURRENT_NODE_PARTICLES_SCALE_MIN = 0.01f;
            /// <summary>
            /// Largest scroll step per frame in ScrollTableViewHorizontally, and also the distance
            /// below which that coroutine does not animate at all.
            /// </summary>
            private const float ANIMATED_SCROLL_SPEED_MAX = 10f;
            /// <summary>
            /// Level last opened through OpenLevel, first set in Start to the furthest level
            /// reached; LoadLevel and ScrollToLevelNode fall back to it when given an invalid id,
            /// and OpenLevel resets it to 0 for a locked level.
            /// </summary>
            private int _currentLevelId;
            /// <summary>
            /// Level to open once a different world's prefab finishes loading; 0 means none. It is
            /// set only by LoadLevel with setPendingLevelId, and cleared by StartStateMachine and
            /// when the map is deactivated.
            /// </summary>
            private int _pendingLevelId;
            /// <summary>
            /// -1 until the first world is loaded; MapIsActive skips the background music while it
            /// is still -1.
            /// </summary>
            private int _currentWorldId = -1;
            /// <summary>
            /// Set to true by the prefab-load callback and back to false whenever a world load,
            /// reload or memory-saving clear starts; PrefabLoadingCompleted and IsLoadingMap read
            /// it.
            /// </summary>
            private bool _doneLoadingMap;
            /// <summary>
            /// One cached instance is yielded on every frame of the polling loops, so no new object
            /// is allocated per frame.
            /// </summary>
            private WaitForEndOfFrame _waitForEndOfFrameEnumerator = new WaitForEndOfFrame();
            /// <summary>
            /// True after a reload until UpdateNode first runs; while true, UpdateCurrentLevelNode
            /// skips its shortcut paths and always goes to UpdateNode.
            /// </summary>
            private bool _shouldUpdateLevelNode = true;
            /// <summary>
            /// Read by the level and next-world tap handlers, which do nothing while it is false;
            /// exposed through Interactable.
            /// </summary>
            private bool _allowWorldMapInteractions = true;
            /// <summary>
            /// Set when the prefab finished loading while this GameObject was inactive, so OnEnable
            /// starts the state machine later instead.
            /// </summary>
            private bool _shouldStartStateMachine;
            /// <summary>
            /// Set in the prefab-load callback from the world id; GetLastUnlockedLevelId uses it to
            /// choose the side-path progress over normal-world progress.
            /// </summary>
            private bool _isInSpecialWorld = false;
            public WorldMapStateController stateController;
            /// <summary>
            /// Atlas and cloud textures taken from the loaded world's sprites; LoadWorldData
            /// unloads and forgets them before a new world replaces the existing cell.
            /// </summary>
            private List<UnityEngine.Texture2D> _texturesToUnload = new List<UnityEngine.Texture2D>();
            /// <summary>
            /// Controllers for the level nodes of the current world, filled by LoadLevelNode and
            /// emptied by ClearNodes or SetupLoadedWorldMap.
            /// </summary>
            private List<LevelNodeController> _nodes = new List<LevelNodeController>();
            private List<WorldMapBabyContainer> _babies = new List<WorldMapBabyContainer>();
            private bool _isActive = true;

            /// <summary>
            /// Both events start with empty handlers, so they can be raised without a null check.
            /// HUDShouldShow gets true after a level start dialog is presented and false when the
            /// map becomes active.
            /// </summary>
            public event System.Action<bool> HUDShouldShow = (a) => {};
            public event System.Action HUDShouldHide = () => {};

            public RectTransform worldMapTableTransform;
            public GameObject questSliderGameObject;
            [SerializeField]
            private HorizontalTableView _tableView;
            /// <summary>
            /// Cached copy of all level ids, filled lazily by LevelIds, refreshed in OnEnable and
            /// replaced when the level data gains more levels.
            /// </summary>
            private int[] _levelIds;

            #region ITableViewDataSource methods
            /// <summary>
            /// The whole world is one wide cell, so the count is always 1 whatever world is loaded.
            /// </summary>
            int ITableViewDataSource.GetNumberOfCellsForTableView(TableViewBase tableView)
            {
                return 1;
            }

            /// <summary>
            /// Example: world 1 gives (3150, 1136); a limited-time-event world gives (2000, 1136);
            /// world 4 gives (3750, 1136). The index is ignored because there is only one cell.
            /// </summary>
            UnityEngine.Vector2 ITableViewDataSource.GetSizeForCellInTableView(TableViewBase tableView, int index)
            {
                float width = WORLD_PREFAB_WIDTH;
                if (_currentWorldId == 1)
                {
                    width = WORLD_ONE_PREFAB_WIDTH;
                }
                else if (AppLimitedTimeEventUtil.IsLimitedTimeEventWorld(_currentWorldId))
                {
                    width = WORLD_LTE_PREFAB_WIDTH;
                }

                return new UnityEngine.Vector2(width, WORLD_PREFAB_HEIGHT);
            }

            GameObject ITableViewDataSource.GetCellForIndexInTableView(TableViewBase tableView, int index)
            {
                // The holder name includes the index, so a cell left in the table view's reuse
                // pool is returned as is and its prefab is not loaded again.
                string holderName = "WorldHolder_" + index;
                GameObject worldHolder = tableView.GetReusableCell(holderName);
                if (worldHolder == null)
                {
                    // The holder gets a RectTransform so it fits the UI hierarchy; passing false
                    // to SetParent keeps its local position, rotation and scale.
                    worldHolder = new GameObject(holderName, typeof(RectTransform));
                    worldHolder.transform.SetParent(tableView.transform, false);

                    string prefabName = GetWorldPrefabName(_currentWorldId);
                    // The prefab loads asynchronously; all setup of the world happens inside this
                    // callback, after the holder has already been returned to the table view.
                    PrefabLoader.InstantiateOnObject(worldHolder, prefabName, (loadedObject) =>
                    {
                        // Set before the child check, so PrefabLoadingCompleted can move on even
                        // when the loaded prefab has no children and no nodes get built.
                        _doneLoadingMap = true;
                        SpriteRenderer[] sprites = loadedObject.GetComponentsInChildren<SpriteRenderer>();
                        // The atlas name pads the world id to two digits, e.g. world 7 gives
                        // "worldmap_07_atlas".
                        string worldAtlas = string.Format("worldmap_{0}_atlas", _currentWorldId.ToString("00"));

                        //save the textures to unload later
                        for (int i = 0; i < sprites.Length; ++i)
                        {
                            // Sprites with no sprite, texture or texture name are skipped, so the
                            // name checks below never read a null.
                            if (sprites[i].sprite == null ||
                                sprites[i].sprite.texture == null ||
                                sprites[i].sprite.texture.name == null)
                            {
                                continue;
                            }

                            // Contains matches any texture whose name includes the atlas name,
                            // while the cloud texture must match exactly; only these are unloaded
                            // later by LoadWorldData.
                            if (sprites[i].sprite.texture.name.Contains(worldAtlas) ||
                                sprites[i].sprite.texture.name.Equals("cloud_wall"))
                            {
                                _texturesToUnload.Add(sprites[i].sprite.texture);
                            }
                        }

                        // A prefab with no children leaves _nodes and _babies unchanged and never
                        // starts the state machine.
                        if (loadedObject.transform.childCount > 0)
                        {
                            SetupLoadedWorldMap(loadedObject, _currentWorldId);

                            // Notify the LimitedTimeEventsManager that we're in the world map.
                            if (AppLimitedTimeEventUtil.IsLimitedTimeEventWorld(_currentWorldId))
                            {
                                _isInSpecialWorld = true;
                            }
                            else
                            {
                                _isInSpecialWorld = false;
                            }
                            LimitedTimeEventManager.Instance.UpdateEventHUD(true);

                            // When the GameObject is inactive, scrolling and the state machine are
                            // deferred to OnEnable through _shouldStartStateMachine, and the
                            // pending level is not opened.
                            if (gameObject.activeSelf)
                            {
                                // A pending level comes from LoadLevel on a different world; since
                                // _currentWorldId now matches, this call scrolls to it and opens
                                // its dialog.
                                if (_pendingLevelId > 0)
                                {
                                    LoadLevel(_pendingLevelId, true);
                                }
                                else
                                {
                                    int lastUnlockedLevel;
                                    if(AppLimitedTimeEventUtil.IsLimitedTimeEventWorld(_currentWorldId))
                                    {
                                        lastUnlockedLevel = GameContextModel<ILevelDataDictionaryMessage, PuzzleLevelDataDictionary>.Instance.FurthestLevelInSidePath(GameContextModel<IPuzzleUserInfoMessage, PuzzleLevelProgressDictionary>.Instance, _currentWorldId);
                                    }
                                    else
                                    {
                                        lastUnlockedLevel = GameContextModel<ILevelDataDictionaryMessage, PuzzleLevelDataDictionary>.Instance.FurthestLevelInNormalWorld(GameContextModel<IPuzzleUserInfoMessage, PuzzleLevelProgressDictionary>.Instance);
                                    }

                                    // The scroll target is capped at the world's highest level id,
                                    // e.g. a furthest level of 120 in a world whose levels end at
                                    // 100 scrolls to node 100.
                                    int maxLevelId = GameContextModel<WorldsMessage, Worlds>.Instance.LevelIdsInWorld(_currentWorldId).Max();

                                    if (lastUnlockedLevel > maxLevelId)
                                    {
                                        ScrollToLevelNode(maxLevelId, false);
                                    }
                                    else
                                    {
                                        ScrollToLevelNode(lastUnlockedLevel, false);
                                    }
                                }

                                // StartStateMachine also clears _pendingLevelId, so the pending
                                // level is used once.
                                StartStateMachine();
                            } 
                            else 
                            {
                                _shouldStartStateMachine = true;
                            }
                        }
                    });
                }
                return worldHolder;
            }

            #endregion

            /// <summary>
            /// Built on first read from all level data; later reads return the same array until
            /// OnEnable or a context update replaces it.
            /// </summary>
            public int[] LevelIds
            {
                get {
                    if (_levelIds == null)
                    {
                        _levelIds = GameContextModel<ILevelDataDictionaryMessage, PuzzleLevelDataDictionary>.Instance.AllLevelIds().ToArray();
                    }
                    return _levelIds;
                }
            }

            public bool MapIsActive
            {
                get
                {
                    return _isActive;
                }
                // Deactivating drops any pending level, frees nodes and marks the map unloaded
                // only when the application asks to save memory, and hides the HUD; activating
                // shows the HUD. Music restarts on activation only after a world has been loaded.
                set
                {
                    _isActive = value;
                    if (!_isActive)
                    {
                        _pendingLevelId = 0;

                        if (ApplicationController.ShouldSaveMemory())
                        {
                            _doneLoadingMap = false;
                            ClearNodes();
                        }
                        HUDShouldHide();
                    }
                    else
                    {
                        HUDShouldShow(false);
                    }

                    if (_isActive && _currentWorldId != -1)
                    {
                        Singleton<AudioController>.Instance.PlayBGMusic("bg_world_1.wav", false, true, false, 0.0f);
                    }
                }
            }

            public int CurrentWorldId
            {
                get
                {
                    return _currentWorldId;
                }
            }

            private void Start()
            {
                // The table is sized to the screen before listeners are added; _isInSpecialWorld
                // is still false here, so the starting level comes from normal-world progress.
                OnDeviceOrientationChanged();
                AddListeners();
                _currentLevelId = GetLastUnlockedLevelId();
            }

            private void OnDestroy()
            {
                // Removes exactly the handlers AddListeners added.
                RemoveListeners();
            }

            private void OnEnable()
            {
                // Runs the state machine that the prefab callback could not start while this
                // object was inactive, then clears the flag so it runs once.
                if (_shouldStartStateMachine)
                {
                    StartStateMachine();
                    _shouldStartStateMachine = false;
                }
                // The level id cache is rebuilt on every enable, not only when empty.
                _levelIds = GameContextModel<ILevelDataDictionaryMessage, PuzzleLevelDataDictionary>.Instance.AllLevelIds().ToArray();
            }

            /// <summary>
            /// Baby containers go back to their pool and node controllers are told their views are
            /// going away before the table view clears its cells; both lists are emptied so no
            /// stale controller receives later events.
            /// </summary>
            private void ClearNodes()
            {
                for (int i = 0; i < _babies.Count; i++)
                {
                    _babies[i].AddObjectToPool();
                }
                _babies.Clear();

                for (int i = 0; i < _nodes.Count; i++)
                {
                    _nodes[i].OnViewDestroy();
                }
                _nodes.Clear();

                _tableView.ClearTable();
            }

            /// <summary>
            /// Limited-time-event worlds get their own prefab name; other worlds pad the id to two
            /// digits, e.g. 3 gives "worldmap_03".
            /// </summary>
            private string GetWorldPrefabName(int regionId)
            {
                if (AppLimitedTimeEventUtil.IsLimitedTimeEventWorld(regionId))
                {
                    return AppLimitedTimeEventUtil.GetLimitedTimeEventWorldPrefabName(regionId);
                }
                else
                {
                    return "worldmap_" + regionId.ToString("00");
                }
            }

            private void OnDeviceOrientationChanged()
            {
                // Refits the table first, then asks the table view to re-measure cell 0, but only
                // once a data source is set, i.e. after the first world load.
                FitWorldMapTable();

                // Orientation has changed, tell the table view to update the cell dimensions
                if (_tableView.DataSource != null)
                {
                    _tableView.NotifyCellDimensionsChanged(0);
                }
            }

            /// <summary>
            /// Width follows the screen's aspect ratio, e.g. a height of 1136 on a 1920 by 1080
            /// screen gives 1136 * 1920 / 1080 ≈ 2019.6.
            /// </summary>
            public void FitWorldMapTable()
            {
                // Resize the width according to the table view's height and the screen's aspect ratio.
                float width = worldMapTableTransform.rect.height * Screen.width / Screen.height;
                worldMapTableTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, width);
            }

            /// <summary>
            /// Subscribes to the map-entered, game-context, login, logout and orientation events;
            /// RemoveListeners must stay in step with this list.
            /// </summary>
            private void AddListeners()
            {
                ApplicationController.OnApplicationDidEnterMap += RefreshViews;
                GameContextController.OnGameContextUpdated += OnGameContextUpdated;
                FacebookManager.OnLoginSuccess += FBLoginSuccess;
                FacebookManager.OnLogoutSuccess += FBLogoutSuccess;

                Singleton<DeviceOrientationEventManager>.Instance.DeviceOrientationChanged += OnDeviceOrientationChanged;
            }

            private void RemoveListeners()
            {
                ApplicationController.OnApplicationDidEnterMap -= RefreshViews;
                GameContextController.OnGameContextUpdated -= OnGameContextUpdated;
                FacebookManager.OnLoginSuccess -= FBLoginSuccess;
                FacebookManager.OnLogoutSuccess -= FBLogoutSuccess;

                Singleton<DeviceOrientationEventManager>.Instance.DeviceOrientationChanged -= OnDeviceOrientationChanged;
            }

            /// <summary>
            /// The map is reloaded only when level data now holds more ids than the cache; an equal
            /// or smaller count keeps the current map. Every node still receives the updated keys
            /// afterwards.
            /// </summary>
            private void OnGameContextUpdated(Dictionary<string, object> updatedKeys)
            {
                if (updatedKeys.ContainsKey("LevelDatas"))
                {
                    List<int> allLevelIds = GameContextModel<ILevelDataDictionaryMessage, PuzzleLevelDataDictionary>.Instance.AllLevelIds();
                    if (_levelIds == null || allLevelIds.Count > _levelIds.Length)
                    {
                        _levelIds = allLevelIds.ToArray();
                        ReloadMap();
                    }
                }

                for (int i = 0; i < _nodes.Count; i++)
                {
                    _nodes[i].HandleOnGameContextUpdated(updatedKeys);
                }
            }

            /// <summary>
            /// Forwards a successful login to every built level node.
            /// </summary>
            public void FBLoginSuccess()
            {
                for (int i = 0; i < _nodes.Count; i++)
                {
                    _nodes[i].FBLoginSuccess();
                }
            }

            /// <summary>
            /// Forwards a successful logout to every built level node.
            /// </summary>
            public void FBLogoutSuccess()
            {
                for (int i = 0; i < _nodes.Count; i++)
                {
                    _nodes[i].FBLogoutSuccess();
                }
            }

            /// <summary>
            /// Refreshes the baby containers first, then every level node.
            /// </summary>
            public void RefreshViews()
            {
                for (int i = 0; i < _babies.Count; i++)
                {
                    _babies[i].RefreshView();
                }

                for (int i = 0; i < _nodes.Count; i++)
                {
                    _nodes[i].RefreshView();
                }
            }

            /// <summary>
            /// Marks the map unloaded and the current node as needing an update, then clears all
            /// nodes and table cells; _currentWorldId is left unchanged.
            /// </summary>
            public void ReloadMap()
            {
                _doneLoadingMap = false;
                _shouldUpdateLevelNode = true;
                ClearNodes();
            }

            /// <summary>
            /// An invalid id falls back to _currentLevelId. For another world the map switches
            /// without a loading view and, if requested, remembers the level for the prefab
            /// callback; within the same world it jumps without animation and optionally opens the
            /// level.
            /// </summary>
            public void LoadLevel(int levelId, bool openDialog = false, bool setPendingLevelId = false, bool ignoreCurrentLevelId = false)
            {
                if (!IsValidLevelId(levelId))
                {
                    levelId = _currentLevelId;
                }

                int worldId = GameContextModel<WorldsMessage, Worlds>.Instance.WorldIdForLevelId(levelId);
                // Example: a normal world id of 0 becomes 1, and one above the world count becomes
                // the last world; limited-time-event ids pass through unchanged.
                worldId = getLegalWorldId(worldId);

                //_currentWorldId is the world map you're currently viewing. If it's different from the
                //world that the levelId is in,  we recreate prefab

                if (_currentWorldId != worldId)
                {
                    if (setPendingLevelId)
                    {
                        _pendingLevelId = levelId;
                    }
                    TransitionToWorld(worldId, false);
                }
                else //same world, scroll to levelnode
                {
                    ScrollToLevelNode(levelId);

                    if (openDialog)
                    {
                        OpenLevel(levelId, true, ignoreCurrentLevelId);
                    }
                }
            }

            /// <summary>
            /// Limited-time-event worlds are returned as is; any other id is clamped to the range 1
            /// to the number of worlds.
            /// </summary>
            public int getLegalWorldId(int worldId)
            {
                if (AppLimitedTimeEventUtil.IsLimitedTimeEventWorld(worldId))
                {
                    return worldId;
                }

                return Mathf.Clamp(worldId, 1, GameContextModel<WorldsMessage, Worlds>.Instance.NumberOfWorlds());
            }

            /// <summary>
            /// No progress record means the level is locked: _currentLevelId is reset to 0 and a
            /// failure dialog is shown. Otherwise the dialog opens only when the level differs from
            /// the current one, or when ignoreCurrentLevelId and openDialog are both set; e.g.
            /// opening level 12 twice with only openDialog shows it once.
            /// </summary>
            public void OpenLevel(int levelId, bool openDialog = false, bool ignoreCurrentLevelId = false)
            {
                var levelProgress = GameContextModel<IPuzzleUserInfoMessage, PuzzleLevelProgressDictionary>.Instance.LevelProgressForLevel(levelId);

                if (levelProgress == null)
                {
                    _currentLevelId = 0;
                    // Present failure dialog
                    MessageViewController failureDialog = new MessageViewController(
                        GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("DIALOG:HEADER_FAILURE"),
                        GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("LEVEL_LOCKED:MESSAGE"),
                        "LevelLockedDialog");
                    MessageViewController.Present(failureDialog, ViewPresentation.Immediate);
                    return;
                }

                if (_currentLevelId != levelId)
                {
                    _currentLevelId = levelId;

                    if (openDialog)
                    {
                        PresentLevelStartDialog(levelId);
                    }
                }
                else if (ignoreCurrentLevelId && openDialog)
                {
                    PresentLevelStartDialog(levelId);
                }
            }

            /// <summary>
            /// Passes completion straight to the state controller, which decides the following map
            /// animations.
            /// </summary>
            public void CompleteLevel(int levelId, bool newLevelCompleted, int nextLevel, bool shouldReplay, bool shouldOpenDialog)
            {
                stateController.CompleteLevel(levelId, newLevelCompleted, nextLevel, shouldReplay, shouldOpenDialog);
            }

            public bool Interactable
            {
                get { return _allowWorldMapInteractions; }
                set { _allowWorldMapInteractions = value; }
            }

            /// <summary>
            /// Looks up the node for the level on the loaded map and unlocks its gate; does nothing
            /// when no node exists.
            /// </summary>
            public void UnlockGate(int levelId)
            {
                WorldMapNode node = WorldMapNodeFromLevelId(levelId);
                if (node != null)
                {
                    node.nodeController.UnlockGate();
                }
            }

            /// <summary>
            /// The start node is refreshed with the player's picture forced on, and the end node is
            /// made non-interactable.
            /// </summary>
            public void UpdateLevelTransitionNodes(int startLevelId, int endLevelId)
            {
                UpdateNode(startLevelId, true);

                WorldMapNode node = WorldMapNodeFromLevelId(endLevelId);
                if (node != null)
                {
                    node.nodeController.SetInteractable(false);
                }
            }

            /// <summary>
            /// The node is forced enabled and unlocked only when no gate locks this level.
            /// </summary>
            public void ShowCurrentLevelNode(int levelId)
            {
                UpdateNode(levelId, true, !GateManager.Instance.IsLockedByGate(levelId));
            }

            /// <summary>
            /// While _shouldUpdateLevelNode is false and the furthest level lies in this world (id
            /// at most the world's highest), only that node's pictures are set up. If the furthest
            /// level is past this world, the first transition node to the right of the world's last
            /// node shows the player's picture. UpdateNode then runs, returning early if no node
            /// exists for that level.
            /// </summary>
            public void UpdateCurrentLevelNode()
            {
                int lastUnlockedLevelId = GetLastUnlockedLevelId();

                if (!_shouldUpdateLevelNode)
                {
                    // Stays 0 when the world has no level ids, so any positive furthest level
                    // counts as past this world.
                    int maxLevelId = 0;
                    var levelIds = GameContextModel<WorldsMessage, Worlds>.Instance.LevelIdsInWorld(_currentWorldId);
                    if (levelIds != null && levelIds.Length > 0)
                    {
                        maxLevelId = levelIds.Max();
                    }

                    if (lastUnlockedLevelId <= maxLevelId)
                    {
                        WorldMapNode node = WorldMapNodeFromLevelId(lastUnlockedLevelId);
                        if (node != null)
                        {
                            node.nodeController.SetupPictures(false);
                        }
                        return;
                    }
                    else
                    {
                        WorldMapNode node = WorldMapNodeFromLevelId(maxLevelId);
                        if (node != null)
                        {
                            if (ExitTransitionNode(node.gameObject.transform.position.x) != null)
                            {
                                ExitTransitionNode(node.gameObject.transform.position.x).SetupMyPicture();
                            }
                        }
                    }
                }

                UpdateNode(lastUnlockedLevelId, false);
            }

            /// <summary>
            /// Refreshes the source level node of the next locked gate, if any gate is still
            /// locked.
            /// </summary>
            public void UpdateNextViralGateNode()
            {
                IGate nextLockedGate = GateManager.Instance.NextLockedGate();

                if (nextLockedGate != null)
                {
                    UpdateNode(nextLockedGate.sourceId, false);
                }
            }

            /// <summary>
            /// Does nothing when the level has no node on the loaded map. Any found node clears
            /// _shouldUpdateLevelNode, and forceEnable also makes it interactable and unlocked.
            /// </summary>
            public void UpdateNode(int levelId, bool forceShowMyPicture, bool forceEnable = false)
            {
                WorldMapNode node = WorldMapNodeFromLevelId(levelId);
                if (node == null)
                {
                    return;
                }

                node.nodeController.RefreshView();
                node.nodeController.SetupPictures(forceShowMyPicture);

                _shouldUpdateLevelNode = false;

                if (forceEnable)
                {
                    node.nodeController.SetInteractable(true);
                    node.nodeController.SetLocked(false);
                }
            }

            /// <summary>
            /// Only ids that are positive and map to a world reach the dialog.
            /// </summary>
            public void PresentLevelStartDialogIfNecessary(int levelId)
            {
                if (!IsValidLevelId(levelId))
                {
                    return;
                }

                PresentLevelStartDialog(levelId);
            }

            /// <summary>
            /// A level without progress passes null progress to the dialog. The handler is added
            /// before presenting so the HUD can react when the dialog appears.
            /// </summary>
            public void PresentLevelStartDialog(int levelId)
            {
                var levelProgress = GameContextModel<IPuzzleUserInfoMessage, PuzzleLevelProgressDictionary>.Instance.LevelProgressForLevel(levelId);
                LevelProgressMessage level = (levelProgress != null) ? levelProgress.LevelProgress : null;

                // Load the level start dialog lazily
                LevelStartViewController vc = new LevelStartViewController();
                vc.worldId = GameContextModel<WorldsMessage, Worlds>.Instance.WorldIdForLevelId(levelId);
                vc.levelDataMessage = GameContextModel<LevelDataDictionaryMessage, AppLevelDataDictionary>.Instance[levelId];
                vc.levelProgress = level;
                vc.questSliderHolder = questSliderGameObject;
                vc.LevelStartDialogPresented += OnLevelStartDialogPresented;

                LevelStartViewController.Present(vc, ViewPresentation.Background);
            }

            /// <summary>
            /// Removes itself from the dialog's event so it fires once per dialog, then shows the
            /// HUD with true.
            /// </summary>
            private void OnLevelStartDialogPresented(LevelStartViewController controller)
            {
                controller.LevelStartDialogPresented -= OnLevelStartDialogPresented;
                HUDShouldShow(true);
            }

            /// <summary>
            /// Public entry point that always switches with a loading view.
            /// </summary>
            public void GoToWorld(int worldIdToLoad)
            {
                TransitionToWorld(worldIdToLoad, true);
            }

            /// <summary>
            /// Requests for the world already shown do nothing. With a loading view,
            /// _doneLoadingMap is cleared first, so the PrefabLoadingCompleted wait does not end at
            /// once because of the previous map; LoadWorldData runs through the view's callback.
            /// </summary>
            private void TransitionToWorld(int worldIdToLoad, bool showLoadingView)
            {
                if (worldIdToLoad == _currentWorldId)
                {
                    return;
                }

                if (showLoadingView)
                {
                    _doneLoadingMap = false; // This is for loading the new world map

                    // Show the loading screen until the new world map is loaded
                    LoadingFullScreenViewController loadView = new LoadingFullScreenViewController(PrefabLoadingCompleted(), () => LoadWorldData(worldIdToLoad));
                    LoadingFullScreenViewController.Present(loadView);
                }
                else
                {
                    LoadWorldData(worldIdToLoad);
                }
            }

            /// <summary>
            /// Valid means a positive id that maps to a world, i.e. WorldIdForLevelId is not -1.
            /// </summary>
            private bool IsValidLevelId(int levelId)
            {
                return (levelId > 0 && GameContextModel<WorldsMessage, Worlds>.Instance.WorldIdForLevelId(levelId) != -1);
            }

            /// <summary>
            /// Side-path progress is used in a limited-time-event world, normal-world progress
            /// otherwise.
            /// </summary>
            public int GetLastUnlockedLevelId()
            {
                if (_isInSpecialWorld)
                {
                    return GameContextModel<ILevelDataDictionaryMessage, PuzzleLevelDataDictionary>.Instance.FurthestLevelInSidePath(GameContextModel<IPuzzleUserInfoMessage, PuzzleLevelProgressDictionary>.Instance, _currentWorldId);
                }
                else
                {
                    return GameContextModel<ILevelDataDictionaryMessage, PuzzleLevelDataDictionary>.Instance.FurthestLevelInNormalWorld(GameContextModel<IPuzzleUserInfoMessage, PuzzleLevelProgressDictionary>.Instance);
                }
            }

            /// <summary>
            /// Ignored while map interactions are disabled; otherwise switches worlds with a
            /// loading view.
            /// </summary>
            public void OnNextWorldNodeTapped(int worldId)
            {
                if (!_allowWorldMapInteractions)
                {
                    return;
                }

                TransitionToWorld(worldId, true);
            }

            /// <summary>
            /// Ignored while interactions are disabled. A level with no progress shows the locked
            /// dialog; otherwise the start dialog is shown, without touching _currentLevelId.
            /// </summary>
            public void OnLevelNodeTapped(int levelId)
            {
                if (!_allowWorldMapInteractions)
                {
                    return;
                }

                var levelProgress = GameContextModel<IPuzzleUserInfoMessage, PuzzleLevelProgressDictionary>.Instance.LevelProgressForLevel(levelId);

                if (levelProgress == null)
                {
                    // Present failure dialog
                    MessageViewController failureDialog = new MessageViewController(
                        GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("DIALOG:HEADER_FAILURE"),
                        GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("LEVEL_LOCKED:MESSAGE"),
                        "LevelLockedDialog");
                    MessageViewController.Present(failureDialog, ViewPresentation.Immediate);
                    return;
                }

                PresentLevelStartDialog(levelId);
            }

            /// <summary>
            /// Switches to the tapped event world with a loading view.
            /// </summary>
            public void OnSpecialEventWorldTapped(int worldId)
            {
                TransitionToWorld(worldId, true);
            }

            /// <summary>
            /// Leaving an event world goes to the world of the furthest normal level, capped by
            /// HighestLevelIdInWorlds(false), e.g. furthest 250 with a highest of 240 shows the
            /// world of level 240. Outside an event world it does nothing.
            /// </summary>
            public void OnLeaveSpecialEventWorldTapped()
            {
                if (!IsInSpecialWorld())
                {
                    return;
                }

                int lastUnlockedNormalLevel = GameContextModel<ILevelDataDictionaryMessage, PuzzleLevelDataDictionary>.Instance.FurthestLevelInNormalWorld(GameContextModel<IPuzzleUserInfoMessage, PuzzleLevelProgressDictionary>.Instance);
                int levelToDisplay = Math.Min(lastUnlockedNormalLevel, GameContextModel<WorldsMessage, Worlds>.Instance.HighestLevelIdInWorlds(false));
                int worldToGoTo = GameContextModel<WorldsMessage, Worlds>.Instance.WorldIdForLevelId(levelToDisplay);
                TransitionToWorld(worldToGoTo, true);
            }

            public bool IsInSpecialWorld()
            {
                return _isInSpecialWorld;
            }

            /// <summary>
            /// True from the start of any world load until the prefab-load callback runs.
            /// </summary>
            public bool IsLoadingMap()
            {
                return !_doneLoadingMap;
            }

            /// <summary>
            /// Waits in three stages, one frame at a time: until the prefab callback has run, then
            /// until the current world's package stops downloading. If the package still needs
            /// downloading after that, a missing-package view is shown.
            /// </summary>
            public IEnumerator PrefabLoadingCompleted()
            {
                while (!_doneLoadingMap)
                {
                    yield return _waitForEndOfFrameEnumerator;
                }

                string packageWorldKey = Worlds.PackageWorldKey(_currentWorldId);
                while (PackageManager.Instance.IsDownloading(packageWorldKey))
                {
                    yield return _waitForEndOfFrameEnumerator;
                }

                if (GameContextModel<WorldsMessage, Worlds>.Instance.PackageNeedsToBeDownloaded(_currentWorldId))
                {
                    MissingPackageViewController missingPackageController = new MissingPackageViewController {
                        worldMapController = this,
                        packageName = packageWorldKey,
                    };
                    MissingPackageViewController.Present(missingPackageController, ViewPresentation.Immediate);
                }
            }

            /// <summary>
            /// _currentWorldId is set first, because the table view's size and cell callbacks read
            /// it. The first load only assigns the data source; later loads unload the recorded
            /// textures and clear the nodes and table so the new world's cell is built.
            /// </summary>
            private void LoadWorldData(int worldId)
            {
                _currentWorldId = worldId;

                Singleton<AudioController>.Instance.PlayBGMusic("bg_world_1.wav", false, true, false, 0.0f);

                _doneLoadingMap = false;

                if ((WorldMapController)_tableView.DataSource != this)
                {
                    _tableView.DataSource = this;
                }
                else
                {
                    for (int i = 0; i < _texturesToUnload.Count; ++i)
                    {
                        Resources.UnloadAsset(_texturesToUnload[i]);
                    }
                    _texturesToUnload.Clear();

                    ClearNodes();
                }
            }

            /// <summary>
            /// Both lists are emptied before the new world is scanned. Baby containers are
            /// collected from active children only, while level placeholders include inactive ones.
            /// </summary>
            private void SetupLoadedWorldMap(GameObject worldMapObject, int worldId)
            {
                _babies.Clear();
                _nodes.Clear();
                _babies.AddRange(worldMapObject.GetComponentsInChildren<WorldMapBabyContainer>());

                LevelNodePlaceholderIndex[] levelNodes = worldMapObject.GetComponentsInChildren<LevelNodePlaceholderIndex>(true);
                LoadLevelNodes(levelNodes, worldId);
            }

            /// <summary>
            /// Each node takes its level id from its placeholder; the world's level list only caps
            /// how many are built, e.g. 20 placeholders and 15 levels build the first 15.
            /// </summary>
            private void LoadLevelNodes(LevelNodePlaceholderIndex[] levelNodes, int worldId)
            {
                int[] levelIds = GameContextModel<WorldsMessage, Worlds>.Instance.LevelIdsInWorld(worldId);

                for (int i = 0; i < levelNodes.Length; i++ )
                {
                    if (i >= levelIds.Length)
                    {
                        break;
                    }

                    int levelId = levelNodes [i].levelId;
                    LoadLevelNode(levelNodes[i].gameObject, worldId, levelId);
                }
            }

            /// <summary>
            /// Always reports the unlock-level state as completed: at once when the node is
            /// missing, otherwise after a fixed 1.5 seconds. The particle prefab loads
            /// asynchronously and is put on the WorldMap layer and sorting layer.
            /// </summary>
            private IEnumerator PlayUnlockNodeParticle(int levelId)
            {
                WorldMapNode node = WorldMapNodeFromLevelId(levelId);
                if (node == null)
                {
                    stateController.HandleStateCompleted(WorldMapState.WorldMapStateUnlockLevel);
                    yield break;
                }
                string prefabName = AssetRegistry.Instance.GetAssetName("MAP_NODE_UNLOCK");

                PrefabLoader.InstantiateOnObject(node.gameObject, prefabName, (loadedObject) => 
                    {
                        if (loadedObject != null)
                        {
                            loadedObject.SetLayerRecursively("WorldMap");
                            loadedObject.SetSortingLayerInChildren("WorldMap");
                        }
                    });

                yield return new WaitForSeconds(1.5f);
                stateController.HandleStateCompleted(WorldMapState.WorldMapStateUnlockLevel);
            }

            /// <summary>
            /// The placeholder is emptied before the controller builds its view in it. A
            /// WorldMapNode component then tags it with level, world and controller, which is how
            /// WorldMapNodeFromLevelId finds it.
            /// </summary>
            private void LoadLevelNode(GameObject emptyNode, int worldId, int levelId)
            {
                emptyNode.DestroyAllChildren();

                LevelNodeController node = new LevelNodeController(levelId, emptyNode, this);
                LevelNodeController.Present(node);

                WorldMapNode worldMapNode = emptyNode.GetOrAddComponent<WorldMapNode>();
                worldMapNode.levelId = levelId;
                worldMapNode.worldId = worldId;
                worldMapNode.nodeController = node;
                _nodes.Add(node);
            }

            /// <summary>
            /// Centers the node in the visible table: node x plus half the cell width minus half
            /// the table width. Example: node at -500 in a 3750-wide cell shown through a 2000-wide
            /// table gives -500 + 1875 - 1000 = 375; y is kept.
            /// </summary>
            private UnityEngine.Vector2 GetScrollPositionForLevelNode(GameObject levelNode)
            {
                float scrollX = levelNode.transform.localPosition.x + _tableView.DataSource.GetSizeForCellInTableView(_tableView, 0).x / 2f - worldMapTableTransform.rect.width / 2f;
                return new UnityEngine.Vector2(scrollX, levelNode.transform.localPosition.y);
            }

            /// <summary>
            /// An invalid id falls back to _currentLevelId. Scrolling happens only when the level
            /// belongs to the world on screen and its node exists; animate chooses the coroutine
            /// over an instant jump.
            /// </summary>
            public void ScrollToLevelNode(int levelId, bool animate = false)
            {
                if (!IsValidLevelId(levelId))
                {
                    levelId = _currentLevelId;
                }

                int worldId = GameContextModel<WorldsMessage, Worlds>.Instance.WorldIdForLevelId(levelId);

                if (_currentWorldId == worldId)
                {
                    WorldMapNode node = WorldMapNodeFromLevelId(levelId);
                    if (node == null)
                    {
                        return;
                    }

                    Vector2 scrollPosition = GetScrollPositionForLevelNode(node.gameObject);
                    if (animate)
                    {
                        StartCoroutine(ScrollTableViewHorizontally(scrollPosition.x));
                    }
                    else
                    {
                        _tableView.ScrollX = scrollPosition.x;
                    }
                }
            }

            /// <summary>
            /// The target is clamped to the scrollable range, and moves under 10 are skipped. Each
            /// frame moves at most 10, or half the remaining distance once closer, stopping at
            /// either edge; e.g. 0 to 100 goes 10, 20 ... 90, 95, 97.5 and so on until within 0.1,
            /// then snaps to 100.
            /// </summary>
            private IEnumerator ScrollTableViewHorizontally(float scrollX)
            {
                scrollX = UnityEngine.Mathf.Clamp(scrollX, 0, _tableView.ScrollableWidth);
                float deltaX = _tableView.ScrollX - scrollX;

                if (Math.Abs(deltaX) < ANIMATED_SCROLL_SPEED_MAX)
                {
                    yield break;
                }

                while (Math.Abs(deltaX) > 0.1f)
                {
                    // Clamp animation speed
                    if (deltaX > ANIMATED_SCROLL_SPEED_MAX)
                    {
                        deltaX = ANIMATED_SCROLL_SPEED_MAX;
                    }
                    else if (deltaX < -ANIMATED_SCROLL_SPEED_MAX)
                    {
                        deltaX = -ANIMATED_SCROLL_SPEED_MAX;
                    }
                    else
                    {
                        deltaX = deltaX / 2.0f;
                    }

                    if (_tableView.ScrollX - deltaX >= _tableView.ScrollableWidth)
                    {
                        _tableView.ScrollX = _tableView.ScrollableWidth;
                        deltaX = 0f;
                    }
                    else if (_tableView.ScrollX - deltaX <= 0f)
                    {
                        _tableView.ScrollX = 0f;
                        deltaX = 0f;
                    }
                    else
                    {
                        _tableView.ScrollX -= deltaX;
                        deltaX = _tableView.ScrollX - scrollX;
                    }

                    yield return null;
                }

                _tableView.ScrollX = scrollX;
                yield break;
            }

            /// <summary>
            /// Searches every WorldMapNode under the table, inactive ones included, and returns the
            /// first whose level matches, or null.
            /// </summary>
            public WorldMapNode WorldMapNodeFromLevelId(int levelId)
            {
                WorldMapNode[] worldMapNodes = _tableView.GetComponentsInChildren<WorldMapNode>(true);
                foreach (WorldMapNode node in worldMapNodes)
                {
                    if (node.levelId == levelId)
                    {
                        return node;
                    }
                }
                return null;
            }

            /// <summary>
            /// Returns the first transition node, in hierarchy order, whose world x is greater than
            /// the given x, or null.
            /// </summary>
            public MapTransitionNode ExitTransitionNode(float xPosition)
            {
                MapTransitionNode[] transitionNodes = _tableView.GetComponentsInChildren<MapTransitionNode>(true);
                for (int i = 0; i < transitionNodes.Length; ++i)
                {
                    if (transitionNodes [i].transform.position.x > xPosition)
                    {
                        return transitionNodes[i];
                    }
                }
                return null;
            }

            /// <summary>
            /// Returns the first transition node, in hierarchy order, whose world x is less than
            /// the given x, or null.
            /// </summary>
            public MapTransitionNode EntranceTransitionNode(float xPosition)
            {
                MapTransitionNode[] transitionNodes = _tableView.GetComponentsInChildren<MapTransitionNode>(true);
                for (int i = 0; i < transitionNodes.Length; ++i)
                {
                    if (transitionNodes [i].transform.position.x < xPosition)
                    {
                        return transitionNodes[i];
                    }
                }
                return null;
            }

            /// <summary>
            /// Creates the state controller and links it back to this map; stateController is used
            /// by the state machine, completion and coroutine methods, so this must run before
            /// them.
            /// </summary>
            public void Setup()
            {
                stateController = new WorldMapStateController();
                stateController.worldMapController = this;
            }

            /// <summary>
            /// Clears the pending level before starting, so a later prefab load does not open it
            /// again.
            /// </summary>
            public void StartStateMachine()
            {
                _pendingLevelId = 0;
                stateController.StartEndLevelStateMachine();
            }

            /// <summary>
            /// Forwards the completed state to the state controller.
            /// </summary>
            public void CompleteState(WorldMapState state)
            {
                stateController.HandleStateCompleted(state);
            }

            /// <summary>
            /// Starts the picture-flying coroutine, which reports completion itself.
            /// </summary>
            public void StartFlyUserProfile(int startLevel, int endLevel)
            {
                StartCoroutine(FlyUserProfile(startLevel, endLevel));
            }

            /// <summary>
            /// The player's picture leaves the start node and flies to the end node or, when the
            /// end level is not on this map but has level data, to the first transition node to the
            /// right. After the fly duration the receiver finishes the flight; every path ends by
            /// reporting the fly state completed.
            /// </summary>
            IEnumerator FlyUserProfile(int startLevel, int endLevel)
            {
                WorldMapNode startNode = WorldMapNodeFromLevelId(startLevel);
                WorldMapNode endNode = WorldMapNodeFromLevelId(endLevel);

                if (startNode == null)
                {
                    stateController.HandleStateCompleted(WorldMapState.WorldMapStateFlyUserProfile);
                    yield break;
                }

                UnityEngine.GameObject picture = startNode.nodeController.DetachMyPicture();
                MapTransitionNode transitionNode = null;

                if(endNode != null)
                {
                    endNode.nodeController.AttachMyPicture(picture, WorldMapStateController.FLY_PROFILE_DURATION);
                }
                else
                {
                    PuzzleLevelDataDictionary levelDatas = GameContextModel<ILevelDataDictionaryMessage, PuzzleLevelDataDictionary>.Instance;
                    AppLevelDataMessage nextLevel = levelDatas[endLevel] as AppLevelDataMessage;

                    if(nextLevel == null)
                    {
                        stateController.HandleStateCompleted(WorldMapState.WorldMapStateFlyUserProfile);
                        yield break;
                    }

                    transitionNode = ExitTransitionNode(startNode.transform.position.x);

                    if(transitionNode != null)
                    {
                        transitionNode.AttachMyPicture(picture, WorldMapStateController.FLY_PROFILE_DURATION);
                    }
                }           

                yield return new WaitForSeconds(WorldMapStateController.FLY_PROFILE_DURATION);
                if(endNode != null)
                {
                    endNode.nodeController.FinishFlyingPicture();
                }
                else if(transitionNode != null)
                {
                    transitionNode.FinishFlyingPicture();
                }

                stateController.HandleStateCompleted(WorldMapState.WorldMapStateFlyUserProfile);
            }

            public void StartFlyUserProfileWorldStart(int endLevel)
            {
                StartCoroutine(FlyUserProfileWorldStart(endLevel));
            }

            /// <summary>
            /// No flight is animated here: the end node, if present, finishes the flight at once
            /// and the state is reported completed.
            /// </summary>
            IEnumerator FlyUserProfileWorldStart(int endLevel)
            {
                WorldMapNode endNode = WorldMapNodeFromLevelId(endLevel);

                if (endNode != null)
                {
                    endNode.nodeController.FinishFlyingPicture();
                }
                stateController.HandleStateCompleted(WorldMapState.WorldMapStateFlyUserProfileWorldStart);
                yield break;
            }

             /// <summary>
             /// The node is shown as current before the particle coroutine starts.
             /// </summary>
             public void StartPlayUnlockNodeParticle(int levelId)
            {
                ShowCurrentLevelNode(levelId);
                StartCoroutine(PlayUnlockNodeParticle(levelId));
            }
        }
    }
}
