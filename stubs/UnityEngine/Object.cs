// Stand-in for the Unity engine's scene objects (not the engine's code): Object, GameObject,
// Component, Behaviour, MonoBehaviour with coroutines, Transform, RectTransform. Frames are run
// by Engine.RunFrame (Engine.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool m_bDestroyed;
        string m_strName;

        public virtual string name { get { return m_strName; } set { m_strName = value; } }

        public static bool operator ==(Object a, Object b)
        {
            bool bANull = a is null || a.m_bDestroyed;
            bool bBNull = b is null || b.m_bDestroyed;
            if (bANull || bBNull) return bANull && bBNull;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && this == null; }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        /// <summary>
        /// Only GameObjects can be cloned here, and passing a Component throws
        /// InvalidCastException. Unity instead clones the component's GameObject and returns the
        /// matching component on the copy.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object { return (T)(Object)Engine.Clone((GameObject)(Object)original); }
        public static void Destroy(Object obj) { Engine.QueueDestroy(obj); }
        /// <summary>
        /// Does nothing in this stub. Unity keeps the target's root object alive when a new scene
        /// loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { }
    }

    public enum Space { World, Self }

    public sealed class GameObject : Object
    {
        internal List<Component> m_lComponents = new List<Component>();
        internal bool m_bInScene;
        bool m_bActive = true;
        Transform m_transform;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            m_bInScene = !Engine.s_bLoadingAsset;
            m_transform = new Transform();
            Attach(m_transform);
            if (m_bInScene) Engine.Register(this);
        }

        public Transform transform { get { return m_transform; } }
        public int layer { get; set; }
        /// <summary>
        /// Accepts any string here, while Unity raises an error for a tag that is not defined in
        /// the project's tag list.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public bool activeSelf { get { return m_bActive; } }
        public bool activeInHierarchy
        {
            get { return m_bActive && (m_transform.parent == null || m_transform.parent.gameObject.activeInHierarchy); }
        }
        /// <summary>
        /// Only sets the flag here. Unity also calls OnEnable or OnDisable on the object's scripts
        /// when its active state in the hierarchy changes.
        /// </summary>
        public void SetActive(bool value) { m_bActive = value; }

        internal void Attach(Component c)
        {
            c.m_gameObject = this;
            m_lComponents.Add(c);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type componentType)
        {
            if (componentType == typeof(RectTransform) && !(m_transform is RectTransform))
            {
                var rt = new RectTransform();
                m_transform.MoveTo(rt);
                m_lComponents.Remove(m_transform);
                m_transform = rt;
                Attach(rt);
                return rt;
            }
            var c = (Component)Activator.CreateInstance(componentType, true);
            Attach(c);
            if (m_bInScene) Engine.SendMessage(c, "Awake");
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type)
        {
            foreach (var c in m_lComponents)
                if (!c.m_bDestroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }
        public Component GetComponent(string type)
        {
            foreach (var c in m_lComponents)
                if (!c.m_bDestroyed && (c.GetType().Name == type || c.GetType().FullName == type)) return c;
            return null;
        }
        public T GetComponentInChildren<T>()
        {
            var a = GetComponentsInChildren<T>();
            return a.Length > 0 ? a[0] : default(T);
        }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var l = new List<T>();
            Collect(l, includeInactive);
            return l.ToArray();
        }
        void Collect<T>(List<T> l, bool bInactive)
        {
            if (!bInactive && !activeInHierarchy) return;
            foreach (var c in m_lComponents)
                if (!c.m_bDestroyed && c is T t) l.Add(t);
            foreach (var child in m_transform.m_lChildren)
                child.gameObject.Collect(l, bInactive);
        }

        public void SendMessage(string methodName, object value)
        {
            foreach (var c in m_lComponents.ToArray()) Engine.SendMessage(c, methodName, value);
        }
    }

    public class Component : Object
    {
        internal GameObject m_gameObject;

        public GameObject gameObject { get { return m_gameObject; } }
        public Transform transform { get { return m_gameObject.transform; } }
        public override string name { get { return m_gameObject.name; } set { m_gameObject.name = value; } }
        public T GetComponent<T>() { return m_gameObject.GetComponent<T>(); }
        public Component GetComponent(string type) { return m_gameObject.GetComponent(type); }
        public T GetComponentInChildren<T>() { return m_gameObject.GetComponentInChildren<T>(); }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain flag here. In Unity, changing enabled on a MonoBehaviour calls its OnEnable or
        /// OnDisable.
        /// </summary>
        public bool enabled { get; set; } = true;
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour m_owner;
        internal Stack<IEnumerator> m_stack = new Stack<IEnumerator>();
        internal object m_wait;
        internal bool m_bDone;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var co = new Coroutine { m_owner = this };
            co.m_stack.Push(routine);
            Engine.StartCoroutine(co);
            return co;
        }
    }

    public class Transform : Component
    {
        internal Transform m_parent;
        internal List<Transform> m_lChildren = new List<Transform>();
        Vector3 m_vLocalPos;
        Quaternion m_qLocalRot = Quaternion.identity;
        Vector3 m_vLocalScale = Vector3.one;

        // Hands this transform's place in the hierarchy to its replacement (a RectTransform).
        internal void MoveTo(Transform t)
        {
            t.m_vLocalPos = m_vLocalPos; t.m_qLocalRot = m_qLocalRot; t.m_vLocalScale = m_vLocalScale;
            t.m_parent = m_parent;
            if (m_parent != null) m_parent.m_lChildren[m_parent.m_lChildren.IndexOf(this)] = t;
            t.m_lChildren = m_lChildren;
            foreach (var c in m_lChildren) c.m_parent = t;
            m_lChildren = new List<Transform>();
            m_parent = null;
        }

        public Transform parent { get { return m_parent; } set { SetParent(value, true); } }
        public int childCount { get { return m_lChildren.Count; } }
        public Transform GetChild(int index) { return m_lChildren[index]; }

        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 vPos = position; Quaternion qRot = rotation; Vector3 vScale = lossyScale;
            if (m_parent != null) m_parent.m_lChildren.Remove(this);
            m_parent = p;
            if (p != null) p.m_lChildren.Add(this);
            if (!worldPositionStays) return;
            position = vPos; rotation = qRot;
            Vector3 s = p == null ? Vector3.one : p.lossyScale;
            m_vLocalScale = new Vector3(Div(vScale.x, s.x), Div(vScale.y, s.y), Div(vScale.z, s.z));
        }
        static float Div(float a, float b) { return b == 0 ? 0 : a / b; }

        public Transform Find(string n)
        {
            Transform t = this;
            foreach (var part in n.Split('/'))
            {
                t = t.m_lChildren.FirstOrDefault(c => c.gameObject.name == part);
                if (t == null) return null;
            }
            return t;
        }
        public Transform FindChild(string n) { return Find(n); }

        public Vector3 localPosition { get { return m_vLocalPos; } set { m_vLocalPos = value; } }
        public Quaternion localRotation { get { return m_qLocalRot; } set { m_qLocalRot = value; } }
        public Vector3 localScale { get { return m_vLocalScale; } set { m_vLocalScale = value; } }
        public Vector3 lossyScale
        {
            get { return m_parent == null ? m_vLocalScale : Vector3.Scale(m_parent.lossyScale, m_vLocalScale); }
        }
        public Vector3 position
        {
            get { return m_parent == null ? m_vLocalPos : m_parent.TransformPoint(m_vLocalPos); }
            set { m_vLocalPos = m_parent == null ? value : m_parent.InverseTransformPoint(value); }
        }
        public Quaternion rotation
        {
            get { return m_parent == null ? m_qLocalRot : m_parent.rotation * m_qLocalRot; }
            set { m_qLocalRot = m_parent == null ? value : Quaternion.Inverse(m_parent.rotation) * value; }
        }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 right { get { return rotation * new Vector3(1, 0, 0); } }

        public Vector3 TransformPoint(Vector3 p) { return rotation * Vector3.Scale(lossyScale, p) + position; }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 v = Quaternion.Inverse(rotation) * (p - position);
            Vector3 s = lossyScale;
            return new Vector3(Div(v.x, s.x), Div(v.y, s.y), Div(v.z, s.z));
        }

        public void Translate(Vector3 translation) { Translate(translation, Space.Self); }
        public void Translate(Vector3 translation, Space relativeTo)
        {
            position += relativeTo == Space.World ? translation : rotation * translation;
        }
        public void Rotate(Vector3 eulers) { rotation = rotation * Quaternion.Euler(eulers); }
        public void LookAt(Vector3 worldPosition)
        {
            Vector3 d = worldPosition - position;
            if (d != Vector3.zero) rotation = Quaternion.LookRotation(d);
        }
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }
    }

    public class RectTransform : Transform
    {
        // Anchors and pivot sit at the parent's centre, so the anchored position is the local one.
        public Vector2 anchoredPosition
        {
            get { return localPosition; }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }
        public Vector2 sizeDelta { get; set; }
        public Rect rect { get { return new Rect(sizeDelta.x, sizeDelta.y); } }
    }
}
