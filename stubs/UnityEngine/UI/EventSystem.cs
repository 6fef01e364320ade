// Stand-in for Unity's UnityEngine.EventSystems: UIBehaviour, EventSystem, event data and handler interfaces.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
        protected virtual void Awake() { }
        protected virtual void OnEnable() { }
        protected virtual void OnDisable() { }
        protected virtual void OnDestroy() { }
        public virtual bool IsActive() => isActiveAndEnabled;
        protected virtual void OnRectTransformDimensionsChange() { }
        protected virtual void OnTransformParentChanged() { }
    }

    public class EventSystem : UIBehaviour
    {
        public static EventSystem current { get; set; }
        readonly HashSet<int> over = new HashSet<int>();
        protected override void OnEnable() { current = this; }
        /// <summary>
        /// Disabling the current system leaves current null even when another system is enabled;
        /// Unity keeps a list of systems and falls back to the next one.
        /// </summary>
        protected override void OnDisable() { if (current == this) current = null; }
        public bool IsPointerOverGameObject() => IsPointerOverGameObject(-1);
        /// <summary>
        /// Reports only ids marked by SetPointerOverGameObject; Unity asks the current input module
        /// whether its last raycast for that pointer hit an object.
        /// </summary>
        public bool IsPointerOverGameObject(int pointerId) => over.Contains(pointerId);
        // Whether pointer pointerId (-1 the mouse, else a touch's fingerId) is over a UI object; Host.Pointer Enter/Exit set it.
        public void SetPointerOverGameObject(int pointerId, bool isOver) { if (isOver) over.Add(pointerId); else over.Remove(pointerId); }
    }

    public class BaseEventData
    {
        protected readonly EventSystem m_EventSystem;
        public BaseEventData(EventSystem eventSystem) { m_EventSystem = eventSystem; }
    }

    public class PointerEventData : BaseEventData
    {
        public enum InputButton { Left, Right, Middle }
        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
        public int pointerId { get; set; } = -1;
        public InputButton button { get; set; }
        public Vector2 position { get; set; }
        public Vector2 delta { get; set; }
        public Vector2 pressPosition { get; set; }
    }

    public interface IEventSystemHandler { }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface ISelectHandler : IEventSystemHandler { void OnSelect(BaseEventData eventData); }
    public interface IDeselectHandler : IEventSystemHandler { void OnDeselect(BaseEventData eventData); }
    public interface IUpdateSelectedHandler : IEventSystemHandler { void OnUpdateSelected(BaseEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
}
