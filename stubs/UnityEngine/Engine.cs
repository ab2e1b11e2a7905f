// Stand-in for the Unity engine's player loop (not the engine's code; stand-in-only type): the host
// calls Engine.RunFrame once per frame. It keeps the scene's objects, sends the Awake, Start, Update
// and OnDestroy messages, resumes coroutines, runs the per-frame hooks (tweens) and does the
// destroys queued during the frame.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static event Action<float> onFrame;

        [ThreadStatic] internal static bool s_bLoadingAsset;
        static readonly List<GameObject> s_lObjects = new List<GameObject>();
        static readonly HashSet<Component> s_started = new HashSet<Component>(ReferenceEqualityComparer.Instance);
        static readonly List<Coroutine> s_lCoroutines = new List<Coroutine>();
        static readonly List<Object> s_lDestroy = new List<Object>();
        static readonly ConcurrentDictionary<(Type, string), MethodInfo> s_messages = new ConcurrentDictionary<(Type, string), MethodInfo>();

        public static void RunFrame(float fDeltaTime)
        {
            Time.Advance(fDeltaTime);
            var lComps = new List<Component>();
            foreach (var go in s_lObjects.ToArray())
                if (!go.m_bDestroyed && go.activeInHierarchy)
                    lComps.AddRange(go.m_lComponents.Where(c => !(c is Behaviour b) || b.enabled));
            foreach (var c in lComps)
                if (!c.m_bDestroyed && s_started.Add(c)) SendMessage(c, "Start");
            foreach (var c in lComps)
                if (!c.m_bDestroyed && c.gameObject.activeInHierarchy) SendMessage(c, "Update");
            foreach (var co in s_lCoroutines.ToArray())
                Step(co);
            s_lCoroutines.RemoveAll(co => co.m_bDone);
            onFrame?.Invoke(fDeltaTime);
            Object[] aDestroy;
            lock (s_lDestroy) { aDestroy = s_lDestroy.ToArray(); s_lDestroy.Clear(); }
            foreach (var o in aDestroy) DestroyNow(o);
        }

        internal static void Register(GameObject go) { s_lObjects.Add(go); }
        internal static GameObject[] Roots() { return s_lObjects.Where(go => go.transform.parent == null).ToArray(); }

        internal static MethodInfo FindMessage(Type t, string strName)
        {
            return s_messages.GetOrAdd((t, strName), k =>
            {
                for (var tt = k.Item1; tt != null && tt != typeof(Object); tt = tt.BaseType)
                {
                    var m = tt.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(mi => mi.Name == k.Item2 && mi.GetParameters().Length <= 1);
                    if (m != null) return m;
                }
                return null;
            });
        }

        // Sends a message as the engine does: an exception is logged and the frame goes on.
        internal static void SendMessage(Component c, string strName, object arg = null)
        {
            var m = FindMessage(c.GetType(), strName);
            if (m == null) return;
            try { m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg }); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }

        internal static void StartCoroutine(Coroutine co)
        {
            s_lCoroutines.Add(co);
            Step(co);
        }

        static void Step(Coroutine co)
        {
            while (!co.m_bDone)
            {
                if (co.m_owner == null) { co.m_bDone = true; return; }
                if (co.m_wait != null)
                {
                    if (!IsDone(co.m_wait)) return;
                    co.m_wait = null;
                }
                var e = co.m_stack.Peek();
                bool bMore;
                try { bMore = e.MoveNext(); }
                catch (Exception ex) { Debug.LogException(ex); co.m_bDone = true; return; }
                if (!bMore)
                {
                    co.m_stack.Pop();
                    if (co.m_stack.Count == 0) co.m_bDone = true;
                    continue;
                }
                if (e.Current is IEnumerator nested) { co.m_stack.Push(nested); continue; }
                co.m_wait = e.Current;
                return;
            }
        }

        static bool IsDone(object o)
        {
            if (o is WWW www) return www.isDone;
            if (o is AsyncOperation op) return op.isDone;
            // Any other yielded value counts as done, so a timed wait resumes on the next frame's
            // step whatever its duration, where the engine holds the coroutine until the time has
            // passed.
            return true;
        }

        internal static void QueueDestroy(Object o)
        {
            if (o is null) return;
            lock (s_lDestroy) s_lDestroy.Add(o);
        }

        static void DestroyNow(Object o)
        {
            if (o.m_bDestroyed) return;
            if (o is GameObject go)
            {
                foreach (var child in go.transform.m_lChildren.ToArray()) DestroyNow(child.gameObject);
                go.transform.m_parent?.m_lChildren.Remove(go.transform);
                s_lObjects.Remove(go);
                foreach (var c in go.m_lComponents.ToArray()) DestroyComponent(c);
                go.m_bDestroyed = true;
            }
            else if (o is Transform) return;
            else if (o is Component c)
            {
                c.gameObject.m_lComponents.Remove(c);
                DestroyComponent(c);
            }
            else o.m_bDestroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            s_started.Remove(c);
            if (c.gameObject.m_bInScene) SendMessage(c, "OnDestroy");
            c.m_bDestroyed = true;
        }

        // Object.Instantiate: a game object is cloned with its children and components (fields
        // copied shallowly), then each clone component is sent Awake.
        internal static GameObject Clone(GameObject src)
        {
            var lNew = new List<Component>();
            var go = CloneTree(src, lNew);
            go.name = src.name + "(Clone)";
            go.transform.position = src.transform.position;
            go.transform.rotation = src.transform.rotation;
            // Awake goes to each clone component even when the clone is inactive, where the engine
            // waits until the object becomes active.
            foreach (var c in lNew) SendMessage(c, "Awake");
            return go;
        }

        static GameObject CloneTree(GameObject src, List<Component> lNew)
        {
            var go = new GameObject(src.name);
            go.SetActive(src.activeSelf);
            go.layer = src.layer;
            go.tag = src.tag;
            foreach (var c in src.m_lComponents)
            {
                Component n;
                if (c is Transform)
                    n = c is RectTransform ? go.AddComponent<RectTransform>() : go.transform;
                else
                {
                    n = (Component)Activator.CreateInstance(c.GetType(), true);
                    go.Attach(n);
                    lNew.Add(n);
                }
                for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                        if (f.Name != "m_parent" && f.Name != "m_lChildren") f.SetValue(n, f.GetValue(c));
            }
            foreach (var child in src.transform.m_lChildren)
            {
                var cgo = CloneTree(child.gameObject, lNew);
                cgo.transform.m_parent = go.transform;
                go.transform.m_lChildren.Add(cgo.transform);
            }
            return go;
        }
    }
}
