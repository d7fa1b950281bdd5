/*
 * Builds editor tile slots as new trigger-collider objects that carry EditorTileSlot, are tagged
 * "Slot" and are parented under the scene object named Slots, which is looked up on first use.
 * SetActive and Clear act on that parent and do nothing before a slot has been made.
 */
using Belsavel.Game;
using Belsavel.Puzzle;
using UnityEngine;

namespace Belsavel.GameEditor
{
    public class EditorTileSlotFactory : ITileSlotFactory
    {
        private Transform _slotParent;

        private Transform SlotParent
        {
            get
            {
                if (_slotParent == null)
                {
                    // GameObject.Find only sees active objects.
                    _slotParent = GameObject.Find("Slots").transform;
                }

                return _slotParent;
            }
        }

        public ITileSlot MakeTileSlot(Vector3 worldPosition, int x, int y)
        {
            // Each slot is named by its grid coordinates; x 3 and y 4 give "TileSlot (3,4)".
            GameObject gameObject = new GameObject("TileSlot (" + x + "," + y + ")");
            gameObject.tag = "Slot";
            gameObject.AddComponent<BoxCollider>();
            gameObject.AddComponent<EditorTileSlot>();
            gameObject.transform.position = worldPosition;
            BoxCollider boxCollider = gameObject.GetComponent<BoxCollider>();
            boxCollider.isTrigger = true;
            // Returns the EditorTileSlot just added, found through its TileSlot base type.
            TileSlot tileSlot = gameObject.GetComponent<TileSlot>();
            tileSlot.X = x;
            tileSlot.Y = y;
            // SetParent keeps the world position set above.
            gameObject.transform.SetParent(SlotParent);
            return tileSlot;
        }

        public void SetActive(bool value)
        {
            if (_slotParent != null)
            {
                _slotParent.gameObject.SetActive(value);
            }
        }

        public void Clear()
        {
            if (_slotParent == null)
            {
                return;
            }

            foreach (Transform item in _slotParent)
            {
                TileSlot tileSlot = item.gameObject.GetComponent<TileSlot>();
                tileSlot.Reset();
                // Destroy is deferred to the end of the frame, so the loop still visits every
                // child.
                Object.Destroy(item.gameObject);
            }
        }
    }
}
