/*
 * Static helpers that attach or clear UnityEvent listeners on uGUI controls passed in as plain
 * Components, plus lookups that find a named child under a root's transform. Each Add method does
 * nothing when the component or the callback is null. It acts only when the component's exact
 * runtime type matches the control, so a subclass of Button, Toggle or the other controls fails
 * the GetType equality test and is ignored. The GetChild overloads resolve a child with
 * Transform.Find and then fetch a component by its type-name string, returning null when either
 * step finds nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class UIEvent {

	public UIEvent()
    {
	
	}

    public static void AddClick(Component obj, UnityAction call)
    {
        if (obj == null || call == null)
        {
            return;
        }

        if (obj.GetType() == typeof(Button))
        {
            Button but = (Button)obj;
            but.onClick.AddListener(call);
        }
    }

    /// <summary>
    /// Clears only Button.onClick and Toggle.onValueChanged; listeners added through the other
    /// helpers here stay attached.
    /// </summary>
    public static void RemoveAllListeners(Component obj)
    {
        if (obj == null)
        {
            return;
        }

        if (obj.GetType() == typeof(Button))
        {
            Button but = (Button)obj;
            but.onClick.RemoveAllListeners();
        }

        // Checked separately rather than with else, though one component can match only one of the
        // two types.
        if (obj.GetType() == typeof(Toggle))
        {
            Toggle toggle = (Toggle)obj;
            toggle.onValueChanged.RemoveAllListeners();
        }
    }

    public static void AddToggleValueChanged(Component obj, UnityAction<bool> call)
    {
        if (obj == null || call == null)
        {
            return;
        }

        if (obj.GetType() == typeof(Toggle))
        {
            Toggle toggle = (Toggle)obj;
            toggle.onValueChanged.AddListener(call);
        }
    }

    public static void AddSliderValueChanged(Component obj, UnityAction<float> call)
    {
        if (obj == null || call == null)
        {
            return;
        }

        if (obj.GetType() == typeof(Slider))
        {
            Slider slider = (Slider)obj;
            slider.onValueChanged.AddListener(call);
        }   
    }

    public static void AddScrollbarValueChanged(Component obj, UnityAction<float> call)
    {
        if (obj == null || call == null)
        {
            return;
        }

        if (obj.GetType() == typeof(Scrollbar))
        {
            Scrollbar scrollbar = (Scrollbar)obj;
            scrollbar.onValueChanged.AddListener(call);
        }
    }

    public static void AddScrollRectValueChanged(Component obj, UnityAction<Vector2> call)
    {
        if (obj == null || call == null)
        {
            return;
        }

        if (obj.GetType() == typeof(ScrollRect))
        {
            ScrollRect scrollRect = (ScrollRect)obj;
            scrollRect.onValueChanged.AddListener(call);
        }
    }

    public static void AddDropdownValueChanged(Component obj, UnityAction<int> call)
    {
        if (obj == null || call == null)
        {
            return;
        }

        if (obj.GetType() == typeof(Dropdown))
        {
            Dropdown dropdown = (Dropdown)obj;
            dropdown.onValueChanged.AddListener(call);
        }
    }

    public static void AddInputValueChanged(Component obj, UnityAction<string> call)
    {
        if (obj == null || call == null)
        {
            return;
        }

        if (obj.GetType() == typeof(InputField))
        {
            InputField inputField = (InputField)obj;
            inputField.onValueChanged.AddListener(call);
        }
    }

    /// <summary>
    /// Uses onEndEdit, which InputField raises whenever editing ends, including loss of focus, so
    /// the callback can run without an explicit submit.
    /// </summary>
    public static void AddInputSubmitEvent(Component obj, UnityAction<string> call)
    {
        if (obj == null || call == null)
        {
            return;
        }

        if (obj.GetType() == typeof(InputField))
        {
            InputField inputField = (InputField)obj;
            inputField.onEndEdit.AddListener(call);
        }
    }

    /// <summary>
    /// strName may be a slash-separated path relative to root, since Transform.Find accepts such
    /// paths; root itself must not be null.
    /// </summary>
    public static Component GetChild(GameObject root, string strType, string strName)
    {
        Transform t = root.transform.Find(strName);
        if (t == null)
        {
            return null;
        }

        // GetComponent(string) looks the type up by name and returns null when the child has no
        // such component.
        return t.GetComponent(strType);
    }

    public static Component GetChild(Component root, string strType, string strName)
    {
        Transform t = root.transform.Find(strName);
        if (t == null)
        {
            return null;
        }

        return t.GetComponent(strType);
    }

    public static Transform GetChildTransfrom(GameObject root, string strName)
    {
        // Returns null when nothing is found, as Transform.Find does.
        return root.transform.Find(strName);
    }

    public static GameObject GetChildGameObject(GameObject root, string strName)
    {
        Transform t = root.transform.Find(strName);
        if (t == null)
        {
            return null;
        }

        return t.gameObject;
    }
}
