// Stand-in for the Unity engine's UnityEngine.Events (not the engine's code): the UnityAction
// delegates and UnityEvents that the UI controls raise. Invoke calls the listeners in the order
// they were added; listeners added or removed during an Invoke count from the next one.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public class UnityEvent
    {
        readonly List<UnityAction> m_lCalls = new List<UnityAction>();

        public void AddListener(UnityAction call) { m_lCalls.Add(call); }
        public void RemoveAllListeners() { m_lCalls.Clear(); }
        public void Invoke()
        {
            foreach (UnityAction call in m_lCalls.ToArray()) call();
        }
    }

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> m_lCalls = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) { m_lCalls.Add(call); }
        public void RemoveAllListeners() { m_lCalls.Clear(); }
        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in m_lCalls.ToArray()) call(arg0);
        }
    }
}
