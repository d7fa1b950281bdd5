// Stand-in for the Unity engine: Canvas, CanvasGroup, RectTransformUtility and the UI graphics
// (Graphic, Image, RawImage, Text, canvas update registry). Nothing is drawn; each keeps its values.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public sealed class Canvas : Behaviour
    {
        public Camera worldCamera { get; set; }
        public float scaleFactor { get; set; } = 1f;
        public float referencePixelsPerUnit { get; set; } = 100f;
        public int sortingOrder { get; set; }
        public bool overrideSorting { get; set; }
        public string sortingLayerName { get; set; } = "Default";

        // Runs the pending layout and graphic rebuilds, as the engine does before it draws.
        public static void ForceUpdateCanvases() { UI.CanvasUpdateRegistry.PerformUpdate(); }
    }

    public sealed class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
        public bool ignoreParentGroups { get; set; }
    }

    // Screen and rect-plane conversions; a null camera means a screen-space overlay canvas.
    public sealed class RectTransformUtility
    {
        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint)
        {
            return cam == null ? new Vector2(worldPoint.x, worldPoint.y) : (Vector2)cam.WorldToScreenPoint(worldPoint);
        }

        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            worldPoint = Vector2.zero;
            Ray ray = cam == null ? new Ray(new Vector3(screenPoint.x, screenPoint.y, -100f), Vector3.forward) : cam.ScreenPointToRay(screenPoint);
            Plane plane = new Plane(rect.rotation * Vector3.back, rect.position);
            float distance;
            if (!plane.Raycast(ray, out distance))
                return false;
            worldPoint = ray.GetPoint(distance);
            return true;
        }

        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = Vector2.zero;
            Vector3 worldPoint;
            if (!ScreenPointToWorldPointInRectangle(rect, screenPoint, cam, out worldPoint))
                return false;
            localPoint = rect.InverseTransformPoint(worldPoint);
            return true;
        }

        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam)
        {
            Vector2 localPoint;
            return ScreenPointToLocalPointInRectangle(rect, screenPoint, cam, out localPoint) && rect.rect.Contains(localPoint);
        }
    }
}

namespace UnityEngine.UI
{
    public enum CanvasUpdate { Prelayout = 0, Layout = 1, PostLayout = 2, PreRender = 3, LatePreRender = 4, MaxUpdateValue = 5 }

    public interface ICanvasElement
    {
        void Rebuild(CanvasUpdate executing);
        Transform transform { get; }
        void LayoutComplete();
        void GraphicUpdateComplete();
        bool IsDestroyed();
    }

    // Elements waiting for a rebuild; the queue runs once a frame and on Canvas.ForceUpdateCanvases.
    public class CanvasUpdateRegistry
    {
        private static readonly List<ICanvasElement> s_Layout = new List<ICanvasElement>();
        private static bool s_RebuildingLayout, s_Hooked;

        public static bool IsRebuildingLayout() { return s_RebuildingLayout; }

        public static void RegisterCanvasElementForLayoutRebuild(ICanvasElement element)
        {
            if (!s_Hooked)
            {
                s_Hooked = true;
                PlayerLoop.AddPerFrame(PerformUpdate);
            }
            // Registering during a rebuild is accepted here and waits for the next update; Unity's
            // registry refuses it with an error.
            if (!s_Layout.Contains(element))
                s_Layout.Add(element);
        }

        public static void UnRegisterCanvasElementForRebuild(ICanvasElement element) { s_Layout.Remove(element); }

        // The layout stages of the elements waiting, as the engine runs them before it draws.
        internal static void PerformUpdate()
        {
            // Elements rebuild in the order they were registered, and only the layout stages run,
            // with no graphic queue or GraphicUpdateComplete; Unity sorts layout elements by how
            // deep they sit and then runs a graphic rebuild stage.
            ICanvasElement[] layout = s_Layout.FindAll(e => e != null && !e.IsDestroyed()).ToArray();
            s_Layout.Clear();
            s_RebuildingLayout = true;
            for (int i = (int)CanvasUpdate.Prelayout; i <= (int)CanvasUpdate.PostLayout; i++)
                foreach (ICanvasElement element in layout)
                    element.Rebuild((CanvasUpdate)i);
            foreach (ICanvasElement element in layout)
                element.LayoutComplete();
            s_RebuildingLayout = false;
        }
    }

    public abstract class Graphic : UIBehaviour
    {
        [SerializeField] protected Color m_Color = Color.white;

        public virtual Color color { get { return m_Color; } set { m_Color = value; } }
        public virtual Material material { get; set; }
        public RectTransform rectTransform { get { return transform as RectTransform; } }
        public Canvas canvas { get { return GetComponentInParent<Canvas>(); } }
    }

    public abstract class MaskableGraphic : Graphic
    {
    }

    public class Image : MaskableGraphic
    {
        [SerializeField] private Sprite m_Sprite;

        public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }

        // Size of the sprite in canvas units, as the engine gives it.
        private float pixelsPerUnit
        {
            get
            {
                Canvas c = canvas;
                return m_Sprite.pixelsPerUnit / (c != null ? c.referencePixelsPerUnit : 100f);
            }
        }

        public float preferredWidth { get { return m_Sprite == null ? 0f : m_Sprite.rect.width / pixelsPerUnit; } }
        public float preferredHeight { get { return m_Sprite == null ? 0f : m_Sprite.rect.height / pixelsPerUnit; } }
    }

    public class RawImage : MaskableGraphic
    {
        private Rect m_UVRect = new Rect(0f, 0f, 1f, 1f);

        public Texture texture { get; set; }
        public Rect uvRect { get { return m_UVRect; } set { m_UVRect = value; } }
    }

    public class Text : MaskableGraphic
    {
        [SerializeField] protected string m_Text = string.Empty;

        public virtual string text { get { return m_Text; } set { m_Text = value ?? string.Empty; } }
    }
}
