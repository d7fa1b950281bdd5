/*
 * Keeps one background scene object under this transform, chosen by the BackgroundPrefab shared
 * constant. Each qualifying game context update, once shared constants are available, starts a
 * coroutine. The coroutine loads the named prefab through AssetManager, falls back to the default
 * prefab if that fails, and swaps the new instance in for the old one. The instance is renamed to
 * its prefab name, so a repeat request for the current background does nothing.
 */
using Belsavel.Core;
using System.Collections;
using System.Collections.Generic;
using Belsavel.Core.GameContext;
using UnityEngine;
using Belsavel.Core.AppConstants;

namespace Belsavel.CellBoard
{
    public class BackgroundSceneManager : MonoBehaviour
    {
        private GameObject _backgroundSceneObject;
        private string _defaultBackgroundScenePrefabName = "bg_ground.prefab";

        void Awake()
        {
            GameContextController.OnGameContextUpdated += HandleGameContextUpdated;
        }

        void OnDestroy()
        {
            GameContextController.OnGameContextUpdated -= HandleGameContextUpdated;
        }

        public void InstantiateBackgroundScenePrefab(string prefabName)
        {
            StartCoroutine(AsyncInstantiateBackgroundScenePrefab(prefabName));
        }

        private IEnumerator AsyncInstantiateBackgroundScenePrefab(string prefabName)
        {
            // Loading is skipped when the current instance already carries this name. After a
            // fallback the instance is named after the default, so asking again for the same
            // failing name tries the load again.
            if (_backgroundSceneObject == null || _backgroundSceneObject.name != prefabName)
            {
                GameObject loadedPrefab = null;

                Belsavel.Core.AssetLoadRequest assetLoadRequest = AssetManager.Instance.LoadAsset(prefabName, true);

                // try loading to specified prefab
                if (assetLoadRequest != null)
                {
                    yield return StartCoroutine(assetLoadRequest);
                    loadedPrefab = assetLoadRequest.Asset<GameObject>();
                }

                // fall back to default if prefab couldnt load
                if (loadedPrefab == null)
                {
                    Debug.LogWarning("BackgroundSceneManager - AppConstant background scene name was invalid or missing: \"" + prefabName + "\"");

                    assetLoadRequest = AssetManager.Instance.LoadAsset(_defaultBackgroundScenePrefabName, true);

                    if (assetLoadRequest != null)
                    {
                        yield return StartCoroutine(assetLoadRequest);
                        loadedPrefab = assetLoadRequest.Asset<GameObject>();
                        prefabName = _defaultBackgroundScenePrefabName;
                    }
                }

                if (loadedPrefab == null)
                {
                    Debug.LogError("BackgroundSceneManager - Default background scene was invalid: " + _defaultBackgroundScenePrefabName);
                }
                else
                {
                    // The old background is destroyed only after a replacement has loaded, so when
                    // both loads fail the previous background stays.
                    if (_backgroundSceneObject != null)
                        UnityEngine.Object.Destroy(_backgroundSceneObject);
                    _backgroundSceneObject = (GameObject)UnityEngine.Object.Instantiate(loadedPrefab);
                    _backgroundSceneObject.name = prefabName;
                    _backgroundSceneObject.transform.parent = this.transform;
                }
            }
        }

        void HandleGameContextUpdated(Dictionary<string, object> keys)
        {
			// Without an existing background any update triggers a load; once one exists, only
			// updates carrying AppConstants do.
			if (!keys.ContainsKey("AppConstants") && _backgroundSceneObject != null)
                return;

            if (!SharedConstants.IsAvailable())
                return;

            var constants = GameContextModel<ISharedConstants, SharedConstants>.Instance;
            string prefabName = constants.BackgroundPrefab;
            InstantiateBackgroundScenePrefab(prefabName);
        }
    }
}
