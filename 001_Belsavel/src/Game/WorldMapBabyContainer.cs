/*
 * Holds one map baby's identity and acts as the controller for its pooled WorldMapBaby view. On
 * enable it reads the baby's metadata, then loads the view prefab and hands itself to the view's
 * Configure. If the baby is unknown, it deactivates itself instead. The view calls back here for
 * frame ranges, ownership and new-baby checks, and to open the collection book or the share sheet.
 * Both dialogs reset WorldMapBabyView.pendingDialog through ShowingDialogAction.
 */
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.Game
{
    public class WorldMapBabyContainer : MonoBehaviour
    {
        public string animationPrefix;

        [SerializeField]
        private int _babyId;

        private string _materialName;

        private WorldMapBabyView _view;

        private GameObject _prefabObject;

        public void OnEnable()
        {
            // Loads only when no instance exists yet; AddObjectToPool clears the field, so a later
            // enable loads the view again.
            if (!(_prefabObject != null))
            {
                if (Setup())
                {
                    PrefabLoader.InstantiateOnObject(base.gameObject, "WorldMapBaby", delegate (GameObject loadedObject)
                    {
                        _prefabObject = loadedObject;
                        _view = loadedObject.GetComponent<WorldMapBabyView>();
                        _view.Configure(this);
                    });
                }
                else
                {
                    base.gameObject.SetActive(false);
                }
            }
        }

        public void RefreshView()
        {
            if (_view != null)
            {
                _view.Refresh();
            }
        }

        public bool Setup()
        {
            MetaBabyMessage metaBaby = GameContextModel<BabiesMessage, Babies>.Instance.BabyForBabyId(_babyId);
            if (metaBaby == null)
            {
                return false;
            }
            animationPrefix = metaBaby.animationPrefix;
            // For example, a texturePrefix of "abc" gives "abc_material".
            _materialName = $"{metaBaby.texturePrefix}_material";
            return true;
        }

        public void AddObjectToPool()
        {
            // Returns the instance to the pool under the same key it was loaded with, capped by
            // the app's pool limits.
            PrefabLoader.DestroyObject(_prefabObject, "WorldMapBaby", GameContextModel<AppConstantsMessage, AppConstants>.Instance.ObjectPoolLimits);
            _prefabObject = null;
        }

        public string MaterialName => _materialName;

        public void SetupFramesForKey(string key, out int startFrame, out int endFrame)
        {
            BabyPbinUtils.SetupFramesForKey(animationPrefix, key, out startFrame, out endFrame);
        }

        public bool BabyIsNew()
        {
            return BabyManager.Instance.newlyAcquiredBabiesOnMap.Contains(_babyId);
        }

        public bool ShouldShowLockedImage()
        {
            // Locked means the user's owned babies have no record for this id.
            return GameContextModel<OwnedBabiesMessage, OwnedBabies>.Instance.UserBabyForBabyId(_babyId) == null;
        }

        public void RegisterBabySeen()
        {
            // Dropping the id from the new list makes the new-baby effect show only once.
            BabyManager.Instance.newlyAcquiredBabiesOnMap.Remove(_babyId);
        }

        public void OpenCollectionBook()
        {
            MetaBabyMessage metaBabyMessage = GameContextModel<BabiesMessage, Babies>.Instance.BabyForBabyId(_babyId);
            CollectionBookController collectionBookController = new CollectionBookController(metaBabyMessage.worldId);
            collectionBookController.showingDialogAction = ShowingDialogAction;
            CollectionBookController.Present(collectionBookController, ViewPresentation.Immediate);
        }

        public void OpenShareDialog()
        {
            ShareSheetMapBabyViewController shareSheetMapBabyViewController = new ShareSheetMapBabyViewController();
            shareSheetMapBabyViewController.babyId = _babyId;
            shareSheetMapBabyViewController.showingDialogAction = ShowingDialogAction;
            ShareSheetMapBabyViewController.Present(shareSheetMapBabyViewController, ViewPresentation.Immediate);
        }

        private void ShowingDialogAction()
        {
            // Runs when a dialog shows, which lets taps on any map baby open dialogs again.
            WorldMapBabyView.pendingDialog = false;
        }
    }
}
