// Stand-in for the Unity engine's UI package, UnityEngine.UI (not the engine's code): the graphics
// (Text, Image, RawImage), the controls with their UnityEvents (Button, Toggle, Slider, Scrollbar,
// ScrollRect, Dropdown, InputField), GridLayoutGroup.Constraint, and the mesh-effect types that
// Gradient uses (BaseMeshEffect, VertexHelper, UIVertex). Nothing is drawn.
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Graphic : UIBehaviour
    {
        public Color color { get; set; } = Color.white;
    }

    public class MaskableGraphic : Graphic { }

    public class Text : MaskableGraphic
    {
        public string text { get; set; } = string.Empty;
        public TextAnchor alignment { get; set; }
    }

    public class Image : MaskableGraphic
    {
        float m_fFillAmount = 1.0f;

        public Sprite sprite { get; set; }
        public float fillAmount { get { return m_fFillAmount; } set { m_fFillAmount = Mathf.Clamp01(value); } }
    }

    public class RawImage : MaskableGraphic
    {
        public Texture texture { get; set; }
    }

    // The controls' events are kept outside their fields, so a clone made by Instantiate (which
    // copies fields) starts without the listeners added at run time, as in the engine.
    static class ControlEvents
    {
        static readonly ConditionalWeakTable<object, Dictionary<string, object>> s_table = new ConditionalWeakTable<object, Dictionary<string, object>>();

        internal static T Get<T>(object owner, string strName) where T : new()
        {
            Dictionary<string, object> d = s_table.GetOrCreateValue(owner);
            object e;
            if (!d.TryGetValue(strName, out e)) d[strName] = e = new T();
            return (T)e;
        }
    }

    public class Selectable : UIBehaviour { }

    public class Button : Selectable
    {
        public UnityEvent onClick { get { return ControlEvents.Get<UnityEvent>(this, "onClick"); } }
    }

    public class Toggle : Selectable
    {
        public UnityEvent<bool> onValueChanged { get { return ControlEvents.Get<UnityEvent<bool>>(this, "onValueChanged"); } }
    }

    public class Slider : Selectable
    {
        public UnityEvent<float> onValueChanged { get { return ControlEvents.Get<UnityEvent<float>>(this, "onValueChanged"); } }
    }

    public class Scrollbar : Selectable
    {
        public UnityEvent<float> onValueChanged { get { return ControlEvents.Get<UnityEvent<float>>(this, "onValueChanged"); } }
    }

    public class ScrollRect : UIBehaviour
    {
        public UnityEvent<Vector2> onValueChanged { get { return ControlEvents.Get<UnityEvent<Vector2>>(this, "onValueChanged"); } }
    }

    public class Dropdown : Selectable
    {
        public UnityEvent<int> onValueChanged { get { return ControlEvents.Get<UnityEvent<int>>(this, "onValueChanged"); } }
    }

    public class InputField : Selectable
    {
        public UnityEvent<string> onValueChanged { get { return ControlEvents.Get<UnityEvent<string>>(this, "onValueChanged"); } }
        public UnityEvent<string> onEndEdit { get { return ControlEvents.Get<UnityEvent<string>>(this, "onEndEdit"); } }
    }

    public class GridLayoutGroup : UIBehaviour
    {
        public enum Constraint { Flexible = 0, FixedColumnCount = 1, FixedRowCount = 2 }
    }

    public struct UIVertex
    {
        public Color32 color;
    }

    // Holds a mesh as a triangle stream: every three vertices make one triangle.
    public class VertexHelper
    {
        readonly List<UIVertex> m_lVerts = new List<UIVertex>();

        public void Clear() { m_lVerts.Clear(); }
        public void AddUIVertexTriangleStream(List<UIVertex> verts) { m_lVerts.AddRange(verts); }
        public void GetUIVertexStream(List<UIVertex> stream)
        {
            stream.Clear();
            stream.AddRange(m_lVerts);
        }
    }

    public abstract class BaseMeshEffect : UIBehaviour
    {
        public abstract void ModifyMesh(VertexHelper vh);
    }
}
