/*
 * Per-slot visual that Unity reaches through SimpleGridSlot's BroadcastMessage calls named
 * HighlightSlot and UnhighlightSlot. Highlighting swaps the frame material, raises the frame's
 * sorting order by one and shows a tinted body sprite. Unhighlighting restores the values saved in
 * Awake.
 */
using UnityEngine;

namespace Belsavel.CellBoard
{
    public class GridSlotHighlight : MonoBehaviour
    {

        public MeshRenderer frame;
        public SpriteRenderer body;
        public Material frameHighlightMaterial;
        private Material sharedMaterial;
        private int origSortOrder;

        // Use this for initialization
        void Awake()
        {
            // Both renderers must be assigned, or the originals below are never saved.
            if (frame == null || body == null)
            {
                return;
            }

            origSortOrder = frame.sortingOrder;
            // The original shared material is kept so that unhighlighting can put it back.
            sharedMaterial = frame.sharedMaterial;
        }

        public void HighlightSlot(Color color)
        {
            frame.material = frameHighlightMaterial;
            // One above the original, so the highlighted frame draws over neighbouring frames that
            // share the original order.
            frame.sortingOrder = origSortOrder + 1;
            body.color = color;
            body.gameObject.SetActive(true);
        }

        public void UnhighlightSlot()
        {
            frame.material = sharedMaterial;
            frame.sortingOrder = origSortOrder;
            body.gameObject.SetActive(false);
        }
    }

}
