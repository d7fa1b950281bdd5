/*
 * Creates the GameObjects for board slots. It first asks the shared ObjectPool for a TileSlot
 * under the scene's "Slots" transform, and instantiates the loaded prefab only when the pool
 * returns nothing. It then sets the slot's grid coordinates and name. The parent transform and
 * prefab are found on first use and cached, the prefab in a static field shared by every factory
 * instance. SetActive and Clear act only once the parent has been resolved by making a slot.
 */
using System;
using Belsavel.Core;
using Belsavel.Puzzle;
using UnityEngine;

namespace Belsavel.Game
{
    public class AppTileSlotFactory : ITileSlotFactory
    {

        public AppTileSlotFactory()
        {
        }

        /// <summary>
        /// Path used as the pool key; the fallback prefab is loaded separately through
        /// AssetManager.
        /// </summary>
        public static string PREFAB_NAME = "Prefabs/TileSlot";

        private Transform _slotParent;
        private Transform SlotParent
        {
            get
            {
                if (_slotParent == null)
                {
                    // GameObject.Find returns only active objects, and the result is cached after
                    // the first lookup.
                    _slotParent = GameObject.Find("Slots").transform;
                }
                return _slotParent;
            }
        }

        private static GameObject _tileSlotPrefab;
        private static GameObject TileSlotPrefab
        {
            get
            {
                if (_tileSlotPrefab == null)
                {
                    _tileSlotPrefab = AssetManager.Instance.LoadAsset("TileSlot.prefab", true).Asset<GameObject>();
                }
                return _tileSlotPrefab;
            }
        }

        public ITileSlot MakeTileSlot(Vector3 worldPosition, int x, int y)
        {
            // A pooled object is moved to the position; a new one is instantiated there and put
            // under the slots parent.
            GameObject tileSlotObject = ObjectPool.Instance.InstantiateOnObject(SlotParent.gameObject, PREFAB_NAME);
            if (tileSlotObject == null)
            {
                tileSlotObject = UnityEngine.Object.Instantiate(TileSlotPrefab, worldPosition, Quaternion.identity);
                tileSlotObject.transform.SetParent(SlotParent);
            } else 
            {
                tileSlotObject.transform.position = worldPosition;
            }

            TileSlot tileSlotObjectScript = tileSlotObject.GetComponent<TileSlot>();
            tileSlotObjectScript.X = x;
            tileSlotObjectScript.Y = y;
            // For example, a slot at x 3, y 5 is named "TileSlot (3,5)".
            tileSlotObject.name = string.Format("TileSlot ({0},{1})", tileSlotObjectScript.X, tileSlotObjectScript.Y);
            
            return tileSlotObjectScript;
        }

        public void SetActive(bool value)
        {
            // Does nothing if no slot has been made yet, since the parent is still unresolved.
            if (_slotParent != null)
            {
                _slotParent.gameObject.SetActive(value);
            }
        }

        public void Clear()
        {
            if (_slotParent != null)
            {
                // Each slot is reset and then destroyed. Unity's Destroy takes effect after the
                // current update, so the children stay in place while this loop walks them.
                foreach (Transform slotTransform in _slotParent)
                {
                    TileSlot tileSlotObjectScript = slotTransform.gameObject.GetComponent<TileSlot>();
                    tileSlotObjectScript.Reset();
                    UnityEngine.Object.Destroy(slotTransform.gameObject);
                }
            }
        }
    }
}
