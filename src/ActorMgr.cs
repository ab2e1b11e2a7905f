/*
 * Keeps every Actor in the list of a persistent singleton, ticks them from LogicUpdate, and finds
 * them by index or by 2D position. An actor's ID is its list index, so IDs hold only until Release
 * empties the list.
 */
using System.Collections.Generic;
using UnityEngine;

public class ActorMgr : MonoBehaviour {
    private static ActorMgr _Instance = null;
    private List<Actor> m_Actors = new List<Actor>();
    public ActorMgr()
    {
    }

    public static ActorMgr Instance
    {
        get
        {
            // The first access builds a GameObject that is kept across scene loads and attaches
            // this component to it.
            if (null == _Instance)
            {
                GameObject go = new GameObject();
                go.name = "ActorMgr";
                DontDestroyOnLoad(go);
                _Instance = go.AddComponent<ActorMgr>();
            }
            return _Instance;
        }
    }

    public void LogicUpdate()
    {
        for (int i = 0; i < m_Actors.Count; ++i) {
            m_Actors[i].Update();
        }
    }

    // 释放所有角色
    public void Release()
    {
        for (int i = 0; i < m_Actors.Count; ++i) {
            m_Actors[i].Destroy();
        }

        m_Actors.Clear();
    }

    // 创建一个角色
    public Actor CreateActor()
    {
        // The new index is the count before the add, for example 0 for the first actor. After
        // Release, numbering starts again at 0.
        int nIndex = m_Actors.Count;
        Actor actor = new Actor(nIndex);
        m_Actors.Add(actor);
        return actor;
    }

    // 从索引取出角色对象。
    public Actor GetActor(int nIndex)
    {
        if (nIndex >= 0 && nIndex < m_Actors.Count) {
            return m_Actors[nIndex];
        }
        return null;
    }

    // 判断坐标是否在某个角色身上
    public Actor GetActorByPos(float x, float y)
    {
        Vector2 vPos = new Vector2(x, y);
        // Returns the first actor in list order whose GetSize radius covers the point, so
        // overlapping actors resolve to the lower index.
        for (int i = 0; i < m_Actors.Count; ++i) {
            float fRadius = m_Actors[i].GetSize();
            float fDist = Vector2.Distance(m_Actors[i].GetPos(), vPos);
            if (fDist <= fRadius) {
                return m_Actors[i];
            }
        }
        return null;
    }
}
