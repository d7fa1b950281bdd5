// Stand-in for the Unity engine: the layout components. They keep their settings; no layout pass runs.
namespace UnityEngine.UI
{
    public abstract class LayoutGroup : EventSystems.UIBehaviour
    {
    }

    public class GridLayoutGroup : LayoutGroup
    {
        public enum Axis { Horizontal, Vertical }

        public Vector2 cellSize { get; set; } = new Vector2(100f, 100f);
        public Vector2 spacing { get; set; }
    }

    [RequireComponent(typeof(RectTransform))]
    public class LayoutElement : EventSystems.UIBehaviour
    {
        /// <summary>
        /// Unlike Unity's LayoutElement, whose setters mark the layout for rebuild, setting these
        /// marks nothing.
        /// </summary>
        public virtual float minWidth { get; set; } = -1f;
        public virtual float minHeight { get; set; } = -1f;
        public virtual float preferredWidth { get; set; } = -1f;
        public virtual float preferredHeight { get; set; } = -1f;
        public virtual float flexibleWidth { get; set; } = -1f;
        public virtual float flexibleHeight { get; set; } = -1f;
    }
}
