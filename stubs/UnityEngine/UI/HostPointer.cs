// Stand-in for Unity's input module: lets the host or a test send a pointer event to an object.
using System;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public enum PointerEvent { Down, Up, Enter, Exit, Click, Select, Drag, BeginDrag, EndDrag }

    public static partial class Host
    {
        // Calls the matching handler on every active component of the target, as ExecuteEvents does.
        public static void Pointer(GameObject target, PointerEvent kind, PointerEventData data = null)
        {
            if (target == null || !target.activeInHierarchy) return;
            var es = EventSystem.current;
            data = data ?? new PointerEventData(es);
            switch (kind)
            {
                case PointerEvent.Down: data.pressPosition = data.position; break;
                case PointerEvent.Enter: if (es != null) es.SetPointerOverGameObject(data.pointerId, true); break;
                case PointerEvent.Exit: if (es != null) es.SetPointerOverGameObject(data.pointerId, false); break;
            }
            foreach (var c in target.GetComponents<Component>())
            {
                if (c is Behaviour b && !b.isActiveAndEnabled) continue;
                switch (kind)
                {
                    case PointerEvent.Down: (c as IPointerDownHandler)?.OnPointerDown(data); break;
                    case PointerEvent.Up: (c as IPointerUpHandler)?.OnPointerUp(data); break;
                    case PointerEvent.Enter: (c as IPointerEnterHandler)?.OnPointerEnter(data); break;
                    case PointerEvent.Exit: (c as IPointerExitHandler)?.OnPointerExit(data); break;
                    case PointerEvent.Click: (c as IPointerClickHandler)?.OnPointerClick(data); break;
                    case PointerEvent.Select: (c as ISelectHandler)?.OnSelect(data); break;
                    case PointerEvent.Drag: (c as IDragHandler)?.OnDrag(data); break;
                    case PointerEvent.BeginDrag: (c as IBeginDragHandler)?.OnBeginDrag(data); break;
                    case PointerEvent.EndDrag: (c as IEndDragHandler)?.OnEndDrag(data); break;
                }
            }
        }

        // Adds a per-frame step to OnFrame once (again if OnFrame was replaced).
        internal static void EveryFrame(Action step)
        {
            if (OnFrame == null || Array.IndexOf(OnFrame.GetInvocationList(), step) < 0) OnFrame += step;
        }
    }
}
