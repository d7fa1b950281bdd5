/*
 * Places the player's own picture and friend pictures on one world map level node, loading their
 * prefabs asynchronously under the parent node. SetupPictures decides from side-path progress
 * whether the player's picture belongs here, and LoadFriends adds friend pictures from the
 * leaderboard. DetachMyPicture hands the picture object to the caller, and AttachMyPicture takes
 * one in, reparents it and tweens it to the leaderboard offset. FinishFlyingPicture then sets its
 * final position, and flags guard against duplicate or stale loads.
 */
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Levels;
using Belsavel.Puzzle;
using Belsavel.Social;
using Belsavel.UI;
using System.Collections.Generic;
using UnityEngine;

namespace Belsavel.Game
{
    public class FBMapIcons
    {
        /// <summary>
        /// LoadFriendsRecursive stops after this many pictures, so only the first friend in the
        /// list is shown.
        /// </summary>
        private const int NUMBER_OF_FRIENDS_TO_SHOW = 1;

        private float _leaderboardXOffset;
        private float _leaderboardYOffset;
        private bool _showingMyPicture;
        /// <summary>
        /// True while a player picture prefab is loading, so repeated LoadMyPicture calls don't
        /// start a second load.
        /// </summary>
        private bool _loadingMyPicturePrefab;
        private GameObject _myPicture;
        private GameObject _parentNode;
        private bool _shouldSetupPictures;
        /// <summary>
        /// One-shot: SetupMyPicture resets it to false after every call.
        /// </summary>
        private bool _forceShowMyPicture;
        private int _levelId;
        private int _sidePathId;

        private List<GameObject> _leaderboardPictures = new List<GameObject>();

        public FBMapIcons(int levelId, GameObject parentNode, float leaderboardXOffset, float leaderboardYOffset, int sidePathId = 0)
        {
            _levelId = levelId;
            _leaderboardXOffset = leaderboardXOffset;
            _leaderboardYOffset = leaderboardYOffset;

            _parentNode = parentNode;
            _sidePathId = sidePathId;
            
        }

        public bool ShouldSetupPictures
        {
            get
            {
                return _shouldSetupPictures;
            }

            set
            {
                _shouldSetupPictures = value;
            }
        }

        /// <summary>
        /// Friends load here only when the player's picture is not shown; after a fresh load,
        /// LoadMyPicture's prefab callback loads them instead.
        /// </summary>
        public void SetupPictures(bool forceShowMyPicture)
        {
            _forceShowMyPicture = forceShowMyPicture;
            _shouldSetupPictures = false;
            SetupMyPicture();
            if (!_showingMyPicture)
            {
                LoadFriends();
            }
        }

        public Vector3 MyPicturePosition()
        {
            return _parentNode.gameObject.transform.position; ;
        }

        /// <summary>
        /// Gives up ownership and clears the showing flag even when there is no picture, so an
        /// in-flight load discards its result.
        /// </summary>
        public GameObject DetachMyPicture()
        {
            _showingMyPicture = false;
            if (_myPicture == null)
            {
                return null;
            }
            GameObject myPicture = _myPicture;
            _myPicture = null;
            return myPicture;
        }

        public void AttachMyPicture(GameObject picture, float duration)
        {
            // A null picture falls back to building this node's picture from progress data.
            if (picture == null)
            {
                SetupMyPicture();
                return;
            }

            // Replacing a different picture destroys the old one; re-attaching the same object
            // keeps it.
            if (_myPicture != null && _myPicture != picture)
            {
                GameObject.Destroy(_myPicture);
            }

            _myPicture = picture;
            // SetParent keeps world position, so the local position read for the flight is where
            // the picture already appears.
            _myPicture.transform.SetParent(_parentNode.gameObject.transform);
            _showingMyPicture = true;
            FlyPicture(_myPicture.transform.localPosition, duration);
        }

        private void FlyPicture(Vector3 localPosition, float duration)
        {
            // Tweens from the given local position to the leaderboard offset, playing once over
            // duration seconds.
            var controller = _myPicture.GetOrAddComponent<TweenTranslationPoints>();
            controller.StartLocalPosition = localPosition;
            controller.TargetLocalPosition = new Vector3(_leaderboardXOffset, _leaderboardYOffset);
            controller.ParentController.DurationInSeconds = duration;
            controller.ParentController.PlayOneShot();
        }

        public void FinishFlyingPicture()
        {
            // Without a picture, try building one; SetupPictures may start an asynchronous load,
            // leaving _myPicture still null.
            if (_myPicture == null)
            {
                SetupPictures(false);
            }

            if (_myPicture == null)
            {
                return;
            }

            _myPicture.transform.localPosition = new Vector3(_leaderboardXOffset, _leaderboardYOffset);
            _showingMyPicture = true;
        }

        /// <summary>
        /// Animation only happens on a fresh load: an existing picture is just reconfigured, and a
        /// zero startPosition means no flight.
        /// </summary>
        public void LoadAndAnimateMyPicture(float duration, Vector3 startPosition)
        {
            LoadMyPicture(startPosition, duration);
        }

        private void LoadMyPicture(Vector3 startPosition, float duration = 0)
        {
            // On an inactive node nothing changes, not even the showing flag.
            if (!_parentNode.activeInHierarchy)
            {
                return;
            }

            _showingMyPicture = true;

            if (_myPicture == null)
            {
                if (_loadingMyPicturePrefab)
                {
                    return;
                }

                _loadingMyPicturePrefab = true;

                PrefabLoader.InstantiateOnObject(_parentNode, "WorldMapPlayerMe", delegate (GameObject loadedObject)
                {
                    _loadingMyPicturePrefab = false;
                    // Discards the load if the picture was detached or hidden meanwhile, or if
                    // another picture arrived first.
                    if (!_showingMyPicture || _myPicture != null)
                    {
                        GameObject.Destroy(loadedObject);
                        return;
                    }

                    _myPicture = loadedObject;

                    loadedObject.transform.localPosition = new Vector3(_leaderboardXOffset, _leaderboardYOffset);
                            
                    loadedObject.SetLayerRecursively("WorldMap");
                    LevelsLeaderboardMapItemView mapItemView = loadedObject.GetComponent<LevelsLeaderboardMapItemView>();
                    mapItemView.Configure(new LevelsLeaderboardMapItemView.Config { fbuid = FacebookManager.Instance.GetMyUserId(), defaultImage = "world_map_container_player_me_bg.png" });

                    LoadFriends();

                    // Vector3.zero doubles as "no animation". Otherwise the picture jumps to
                    // startPosition and flies to the offset, and AttachMyPicture keeps it because
                    // it is already _myPicture.
                    if (startPosition != Vector3.zero)
                    {
                        loadedObject.transform.localPosition = startPosition;
                        AttachMyPicture(loadedObject, duration);
                    }

                }, string.Empty);
            }
            else
            {
                LevelsLeaderboardMapItemView mapItemView = _myPicture.GetComponent<LevelsLeaderboardMapItemView>();
                // An existing picture is only refreshed with the player's id; no friends are
                // loaded and no flight starts.
                mapItemView.Configure(new LevelsLeaderboardMapItemView.Config { fbuid = FacebookManager.Instance.GetMyUserId(), defaultImage = "world_map_container_player_me_bg.png" });
            }
        }

        public void LoadFriends()
        {
            // Clears earlier friend pictures first so repeated calls don't stack them.
            DestroyFriends();

            if (!FacebookManager.Instance.IsConnected())
            {
                return;
            }

            List<string> friends = GameContextModel<ILevelsLeaderboardMessage, LevelsLeaderboard>.Instance.FbuidsForFurthestLevel(_levelId);

            if (friends == null)
            {
                return;
            }

            LoadFriendsRecursive(friends, 0);
        }


        /// <summary>
        /// Loads one friend prefab at a time, and each callback starts the next until index reaches
        /// NUMBER_OF_FRIENDS_TO_SHOW or the end of the list. With a limit of 1 and three friends,
        /// only friends[0] is loaded.
        /// </summary>
        public void LoadFriendsRecursive(List<string> friends, int index)
        {
            PrefabLoader.InstantiateOnObject(_parentNode, "WorldMapPlayerFriend", delegate (GameObject loadedObject)
            {
                // Drops the picture if the player disconnected while it loaded.
                if (!FacebookManager.Instance.IsConnected())
                {
                    UnityEngine.Object.Destroy(loadedObject);
                    return;
                }

                _leaderboardPictures.Add(loadedObject);

                // Friend pictures sit at x 0, while the player's picture uses the x offset.
                loadedObject.transform.localPosition = new Vector3(0, _leaderboardYOffset);
                loadedObject.SetLayerRecursively("WorldMap");

                LevelsLeaderboardMapItemView mapItemView = loadedObject.GetComponent<LevelsLeaderboardMapItemView>();
                mapItemView.Configure(new LevelsLeaderboardMapItemView.Config { fbuid = friends[index], defaultImage = "world_map_container_player_me_bg.png" });

                var spriteRenderers = mapItemView.GetComponentsInChildren<SpriteRenderer>();
                foreach (var spriteRenderer in spriteRenderers)
                {
                    // Raises each later friend by 2 sorting steps so it draws above earlier ones:
                    // index 0 adds 0, index 1 adds 2.
                    spriteRenderer.sortingOrder += (2 * index);
                }

                index++;

                if (index < NUMBER_OF_FRIENDS_TO_SHOW && index < friends.Count)
                {
                    LoadFriendsRecursive(friends, index);
                }

            }, string.Empty);
        }

        public void DestroyFriends()
        {
            foreach (GameObject picture in _leaderboardPictures)
            {
                UnityEngine.Object.Destroy(picture);
            }
            _leaderboardPictures.Clear();
        }


        public void SetupMyPicture()
        {
            // Furthest level reached on this node's side path, given the player's progress.
            int furthestLevelInSidePath = GameContextModel<ILevelDataDictionaryMessage, Belsavel.Puzzle.PuzzleLevelDataDictionary>.Instance.FurthestLevelInSidePath(GameContextModel<IPuzzleUserInfoMessage, Belsavel.Puzzle.PuzzleLevelProgressDictionary>.Instance, _sidePathId);

            // Example: with furthest level 12, the node for level 12 shows the picture, while the
            // node for level 11 destroys any picture it still holds.
            if ((furthestLevelInSidePath == _levelId) || _forceShowMyPicture)
            {
                LoadMyPicture(Vector3.zero);
            }
            else if (_showingMyPicture)
            {
                if (_myPicture != null)
                {
                    GameObject.Destroy(_myPicture);
                    _myPicture = null;
                }
                _showingMyPicture = false;
            }
            _forceShowMyPicture = false;
        }
    }
}
