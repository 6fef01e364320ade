/*
 * Turns the pointer and selection events that Unity's event system sends to a GameObject into
 * calls on plain delegate lists. Get finds the component or adds one, callers attach delegates to
 * the public fields, and each event handler runs its list with the GameObject. A click runs
 * onClick first, then onClickList. Select and deselect share onSelectList, passing true or false.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Passes the pointer events of its GameObject to onClick and to every listener in the lists.
/// </summary>
public class EventTriggerListener : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler,
    IPointerEnterHandler, IPointerExitHandler, ISelectHandler, IDeselectHandler
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);
    public delegate void PointEventDelegate(GameObject go, PointerEventData eventData);

    /// <summary>
    /// A single handler, run before the click list; assigning it replaces any earlier one.
    /// </summary>
    public VoidDelegate onClick;
    public List<VoidDelegate> onClickList = new List<VoidDelegate>();
    public List<VoidDelegate> onDownList = new List<VoidDelegate>();
    public List<VoidDelegate> onUpList = new List<VoidDelegate>();
    public List<VoidDelegate> onEnterList = new List<VoidDelegate>();
    public List<VoidDelegate> onExitList = new List<VoidDelegate>();
    public List<BoolDelegate> onSelectList = new List<BoolDelegate>();

    /// <summary>
    /// Repeated calls on the same GameObject return the same component, so handlers from several
    /// callers share its lists.
    /// </summary>
    public static EventTriggerListener Get(GameObject go)
    {
        EventTriggerListener listener = go.GetComponent<EventTriggerListener>();
        if (listener == null)
        {
            listener = go.AddComponent<EventTriggerListener>();
        }
        return listener;
    }

    void IPointerClickHandler.OnPointerClick(PointerEventData eventData)
    {
        if (onClick != null) onClick(gameObject);
        Raise(onClickList);
    }

    void IPointerDownHandler.OnPointerDown(PointerEventData eventData)
    {
        Raise(onDownList);
    }

    void IPointerUpHandler.OnPointerUp(PointerEventData eventData)
    {
        Raise(onUpList);
    }

    void IPointerEnterHandler.OnPointerEnter(PointerEventData eventData)
    {
        Raise(onEnterList);
    }

    void IPointerExitHandler.OnPointerExit(PointerEventData eventData)
    {
        Raise(onExitList);
    }

    void ISelectHandler.OnSelect(BaseEventData eventData)
    {
        RaiseSelect(true);
    }

    void IDeselectHandler.OnDeselect(BaseEventData eventData)
    {
        RaiseSelect(false);
    }

    // Copies first, so a listener may add or remove listeners.
    void Raise(List<VoidDelegate> list)
    {
        // A listener added during the event runs from the next event on, and one removed still
        // runs this time. An exception from one listener stops the rest.
        foreach (VoidDelegate listener in list.ToArray())
        {
            listener(gameObject);
        }
    }

    void RaiseSelect(bool state)
    {
        foreach (BoolDelegate listener in onSelectList.ToArray())
        {
            listener(gameObject, state);
        }
    }
}
