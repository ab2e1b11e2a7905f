// Stand-in for the Unity engine's UnityEngine.EventSystems (not the engine's code): the event
// system's selection, the event data handed to pointer and selection handlers, the handler
// interfaces, and UIBehaviour, the base of the UI components. No input is read here.
namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour
    {
        // Active when enabled on an object that is active in the hierarchy.
        public virtual bool IsActive() { return enabled && gameObject.activeInHierarchy; }
    }

    public class EventSystem : UIBehaviour
    {
        GameObject m_selected;

        // The first event system made in the scene, while it lives.
        public static EventSystem current { get; private set; }

        void Awake()
        {
            if (current == null) current = this;
        }

        // A newly selected object's ISelectHandler components are sent OnSelect.
        public void SetSelectedGameObject(GameObject selected)
        {
            if (selected == m_selected) return;
            m_selected = selected;
            if (selected == null) return;
            foreach (Component c in selected.m_lComponents.ToArray())
                if (c is ISelectHandler h && c != null) h.OnSelect(new BaseEventData());
        }
    }

    public class BaseEventData { }

    public class PointerEventData : BaseEventData { }

    public interface IPointerClickHandler { }
    public interface IPointerDownHandler { }
    public interface IPointerEnterHandler { }
    public interface IPointerExitHandler { }
    public interface IPointerUpHandler { }
    public interface ISelectHandler { void OnSelect(BaseEventData eventData); }
    public interface IUpdateSelectedHandler { }
    public interface IBeginDragHandler { }
    public interface IEndDragHandler { }
    public interface IDragHandler { }
    public interface IDropHandler { }
}
