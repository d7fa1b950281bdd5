// Stand-in for the Unity engine: UnityEngine.EventSystems (UIBehaviour, event data, handler interfaces,
// EventTrigger, PhysicsRaycaster). No input module runs; a caller hands events to the handlers.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
        protected virtual void Awake() { }
        protected virtual void OnEnable() { }
        protected virtual void OnDisable() { }
        public virtual bool IsActive() { return isActiveAndEnabled; }
        public bool IsDestroyed() { return this == null; }
    }

    // The current event system and its selected object. No input module runs and no UI raycast is made, so no pointer
    // is ever over a UI object.
    public class EventSystem : UIBehaviour
    {
        public static EventSystem current { get; set; }

        public GameObject currentSelectedGameObject { get; private set; }

        public void SetSelectedGameObject(GameObject selected)
        {
            if (selected == currentSelectedGameObject)
                return;
            BaseEventData eventData = new BaseEventData();
            // Every component found gets the call here, disabled ones too; Unity's EventSystem
            // sends select and deselect only to active and enabled behaviours.
            if (currentSelectedGameObject != null)
                foreach (IDeselectHandler handler in currentSelectedGameObject.GetComponents<IDeselectHandler>())
                    handler.OnDeselect(eventData);
            currentSelectedGameObject = selected;
            if (selected != null)
                foreach (ISelectHandler handler in selected.GetComponents<ISelectHandler>())
                    handler.OnSelect(eventData);
        }

        public bool IsPointerOverGameObject() { return false; }

        protected override void OnEnable()
        {
            base.OnEnable();
            if (current == null)
                current = this;
        }

        protected override void OnDisable()
        {
            // Once the current system is disabled, current stays null here until another one is
            // enabled; in Unity the next enabled event system becomes current at once.
            if (current == this)
                current = null;
            base.OnDisable();
        }
    }

    public class BaseEventData
    {
    }

    public class PointerEventData : BaseEventData
    {
        public enum InputButton { Left, Right, Middle }

        public InputButton button { get; set; }
        public Vector2 position { get; set; }
        public Vector2 pressPosition { get; set; }
        public Vector2 scrollDelta { get; set; }
        public Camera pressEventCamera { get; set; }
    }

    public interface IEventSystemHandler { }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IInitializePotentialDragHandler : IEventSystemHandler { void OnInitializePotentialDrag(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
    public interface IScrollHandler : IEventSystemHandler { void OnScroll(PointerEventData eventData); }
    public interface ISelectHandler : IEventSystemHandler { void OnSelect(BaseEventData eventData); }
    public interface IDeselectHandler : IEventSystemHandler { void OnDeselect(BaseEventData eventData); }

    public enum EventTriggerType { PointerEnter, PointerExit, PointerDown, PointerUp, PointerClick, Drag, Drop, Scroll, UpdateSelected, Select, Deselect, Move, InitializePotentialDrag, BeginDrag, EndDrag, Submit, Cancel }

    // Runs the callbacks of its entries for the events it receives.
    public class EventTrigger : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        [Serializable]
        public class TriggerEvent : UnityEvent<BaseEventData> { }

        [Serializable]
        public class Entry
        {
            public EventTriggerType eventID = EventTriggerType.PointerClick;
            public TriggerEvent callback = new TriggerEvent();
        }

        private List<Entry> m_Delegates;

        public List<Entry> triggers
        {
            get { return m_Delegates ?? (m_Delegates = new List<Entry>()); }
            set { m_Delegates = value; }
        }

        private void Execute(EventTriggerType id, BaseEventData eventData)
        {
            foreach (Entry entry in triggers.ToArray())
                if (entry.eventID == id && entry.callback != null)
                    entry.callback.Invoke(eventData);
        }

        /// <summary>
        /// Only pointer down and up reach the entries here, so entries of other types never run;
        /// Unity's EventTrigger handles every EventTriggerType.
        /// </summary>
        public virtual void OnPointerDown(PointerEventData eventData) { Execute(EventTriggerType.PointerDown, eventData); }
        public virtual void OnPointerUp(PointerEventData eventData) { Execute(EventTriggerType.PointerUp, eventData); }
    }

    public abstract class BaseRaycaster : UIBehaviour
    {
    }

    public class PhysicsRaycaster : BaseRaycaster
    {
        private LayerMask m_EventMask = -1;

        public LayerMask eventMask { get { return m_EventMask; } set { m_EventMask = value; } }
    }
}
