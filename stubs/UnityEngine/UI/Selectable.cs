// Stand-in for Unity UI's Selectable, Button, Toggle and the other controls and layout types.
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public struct ColorBlock
    {
        public Color normalColor, highlightedColor, pressedColor, disabledColor;
        public float colorMultiplier, fadeDuration;
        public static ColorBlock defaultColorBlock => new ColorBlock
        {
            normalColor = Color.white, highlightedColor = new Color(0.96f, 0.96f, 0.96f), pressedColor = new Color(0.78f, 0.78f, 0.78f),
            disabledColor = new Color(0.78f, 0.78f, 0.78f, 0.5f), colorMultiplier = 1, fadeDuration = 0.1f
        };
    }

    // Tracks pointer inside/down and interactable, and transitions to the resulting state.
    public class Selectable : UIBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler
    {
        public enum Transition { None, ColorTint, SpriteSwap, Animation }
        protected enum SelectionState { Normal, Highlighted, Pressed, Disabled }
        bool m_Interactable = true, down, inside;

        public Transition transition { get; set; } = Transition.ColorTint;
        public ColorBlock colors { get; set; } = ColorBlock.defaultColorBlock;
        public Graphic targetGraphic { get; set; }
        public bool interactable { get => m_Interactable; set { if (m_Interactable == value) return; m_Interactable = value; OnSetProperty(); } }

        // Not interactable when it, or a CanvasGroup above it, says so.
        public virtual bool IsInteractable()
        {
            if (!m_Interactable) return false;
            for (var t = transform; t != null; t = t.parent)
            {
                var g = t.GetComponent<CanvasGroup>();
                if (g == null) continue;
                if (!g.interactable) return false;
                if (g.ignoreParentGroups) break;
            }
            return true;
        }
        protected SelectionState currentSelectionState =>
            !IsInteractable() ? SelectionState.Disabled : down && inside ? SelectionState.Pressed : inside ? SelectionState.Highlighted : SelectionState.Normal;
        internal void OnSetProperty() => DoStateTransition(currentSelectionState, false);

        protected override void Awake() { if (targetGraphic == null) targetGraphic = GetComponent<Graphic>(); }
        protected override void OnEnable() { base.OnEnable(); DoStateTransition(currentSelectionState, true); }
        protected override void OnDisable()
        {
            down = inside = false;
            if (transition == Transition.ColorTint && targetGraphic != null) targetGraphic.CrossFadeColor(Color.white, 0, true, true);
            base.OnDisable();
        }

        protected virtual void DoStateTransition(SelectionState state, bool instant)
        {
            // Only ColorTint does anything here; SpriteSwap and Animation leave the object
            // unchanged, where Unity swaps the graphic's sprite or fires an Animator trigger.
            if (!gameObject.activeInHierarchy || transition != Transition.ColorTint || targetGraphic == null) return;
            var c = colors;
            var tint = state == SelectionState.Disabled ? c.disabledColor : state == SelectionState.Pressed ? c.pressedColor : state == SelectionState.Highlighted ? c.highlightedColor : c.normalColor;
            targetGraphic.CrossFadeColor(tint * c.colorMultiplier, instant ? 0 : c.fadeDuration, true, true);
        }
        void Evaluate() { if (IsActive()) DoStateTransition(currentSelectionState, false); }

        public virtual void OnPointerDown(PointerEventData eventData) { if (eventData.button != PointerEventData.InputButton.Left) return; down = true; Evaluate(); }
        public virtual void OnPointerUp(PointerEventData eventData) { if (eventData.button != PointerEventData.InputButton.Left) return; down = false; Evaluate(); }
        public virtual void OnPointerEnter(PointerEventData eventData) { inside = true; Evaluate(); }
        public virtual void OnPointerExit(PointerEventData eventData) { inside = false; Evaluate(); }
    }

    public class Button : Selectable, IPointerClickHandler
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left || !IsActive() || !IsInteractable()) return;
            onClick.Invoke();
        }
    }

    public class Toggle : Selectable, IPointerClickHandler
    {
        public class ToggleEvent : UnityEvent<bool> { }
        public ToggleEvent onValueChanged = new ToggleEvent();
        ToggleGroup m_Group;
        bool m_IsOn;

        public ToggleGroup group
        {
            get => m_Group;
            set
            {
                if (m_Group != null) m_Group.UnregisterToggle(this);
                m_Group = value;
                if (m_Group != null && IsActive()) { m_Group.RegisterToggle(this); if (m_IsOn) m_Group.NotifyToggleOn(this); }
            }
        }
        public bool isOn { get => m_IsOn; set => Set(value); }
        void Set(bool value)
        {
            if (m_IsOn == value) return;
            m_IsOn = value;
            // Unlike Unity's Toggle, no checkmark graphic is faded in or out here, and the group
            // is used even when it is disabled.
            if (m_Group != null && IsActive() && (m_IsOn || (!m_Group.AnyTogglesOn() && !m_Group.allowSwitchOff))) { m_IsOn = true; m_Group.NotifyToggleOn(this); }
            onValueChanged.Invoke(m_IsOn);
        }

        protected override void OnEnable() { base.OnEnable(); if (m_Group != null) m_Group.RegisterToggle(this); }
        protected override void OnDisable() { if (m_Group != null) m_Group.UnregisterToggle(this); base.OnDisable(); }
        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left || !IsActive() || !IsInteractable()) return;
            isOn = !isOn;
        }
    }

    // At most one of its toggles is on (exactly one unless allowSwitchOff).
    public class ToggleGroup : UIBehaviour
    {
        readonly List<Toggle> toggles = new List<Toggle>();
        public bool allowSwitchOff { get; set; }
        public void RegisterToggle(Toggle toggle) { if (!toggles.Contains(toggle)) toggles.Add(toggle); }
        public void UnregisterToggle(Toggle toggle) => toggles.Remove(toggle);
        public bool AnyTogglesOn() => toggles.Exists(t => t.isOn);
        /// <summary>
        /// Unity throws an ArgumentException when the toggle is not in the group; this stub turns
        /// the others off without that check.
        /// </summary>
        public void NotifyToggleOn(Toggle toggle) { foreach (var t in toggles.ToArray()) if (t != toggle) t.isOn = false; }
    }

    /// <summary>
    /// InputField, ScrollRect, Slider, Dropdown, the layout groups, GraphicRaycaster and
    /// CanvasScaler have no behaviour here, where Unity's versions edit text, scroll, slide, pick
    /// options, arrange children, hit-test graphics and scale the canvas.
    /// </summary>
    public class InputField : Selectable
    {
        public delegate char OnValidateInput(string text, int charIndex, char addedChar);
    }
    public class ScrollRect : UIBehaviour { }
    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float> { }
    }
    public class Dropdown : Selectable
    {
        public class OptionData { }
    }
    public abstract class LayoutGroup : UIBehaviour { }
    public class GridLayoutGroup : LayoutGroup
    {
        public enum Corner { UpperLeft, UpperRight, LowerLeft, LowerRight }
        public enum Axis { Horizontal, Vertical }
        public enum Constraint { Flexible, FixedColumnCount, FixedRowCount }
    }
    public class GraphicRaycaster : UIBehaviour { }
    public class CanvasScaler : UIBehaviour { }
}
