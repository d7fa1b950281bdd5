using UnityEngine;
using Belsavel.Core;

namespace Belsavel.CellBoard
{
    public class SimpleGridSlot : MonoBehaviour, IGridSlot
    {
        public IGridObject ObjectInSlot { get; set; }
        public bool ContainsObject
        {
            get { return ObjectInSlot != null; }
        }

        public bool IsValid
        {
            get { return true; }
        }

        public Vector3 TransformPosition
        {
            get { return transform.position; }
        }

        void Awake()
        {
            // Workaround: the slot's visuals are loaded from a prefab once the asset is available,
            // and the loader is removed again as soon as the instance exists
            PrefabLoader prefabLoader = this.gameObject.GetOrAddComponent<PrefabLoader>();
            prefabLoader.InstantiateObject("GridSlot", (newItem) => {
                GameObject.Destroy(this.gameObject.GetComponent<PrefabLoader>());
            });
        }

        public void Highlight(Color color)
        {
            gameObject.BroadcastMessage("HighlightSlot", color, SendMessageOptions.DontRequireReceiver);
        }

        public void Unhighlight()
        {
            gameObject.BroadcastMessage("UnhighlightSlot", SendMessageOptions.DontRequireReceiver);
        }
    }
}
