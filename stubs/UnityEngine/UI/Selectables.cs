// Stand-in for the Unity engine: the UI controls (Selectable, Button, Toggle, ToggleGroup, InputField, Slider,
// ScrollRect). They keep their state and call their events as the engine does; nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public enum TouchScreenKeyboardType { Default, ASCIICapable, NumbersAndPunctuation, URL, NumberPad, PhonePad, NamePhonePad, EmailAddress, NintendoNetworkAccount, Social, Search }
}

namespace UnityEngine.UI
{
    [Serializable]
    public struct SpriteState
    {
        public Sprite highlightedSprite { get; set; }
        public Sprite pressedSprite { get; set; }
        public Sprite disabledSprite { get; set; }
    }

    public class Selectable : UIBehaviour
    {
        [SerializeField] private bool m_Interactable = true;
        [SerializeField] private Graphic m_TargetGraphic;

        /// <summary>
        /// Turning this off leaves the object selected; Unity's setter also clears the current
        /// event system's selection when it holds this object.
        /// </summary>
        public bool interactable { get { return m_Interactable; } set { m_Interactable = value; } }
        public Image image { get { return m_TargetGraphic as Image; } set { m_TargetGraphic = value; } }
        public SpriteState spriteState { get; set; }

        // Off when a CanvasGroup above says so, as in the engine.
        public virtual bool IsInteractable()
        {
            if (!m_Interactable)
                return false;
            for (Transform t = transform; t != null; t = t.parent)
            {
                CanvasGroup group = t.GetComponent<CanvasGroup>();
                if (group != null && group.enabled)
                {
                    if (!group.interactable)
                        return false;
                    if (group.ignoreParentGroups)
                        break;
                }
            }
            return true;
        }
    }

    public class Button : Selectable, IPointerClickHandler
    {
        [Serializable]
        public class ButtonClickedEvent : UnityEvent { }

        [SerializeField] private ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

        public ButtonClickedEvent onClick { get { return m_OnClick; } set { m_OnClick = value; } }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left || !IsActive() || !IsInteractable())
                return;
            m_OnClick.Invoke();
        }
    }

    public class Toggle : Selectable, IPointerClickHandler
    {
        [Serializable]
        public class ToggleEvent : UnityEvent<bool> { }

        [SerializeField] private bool m_IsOn;
        [SerializeField] private ToggleGroup m_Group;

        public ToggleEvent onValueChanged = new ToggleEvent();

        // Turned on, the others of its group go off (the group keeps one on), each calling its event before this one.
        public bool isOn
        {
            get { return m_IsOn; }
            set
            {
                if (m_IsOn == value)
                    return;
                m_IsOn = value;
                if (m_Group != null && IsActive() && (m_IsOn || !m_Group.AnyTogglesOn()))
                {
                    m_IsOn = true;
                    m_Group.NotifyToggleOn(this);
                }
                onValueChanged.Invoke(m_IsOn);
            }
        }

        public ToggleGroup group
        {
            get { return m_Group; }
            set
            {
                m_Group = value;
                // A toggle joins a group only here and stays listed in its former one; Unity's
                // Toggle leaves the old group and also registers with its group on enable.
                m_Group.RegisterToggle(this);
            }
        }

        // The state set without calling the listeners.
        public void SetIsOnWithoutNotify(bool value)
        {
            // The group is not touched here; Unity's version still applies the group rule without
            // callbacks, so turning one on turns the others off.
            m_IsOn = value;
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left || !IsActive() || !IsInteractable())
                return;
            isOn = !isOn;
        }
    }

    // A group of toggles of which one is on.
    public class ToggleGroup : UIBehaviour
    {
        private readonly List<Toggle> m_Toggles = new List<Toggle>();

        /// <summary>
        /// A toggle already listed is added again; Unity's ToggleGroup lists each toggle once.
        /// </summary>
        internal void RegisterToggle(Toggle toggle) { m_Toggles.Add(toggle); }

        internal bool AnyTogglesOn() { return m_Toggles.Exists(toggle => toggle.isOn); }

        public void NotifyToggleOn(Toggle toggle)
        {
            // A toggle outside the group is accepted here; Unity's ToggleGroup throws an
            // ArgumentException for it.
            foreach (Toggle other in m_Toggles.ToArray())
                if (other != toggle)
                    other.isOn = false;
        }
    }

    public class InputField : Selectable
    {
        public enum CharacterValidation { None, Integer, Decimal, Alphanumeric, Name, EmailAddress }

        [Serializable]
        public class SubmitEvent : UnityEvent<string> { }

        [Serializable]
        public class OnChangeEvent : UnityEvent<string> { }

        [SerializeField] protected string m_Text = string.Empty;

        public OnChangeEvent onValueChanged { get; set; } = new OnChangeEvent();
        public SubmitEvent onEndEdit { get; set; } = new SubmitEvent();
        public CharacterValidation characterValidation { get; set; }
        public TouchScreenKeyboardType keyboardType { get; set; }
        // The label that shows the typed text.
        public Text textComponent { get; set; }

        public string text
        {
            get { return m_Text; }
            set
            {
                // characterValidation is kept but not applied; Unity's setter drops the characters
                // that the validation rejects.
                string newText = value ?? string.Empty;
                if (m_Text == newText)
                    return;
                m_Text = newText;
                if (textComponent != null)
                    textComponent.text = m_Text;
                onValueChanged.Invoke(m_Text);
            }
        }
    }

    public class Slider : Selectable
    {
        [Serializable]
        public class SliderEvent : UnityEvent<float> { }

        [SerializeField] private float m_MinValue;
        [SerializeField] private float m_MaxValue = 1f;
        [SerializeField] protected float m_Value;

        public SliderEvent onValueChanged { get; set; } = new SliderEvent();

        public float maxValue { get { return m_MaxValue; } set { m_MaxValue = value; Set(m_Value); } }
        public virtual float value { get { return m_Value; } set { Set(value); } }

        // Kept between the ends; a change is reported to onValueChanged.
        private void Set(float input)
        {
            float newValue = Mathf.Clamp(input, Mathf.Min(m_MinValue, m_MaxValue), Mathf.Max(m_MinValue, m_MaxValue));
            if (m_Value == newValue)
                return;
            m_Value = newValue;
            onValueChanged.Invoke(newValue);
        }
    }

    public class ScrollRect : UIBehaviour
    {
        [Serializable]
        public class ScrollRectEvent : UnityEvent<Vector2> { }

        [SerializeField] private RectTransform m_Content;
        [SerializeField] private RectTransform m_Viewport;
        // The engine's defaults (its movement type Elastic).
        [SerializeField] private float m_Elasticity = 0.1f;
        [SerializeField] private bool m_Inertia = true;
        [SerializeField] private float m_DecelerationRate = 0.135f;
        private Vector2 m_Velocity;

        public RectTransform content { get { return m_Content; } set { m_Content = value; } }
        public RectTransform viewport { get { return m_Viewport; } set { m_Viewport = value; } }
        public ScrollRectEvent onValueChanged { get; set; } = new ScrollRectEvent();

        private RectTransform viewRect { get { return m_Viewport != null ? m_Viewport : transform as RectTransform; } }

        public float horizontalNormalizedPosition { get { return GetNormalizedPosition(0); } set { SetNormalizedPosition(value, 0); } }
        public float verticalNormalizedPosition { get { return GetNormalizedPosition(1); } set { SetNormalizedPosition(value, 1); } }

        // The content's bounds in the view's space.
        private Bounds ContentBounds()
        {
            Vector3[] corners = new Vector3[4];
            m_Content.GetWorldCorners(corners);
            Bounds b = new Bounds(viewRect.InverseTransformPoint(corners[0]), Vector3.zero);
            for (int i = 1; i < 4; i++)
                b.Encapsulate(viewRect.InverseTransformPoint(corners[i]));
            return b;
        }

        private Bounds ViewBounds() { Rect r = viewRect.rect; return new Bounds(r.center, r.size); }

        // How far the content must move to stay inside the view. A content smaller than the view counts as the view's
        // size, placed by its pivot.
        private Vector2 CalculateOffset()
        {
            Vector2 offset = Vector2.zero;
            Bounds content = ContentBounds(), view = ViewBounds();
            for (int axis = 0; axis < 2; axis++)
            {
                float size = Mathf.Max(content.size[axis], view.size[axis]);
                float center = content.center[axis] - Mathf.Max(0f, view.size[axis] - content.size[axis]) * (m_Content.pivot[axis] - 0.5f);
                float minOffset = view.min[axis] - (center - size / 2f), maxOffset = view.max[axis] - (center + size / 2f);
                bool outMin = minOffset < -0.001f, outMax = maxOffset > 0.001f;
                // Horizontally the content's left edge comes first, vertically its top.
                if (outMin && (axis == 0 || !outMax))
                    offset[axis] = minOffset;
                else if (outMax)
                    offset[axis] = maxOffset;
            }
            return offset;
        }

        // As the engine each frame (nothing drags here): a content out of the view is pulled back by a spring; a velocity
        // left goes on, slowing down (inertia).
        protected virtual void LateUpdate()
        {
            if (m_Content == null)
                return;
            float deltaTime = Time.unscaledDeltaTime;
            Vector2 offset = CalculateOffset();
            if (deltaTime <= 0f || offset == Vector2.zero && m_Velocity == Vector2.zero)
                return;
            Vector2 position = m_Content.anchoredPosition;
            for (int axis = 0; axis < 2; axis++)
            {
                if (offset[axis] != 0f)
                {
                    float speed = m_Velocity[axis];
                    position[axis] = Mathf.SmoothDamp(position[axis], position[axis] + offset[axis], ref speed, m_Elasticity, Mathf.Infinity, deltaTime);
                    m_Velocity[axis] = Mathf.Abs(speed) < 1f ? 0f : speed;
                }
                else
                {
                    // Inertia slows it down; without it there is none.
                    float speed = m_Inertia ? m_Velocity[axis] * Mathf.Pow(m_DecelerationRate, deltaTime) : 0f;
                    m_Velocity[axis] = Mathf.Abs(speed) < 1f ? 0f : speed;
                    position[axis] += m_Velocity[axis] * deltaTime;
                }
            }
            m_Content.anchoredPosition = position;
            onValueChanged.Invoke(new Vector2(horizontalNormalizedPosition, verticalNormalizedPosition));
        }

        private float GetNormalizedPosition(int axis)
        {
            if (m_Content == null)
                return 0f;
            Bounds content = ContentBounds(), view = ViewBounds();
            if (content.size[axis] <= view.size[axis])
                return view.min[axis] > content.min[axis] ? 1f : 0f;
            return (view.min[axis] - content.min[axis]) / (content.size[axis] - view.size[axis]);
        }

        private void SetNormalizedPosition(float value, int axis)
        {
            if (m_Content == null)
                return;
            Bounds content = ContentBounds(), view = ViewBounds();
            float hiddenLength = content.size[axis] - view.size[axis];
            float contentMin = view.min[axis] - value * hiddenLength;
            Vector3 localPosition = m_Content.localPosition;
            float newLocalPosition = localPosition[axis] + contentMin - content.min[axis];
            // Here the velocity on that axis is kept and onValueChanged runs at once; Unity's
            // ScrollRect zeroes that velocity and reports the change from its LateUpdate.
            if (Mathf.Abs(localPosition[axis] - newLocalPosition) > 0.01f)
            {
                localPosition[axis] = newLocalPosition;
                m_Content.localPosition = localPosition;
                onValueChanged.Invoke(new Vector2(horizontalNormalizedPosition, verticalNormalizedPosition));
            }
        }
    }
}
