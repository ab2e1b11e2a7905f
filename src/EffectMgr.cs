/*
 * Persistent singleton that hands out effects by prefab name. Reusable effects stay in a
 * per-prefab pool and are handed out again once IsPlaying is false. One-off effects go to a wait
 * list that Update scans about once a second, destroying those that have stopped playing. Release
 * destroys both sets.
 */
using System.Collections.Generic;
using UnityEngine;

public class EffectMgr : MonoBehaviour {
    private static EffectMgr _Instance;
    /// <summary>
    /// 以prefab的名称为key，特效数组为值
    /// </summary>
    private Dictionary<string, List<Effect>> m_Effects = new Dictionary<string, List<Effect>>();
    private LinkedList<Effect> m_WaitDestroy = new LinkedList<Effect>();
    private float m_fDestroyTimer = 0;

    public EffectMgr()
    {
    }

    public static EffectMgr Instance
    {
        get
        {
            if (null == _Instance)
            {
                GameObject go = new GameObject();
                go.name = "EffectMgr";
                DontDestroyOnLoad(go);
                _Instance = go.AddComponent<EffectMgr>();
            }
            return _Instance;
        }
    }

    // Update is called once per frame
    public void Update()
    {
        UpdateDestroy();
    }

    /// <summary>
    /// 更新销毁缓存队列中的特效
    /// </summary>
    private void UpdateDestroy()
    {
        if (m_WaitDestroy.Count == 0)
        {
            m_fDestroyTimer = 0;
            return;
        }

        m_fDestroyTimer += Time.deltaTime;
        // Time adds up across frames, so a scan runs about once a second, roughly every 60 frames
        // at 60 fps.
        if (m_fDestroyTimer < 1)
        {
            return;
        }

        m_fDestroyTimer = 0;
        LinkedListNode<Effect> p = m_WaitDestroy.First;
        while (p != null)
        {
            // Effects still playing, including looping ones, wait for a later scan.
            if (p.Value.IsPlaying()) {
                p = p.Next;
                continue;
            }

            // Next is read before Remove detaches the node.
            LinkedListNode<Effect> n = p.Next;
            p.Value.Destroy();
            m_WaitDestroy.Remove(p);
            p = n;
        }
    }

    // bReuse：是否可以复用，如果设置为false时，显示完成后被销毁
    public Effect CreateEffect(string strPrefab, bool bReuse = true)
    {
        if (strPrefab.Length == 0) {
            return null;
        }

        List<Effect> list = null;
        if (m_Effects.TryGetValue(strPrefab, out list)) {
            // An idle pooled effect is returned even when bReuse is false. It is not put on the
            // wait list and is not replayed here.
            for (int i = 0; i < list.Count; i++) {
                Effect o = list[i];
                if (o != null && !o.IsPlaying()) {
                    return o;
                }
            }
        }

        Effect effect = new Effect(strPrefab);
        // Only newly built effects go into the pool or onto the wait list.
        if (bReuse)
        {
            if (list == null) {
                list = new List<Effect>();
                m_Effects.Add(strPrefab, list);
            }
            list.Add(effect);
        }
        else
        {
            // 如果不可以复用，则添加到缓存队列中。
            m_WaitDestroy.AddLast(effect);  
        }
        return effect;
    }

    // 释放所有可复用的特效
    public void Release()
    {
        foreach (KeyValuePair<string, List<Effect>> j in m_Effects) {
            for (int i = 0; i < j.Value.Count; i++) {
                j.Value[i].Destroy();
            }
        }
        m_Effects.Clear();

        // The waiting ones go too, playing or looping.
        LinkedListNode<Effect> p = m_WaitDestroy.First;
        while (p != null)
        {
            p.Value.Destroy();

            p = p.Next;
        }
        m_WaitDestroy.Clear();
    }
}
