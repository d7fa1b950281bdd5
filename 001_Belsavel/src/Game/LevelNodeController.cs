/*
 * Drives one world-map level node. When it is presented, it checks that the level data exists,
 * loads the prefab for the level type through PrefabLoader, and in the load callback sets up the
 * LevelNodeView, an optional LevelGateController and the FBMapIcons for the player and friend
 * pictures. Later calls from the map (lock state, interactability, refreshes, login events,
 * context updates) go to whichever of those objects exist, so every forward is null-checked. The
 * view calls back here to read level data, set the lock flag and load stars, and reports its
 * destruction through OnViewDestroy.
 */
namespace Belsavel.Game
{
    using UnityEngine;
    using UnityEngine.UI;
    using System;
    using System.Collections.Generic;
    using Belsavel.Core;
    using Belsavel.Core.GameContext;
    using Belsavel.UI;
    using Belsavel.Puzzle;
    using Belsavel.Levels;
    using Belsavel.Gate;
    using Belsavel.Game.UI;


    public class LevelNodeController
    {
        private const float LEADERBOARD_MY_X_OFFSET = 3f;
        private const float LEADERBOARD_MY_Y_OFFSET = 153f;

        private int _levelId;
        private GameObject _parentNode;
        private WorldMapController _worldMapController;
        private FBMapIcons _mapIcons;

        private int _displayedStars = -1;
        /// <summary>
        /// Set when SetupPictures arrives before the prefab callback has created _mapIcons. The
        /// callback then runs SetupPictures(false), so a deferred forceShowMyPicture of true is not
        /// carried over.
        /// </summary>
        private bool _shouldSetupPictures = false;
        /// <summary>
        /// Cached lock state, written by SetLocked (mostly from LevelNodeView.Configure) and read
        /// by OpenLevelSelection.
        /// </summary>
        private bool _isLocked;
        /// <summary>
        /// Created in the prefab callback and cleared in OnViewDestroy, so it is null before the
        /// prefab loads and after the view is destroyed.
        /// </summary>
        public LevelGateController _gateController;

        private string _prefabName;
        private GameObject _prefabGameObject;
        private LevelNodeView _nodeView;

        /// <summary>
        /// Holds which prefab to use for each level type.
        /// </summary>
        private static Dictionary<LevelType, string> _LEVEL_PREFAB_NAMES = new Dictionary<LevelType, string>()
        {
            { LevelType.Sequential, "WorldMapLevelNodeRecipe" },
            { LevelType.Mining, "WorldMapLevelNodeDigging" },
            { LevelType.Orangutan, "WorldMapLevelNodeMonkey" },
            { LevelType.Sleepy, "WorldMapLevelNodeSleepy" },
            { LevelType.Wave, "WorldMapLevelNodeWaves" }
        };

        public LevelNodeController(int levelId, GameObject parentNode, WorldMapController worldMapController)
        {
            this._levelId = levelId;
            this._parentNode = parentNode;
            this._worldMapController = worldMapController;
        }

        public AppLevelDataMessage LevelDataMessage
        {
            get
            {
                // Indexes the shared level dictionary by _levelId; GetPrefabName treats a null
                // result as a reason to use the default prefab.
                return GameContextModel<LevelDataDictionaryMessage, AppLevelDataDictionary>.Instance[_levelId];
            }
        }

        public LevelProgressMessage LevelProgressMessage
        {
            get
            {
                // Null means the user has no progress entry for this level: LevelNodeView then
                // marks the node locked, and LoadStars shows zero stars.
                ILevelProgressMessage levelProgress = GameContextModel<IPuzzleUserInfoMessage, PuzzleLevelProgressDictionary>.Instance.LevelProgressForLevel(_levelId);

                if (levelProgress == null)
                {
                    return null;
                }
                else
                {
                    return levelProgress.LevelProgress;
                }
            }
        }

        /// <summary>
        /// Display the LevelNode view controlled by this controller.
        /// </summary>
        public static void Present(LevelNodeController controller)
        {
            controller.ShowView();
        }

        /// <summary>
        /// Hides the node if there is no level data, otherwise instantiates the node prefab and configures it.
        /// </summary>
        private void ShowView()
        {
            // Runs once PrefabLoader has instantiated the prefab under _parentNode. _nodeView is
            // assigned first because the gate controller is built on its gateViewPlaceHolder.
            System.Action<GameObject> callback = new System.Action<GameObject>((loadedObject) => {

                _prefabGameObject = loadedObject;
                _nodeView = loadedObject.GetComponent<LevelNodeView>();
                _nodeView.Configure(this);

                _gateController = new LevelGateController(_levelId,_nodeView.gateViewPlaceHolder, this);
                if(_gateController.DoesGateExist())
                {
                    LevelGateController.Present(_gateController);
                } 

                const float FRIEND_PICS_Y_OFFSET = LEADERBOARD_MY_Y_OFFSET;
                // Side-path levels pass their page id to the icons; other levels pass 0.
                _mapIcons = new FBMapIcons(_levelId, _parentNode, LEADERBOARD_MY_X_OFFSET, FRIEND_PICS_Y_OFFSET, LevelDataMessage.LevelData.LevelData.sidePathLevel ? LevelDataMessage.LevelData.pageId : 0);
                
                // Replays a SetupPictures request that came in before this callback created
                // _mapIcons.
                if (_shouldSetupPictures)
                {
                    _mapIcons.SetupPictures(false);
                }
            });

            bool hasDataMessage =
                GameContextModel<ILevelDataDictionaryMessage, PuzzleLevelDataDictionary>.Instance.LevelDataExists(_levelId);

            // Without level data the whole parent node is hidden and no prefab is loaded, so
            // _nodeView, _gateController and _mapIcons stay null.
            if (!hasDataMessage)
            {
                _parentNode.SetActive(false);
                return;
            }

            _prefabName = GetPrefabName();

            PrefabLoader.InstantiateOnObject(_parentNode, _prefabName, callback, string.Empty);
        }

        public void OnViewDestroy()
        {
            if (_gateController != null)
            {
                _gateController.OnViewDestroy();
            }

            // Hands the instance back to PrefabLoader under its prefab name, with the app's object
            // pool limits. The references are then cleared so RefreshView, SetInteractable and
            // SetLocked stop forwarding to them.
            PrefabLoader.DestroyObject(_prefabGameObject, _prefabName, GameContextModel<AppConstantsMessage, AppConstants>.Instance.ObjectPoolLimits);
            _nodeView = null;
            _gateController = null;
        }

        public void FBLoginSuccess()
        {
            if (_mapIcons != null)
            {
                _mapIcons.SetupMyPicture();
            }
        }

        public void FBLogoutSuccess()
        {
            if (_mapIcons != null)
            {
                _mapIcons.SetupMyPicture();
                _mapIcons.DestroyFriends();
            }
        }

        private string GetPrefabName()
        {
            // Falls back to the Sequential prefab when level data is missing or its type has no
            // entry. For example, a Mining level maps to WorldMapLevelNodeDigging, while an
            // unlisted type gets WorldMapLevelNodeRecipe.
            string prefabName = _LEVEL_PREFAB_NAMES[LevelType.Sequential];

            AppLevelDataMessage levelDataMessage = this.LevelDataMessage;

            if (levelDataMessage != null)
            {
                string mappedName;
                if (_LEVEL_PREFAB_NAMES.TryGetValue(levelDataMessage.appLevel.goal.levelType, out mappedName))
                {
                    prefabName = mappedName;
                }
            }
            return prefabName;
        }

        public void LoadStars(Image[] stars)
        {
            // stars might be null if the node is locked
            if (stars == null)
            {
                return;
            }

            // A level with no progress counts as zero stars.
            int starsToDisplay = (this.LevelProgressMessage != null)? this.LevelProgressMessage.stars: 0;
            if (starsToDisplay != _displayedStars)
            {
                // Only the single image at index stars-1 is enabled and every other one is
                // disabled: with 2 stars index 1 shows, and with 0 stars none do.
                for (int i = 0; i < stars.Length; i++)
                {
                    if (stars[i] != null)
                    {
                        // if we have 3 stars, show stars 1, 2, 3 i.e, preceding star
                        stars[i].enabled = i == starsToDisplay -1;
                    }
                }
            }
        }

        /// <summary>
        /// If the level is locked by gate, open a gate dialog if it is time to do so, otherwise check if we have done the puzzle that data needed to open the gate.
        /// Otherwise, open the level selection screen.
        /// </summary>
        public void OpenLevelSelection()
        {
            // The && chain stops early, so the gate controller is only queried when the node is
            // locked and GateManager reports a gate for this level. A reachable gate that cannot
            // yet be passed opens the gate dialog; every other case goes to normal tap handling.
            if(IsLocked() && GateManager.Instance.IsLockedByGate(_levelId) && _gateController.CanReachGate() && !_gateController.CanPassGate())
            {
                _gateController.OpenGateDialogView();
            }
            else
            { 
                if (_worldMapController != null)
                {
                    _worldMapController.OnLevelNodeTapped(_levelId);
                }
            }
        }

        public void SetupPictures(bool forceShowMyPicture)
        {
            if (_mapIcons != null)
            {
                _mapIcons.SetupPictures(forceShowMyPicture);
            }
            else
            {
                // Remembered and replayed by the prefab callback once _mapIcons exists.
                _shouldSetupPictures = true;
            }
        }

        public GameObject DetachMyPicture()
        {
            if (_mapIcons != null)
            {
                return _mapIcons.DetachMyPicture();
            }
            return null;
        }

        public void AttachMyPicture(GameObject picture, float duration)
        {
            if (_mapIcons != null)
            {
                _mapIcons.AttachMyPicture(picture, duration);
            }
        }

        public void FinishFlyingPicture()
        {
            if (_mapIcons != null)
            {
                _mapIcons.FinishFlyingPicture();
            }
        }
        
        public void HandleOnGameContextUpdated(Dictionary<string, object> updatedKeys)
        {
            // Leaderboard changes reload friend pictures. UserInfo changes re-run Configure, which
            // recomputes lock state and stars, but only on an active and enabled view.
            if (updatedKeys.ContainsKey("Leaderboard") && _mapIcons != null)
            {
                _mapIcons.LoadFriends();
            }
            
            if (updatedKeys.ContainsKey("UserInfo") && _nodeView != null && _nodeView.isActiveAndEnabled)
            {
                _nodeView.Configure(this);
            }
        }

        public void RefreshView()
        {
            if (_nodeView != null)
            {
                _nodeView.Configure(this);
            }

            if (_gateController != null)
            {
                // The gate is updated after the view is reconfigured, so it runs after any
                // SetLocked that Configure triggers.
                _gateController.Update();
            }
        }

        public void SetInteractable(bool interactable)
        {
            if (_nodeView != null)
            {
                _nodeView.SetInteractable(interactable);
            }

            if (_gateController != null)
            {
                _gateController.SetInteractable(interactable);
            }
        }

        public bool IsLocked()
        {
            return _isLocked;
        }
        public void SetLocked(bool locked)
        {
            // The flag is stored even when no view exists yet, so IsLocked answers while the
            // prefab is still loading.
            _isLocked = locked;

            if (_nodeView != null)
            {
                _nodeView.SetLocked(_isLocked);
            }
            
            if (_gateController != null)
            {
                _gateController.SetLocked(locked);
            }
        }

        public void UnlockGate()
        {
            if(_gateController != null)
            {
                _gateController.UnlockGate();
            }
        }
    }
}
