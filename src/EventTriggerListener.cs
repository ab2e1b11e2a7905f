/*
 * Hands the EventSystem's pointer, selection and drag callbacks on one GameObject to delegate
 * fields that scripts fill in. Get reuses the listener already on the object, so handlers set
 * earlier stay in place. Each interface method checks its field for null and passes the listener's
 * own GameObject. The drag, end-drag and drop handlers also receive the PointerEventData.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Pointer, select and drag events of one object, handed to whatever the scripts assigned.
/// An event with no handler set does nothing.
/// </summary>
public class EventTriggerListener : MonoBehaviour,
    IPointerClickHandler, IPointerDownHandler, IPointerEnterHandler, IPointerExitHandler, IPointerUpHandler,
    ISelectHandler, IUpdateSelectedHandler, IBeginDragHandler, IDragHandler, IEndDragHandler, IDropHandler
{
    public delegate void VoidDelegate(GameObject go);
    /// <summary>
    /// The two-argument form serves drag, end-drag and drop, whose handlers need the pointer data
    /// such as position and delta. The other events pass only the object.
    /// </summary>
    public delegate void VoidEventDelegate(GameObject go, PointerEventData eventData);

    /// <summary>
    /// Each field holds one delegate; assigning replaces the earlier handler, while += in C#
    /// combines several into one call.
    /// </summary>
    public VoidDelegate onClick;
    public VoidDelegate onDown;
    public VoidDelegate onEnter;
    public VoidDelegate onExit;
    public VoidDelegate onUp;
    public VoidDelegate onSelect;
    public VoidDelegate onUpdateSelect;
    public VoidDelegate onBeginDrag;
    public VoidEventDelegate onDrop;
    public VoidEventDelegate onDrag;
    public VoidEventDelegate onEndDrag;

    /// <summary>
    /// The object's listener, added on first use and reused afterwards.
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

    public void OnPointerClick(PointerEventData eventData)
    {
        if (onClick != null) onClick(gameObject);
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (onDown != null) onDown(gameObject);
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        if (onEnter != null) onEnter(gameObject);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        if (onExit != null) onExit(gameObject);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (onUp != null) onUp(gameObject);
    }

    public void OnSelect(BaseEventData eventData)
    {
        if (onSelect != null) onSelect(gameObject);
    }

    public void OnUpdateSelected(BaseEventData eventData)
    {
        if (onUpdateSelect != null) onUpdateSelect(gameObject);
    }

    /// <summary>
    /// Begin-drag uses the one-argument form, unlike drag and end-drag, so its handler gets no
    /// pointer data.
    /// </summary>
    public void OnBeginDrag(PointerEventData eventData)
    {
        if (onBeginDrag != null) onBeginDrag(gameObject);
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (onEndDrag != null) onEndDrag(gameObject, eventData);
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (onDrag != null) onDrag(gameObject, eventData);
    }

    public void OnDrop(PointerEventData eventData)
    {
        if (onDrop != null) onDrop(gameObject, eventData);
    }
}
