/*
 * Instantiates copies of a prefab asynchronously and hands each to ObjectPool, reporting every
 * copy through a callback. Two entry points differ only in the loader used: PoolLocalPrefab reads
 * through LoadLocalAssetAsync, while PoolPrefab uses AssetManager.LoadAsset. Each requested copy
 * gets its own load, instantiate and AddObject pass, run on CoroutineHelper so no scene component
 * is needed.
 */
using System;
using System.Collections;
using UnityEngine;

namespace Belsavel.Core
{
    public class PrefabPooler
    {
        private const int kObjectPoolLimit = 5;
        private const string kFeatureName = "PrefabPooler";
        private delegate AssetLoadRequest LoadAsset(string assetName);

        private static AssetLoadRequest LoadAssetLocalAsync(string assetkey)
        {
            return AssetManager.Instance.LoadLocalAssetAsync(assetkey);
        }

        private static AssetLoadRequest LoadAssetAsync(string assetkey)
        {
            return AssetManager.Instance.LoadAsset(assetkey);
        }

        public static void PoolLocalPrefab(string prefabName, int numTimes, Action<string, bool> callback = null, int objectPoolLimit = kObjectPoolLimit)
        {
            callback = callback  ?? delegate {};

            PoolPrefabsInternal(prefabName, numTimes, callback, objectPoolLimit, null);
        }

        public static void PoolPrefab(string prefabName, int numTimes = 1, Action<string, bool> callback = null, int objectPoolLimit = kObjectPoolLimit)
        {
            callback = callback ?? delegate {};

            PoolPrefabsInternal(prefabName, numTimes, callback, objectPoolLimit, LoadAssetAsync);
        }

        private static void PoolPrefabsInternal(string prefabName, int numTimes, Action<string, bool> callback, int objectPoolLimit, LoadAsset loadFunc = null)
        {
            // The limit is raised to at least the number of copies, e.g. numTimes 8 with the
            // default 5 gives 8 to every AddObject call.
            objectPoolLimit = Math.Max(numTimes, objectPoolLimit);
            for (int i = 0; i < numTimes; i++) 
            {
                // The callback therefore runs numTimes times, each with the prefab name and that
                // copy's result.
                PoolPrefabInternal(prefabName, delegate(bool success)
                    {
                        callback(prefabName, success);
                    }, objectPoolLimit, loadFunc);
            }
        }

        private static void PoolPrefabInternal(string prefabName, Action<bool> callback = null, int objectPoolLimit = kObjectPoolLimit, LoadAsset loadFunc = null)
        {
            // A null loader, as PoolLocalPrefab passes, falls back to the local loader.
            loadFunc = loadFunc ?? LoadAssetLocalAsync;
            callback = callback ?? delegate {};

            var coroutine = CoroutineHelper.StartCoroutine(InstantiateObjectAsync(prefabName, loadFunc, delegate(GameObject newObject)
                {
                    var success = ObjectPool.Instance.AddObject(newObject, prefabName, objectPoolLimit);
                    // A copy the pool refused is destroyed so it is not left in the scene. A
                    // failed load passes null, and AddObject's result for it is still reported.
                    if (!success && newObject != null)
                    {
                        GameObject.Destroy(newObject);
                    }
                    callback(success);
                }));
        }

        private static IEnumerator InstantiateObjectAsync(string prefabName, LoadAsset loadFunc, Action<GameObject> callback = null)
        {
            callback = callback ?? delegate {};

            // Names are given without extension; ".prefab" is appended here.
            var request = loadFunc(prefabName + ".prefab");

            // Polls once per frame until the request finishes.
            while(!request.IsFinished) 
            {
                yield return null;
            }

            GameObject loadedObject = null;

            // Any error text, or an asset that is not a GameObject, leaves loadedObject null.
            if(string.IsNullOrEmpty(request.Error)) 
            {
                GameObject requestObject = request.Asset<GameObject>();

                if(requestObject != null) 
                {
                    loadedObject = GameObject.Instantiate(requestObject);
                }

            }

            callback(loadedObject);
        }
    }
}
