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
                    _slotParent = GameObject.Find("Slots").transform;
                }

                return _slotParent;
            }
        }

        public ITileSlot MakeTileSlot(Vector3 worldPosition, int x, int y)
        {
            GameObject gameObject = new GameObject("TileSlot (" + x + "," + y + ")");
            gameObject.tag = "Slot";
            gameObject.AddComponent<BoxCollider>();
            gameObject.AddComponent<EditorTileSlot>();
            gameObject.transform.position = worldPosition;
            BoxCollider component = gameObject.GetComponent<BoxCollider>();
            component.isTrigger = true;
            TileSlot component2 = gameObject.GetComponent<TileSlot>();
            component2.X = x;
            component2.Y = y;
            gameObject.transform.SetParent(SlotParent);
            return component2;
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
                TileSlot component = item.gameObject.GetComponent<TileSlot>();
                component.Reset();
                Object.Destroy(item.gameObject);
            }
        }
    }
}
