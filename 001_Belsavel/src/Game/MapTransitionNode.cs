/*
 * Runs a world-map boat node that leads to another world. On Start it picks and plays a boat mesh
 * animation based on travel direction, the pair of worlds and whether the target is unlocked; it
 * hides itself if the target world number exceeds the world count. While an unlocked target's
 * package downloads, the mesh is dimmed and a coroutine shows progress through its alpha, then
 * re-runs Setup. A tap either warns that the world is still downloading or asks the parent
 * WorldMapController to travel there.
 */
namespace Belsavel.Game
{
    using UnityEngine;
    using System;
    using System.Collections;
    using Belsavel.Core;
    using Belsavel.Core.GameContext;
    using Belsavel.UI;

    public class MapTransitionNode : MonoBehaviour
    {
        private const float LEADERBOARD_MY_Y_OFFSET = 120f;
        
        private bool _loadingMyPicturePrefab = false;
        private FBMapIcons _mapIcons;
        private bool _shouldSetupPictures = false;
        private WorldMapController _mapController;
        
        [SerializeField]
        private int _worldIdToTransitionTo;
        [SerializeField]
        private S8Mesh _mesh;
        
        private void Start()
        {
            // _mapIcons only exists after Start, so RemoveMyPicture and FinishFlyingPicture expect
            // Start to have run.
            this._mapIcons = new FBMapIcons(0, base.gameObject, 0, LEADERBOARD_MY_Y_OFFSET, 0);
            this._mapController = this.gameObject.GetComponentInParent<WorldMapController>();
            
            // Setup runs before the download check so that its alpha reset to 1 does not overwrite
            // the dimming applied below.
            Setup();

            if (_worldIdToTransitionTo <= GameContextModel<WorldsMessage, Worlds>.Instance.NumberOfWorlds() && GameContextModel<WorldsMessage, Worlds>.Instance.IsWorldUnlocked(_worldIdToTransitionTo) && GameContextModel<WorldsMessage, Worlds>.Instance.PackageNeedsToBeDownloaded(_worldIdToTransitionTo))
            {
                _mesh.alpha = 0.5f;
                _mesh.useSetAlpha = true;
                StartCoroutine(ArrowChecker());
            }
        }

        private void Setup()
        {
            if (_worldIdToTransitionTo <= GameContextModel<WorldsMessage, Worlds>.Instance.NumberOfWorlds())
            {
                this.gameObject.SetActive(true);
                if (_mesh == null)
                {
                    return;
                }
                _mesh.alpha = 1f;
                _mesh.useSetAlpha = false;

                // Example: target world 2 from world 1 gives "right", boat 1 and, if world 2 is
                // unlocked, world_map/boat1_rightarrow.pbin. Going from world 4 to 5 gives boat 4,
                // so world_map/boat_generic_rightarrow.pbin is used.
                string direction = _worldIdToTransitionTo > _mapController.CurrentWorldId ? "right" : "left";
                int boatNumber = Math.Min(_worldIdToTransitionTo, _mapController.CurrentWorldId);  
                bool isWorldUnlocked = GameContextModel<WorldsMessage, Worlds>.Instance.IsWorldUnlocked(_worldIdToTransitionTo);
                string arrow = isWorldUnlocked? "arrow" : "noarrow";

                if (boatNumber <= 2)
                {
                    _mesh.pbinPath = "world_map/boat" + boatNumber + "_"+ direction + arrow + ".pbin";
                }
                else
                {
                    _mesh.pbinPath = "world_map/boat_generic_"+ direction + arrow + ".pbin";
                }
                _mesh.ResetAndPlay();
            }
            else
            {
                this.gameObject.SetActive(false);
            }
        }

        private IEnumerator ArrowChecker()
        {
            float progress = GameContextModel<WorldsMessage, Worlds>.Instance.PackageDownloadProgress(_worldIdToTransitionTo);

            // Polls once per second and uses the progress fraction directly as alpha. When
            // progress reaches 1, Setup restores full alpha and turns useSetAlpha off.
            while(progress < 1f)
            {
                yield return new WaitForSeconds(1f);
                progress = GameContextModel<WorldsMessage, Worlds>.Instance.PackageDownloadProgress(_worldIdToTransitionTo);
                _mesh.alpha = progress;
            }

            Setup();
        }

        public void MapTransitionPressed()
        {
            // Prevent the user from traveling to a map that doesn't have the assets downloaded for it.
            if (GameContextModel<WorldsMessage, Worlds>.Instance.IsWorldUnlocked(_worldIdToTransitionTo) && GameContextModel<WorldsMessage, Worlds>.Instance.PackageNeedsToBeDownloaded(_worldIdToTransitionTo))
            {
                string title = GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("GENERIC_WORD:ATTENTION");
                string message = GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("WORLD_MAP:DOWNLOADING");

                MessageViewController dialog = new MessageViewController(title, message, "MessageDialog", null, null, null, null, true);
                MessageViewController.Present(dialog, ViewPresentation.Immediate);
            }
            else if (GameContextModel<WorldsMessage, Worlds>.Instance.IsWorldUnlockedAndDownloaded(_worldIdToTransitionTo) && _worldIdToTransitionTo <= GameContextModel<WorldsMessage, Worlds>.Instance.NumberOfWorlds())
            {
                // Travel only happens for an unlocked, downloaded world within the world count;
                // tapping a locked world does nothing.
                _mapController.OnNextWorldNodeTapped(_worldIdToTransitionTo);
            }
        }

        public GameObject RemoveMyPicture()
        {
            return this._mapIcons.DetachMyPicture();
        }

        public void AttachMyPicture(GameObject picture, float duration)
        {
            // A null picture is ignored instead of being passed to the icons.
            if (picture == null)
            {
                return;
            }
            this._mapIcons.AttachMyPicture(picture, duration);
        }

        public void SetupMyPicture()
        {
            if (_mapIcons != null)
            {
                this._mapIcons.SetupPictures(true);
            }
        }
        
        public void FinishFlyingPicture()
        {
            this._mapIcons.FinishFlyingPicture();
        }

    }
}
