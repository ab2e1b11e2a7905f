/*
 * Runs named, polled tasks. Scheduling subclasses override Update to return true while they should
 * keep running. SchedulingMgr stores them in a dictionary keyed by name and in a list that keeps
 * insertion order. LogicUpdate polls every task in list order, collects the names of those that
 * returned false, and removes them only after the loop. The manager is a lazily created singleton
 * on a persistent GameObject, and nothing in the class calls LogicUpdate, so another caller has to
 * drive it.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Events;

public class Scheduling
{
    string m_strName = null;
    UnityAction<int> m_pcallBack = null;
    public int m_nTag = 0;

	public Scheduling()
	{

	}

	/// <summary>
	/// The base implementation returns false, so a plain Scheduling is removed on the first
	/// LogicUpdate that polls it.
	/// </summary>
	public virtual bool Update()
    {
        return false;
    }

    public string GetName() { return m_strName; }

    public void SetName(string strName) { m_strName = strName; }

    public void SetTag(int ntag) { m_nTag = ntag; }
    public void GetTag(int ntag) { m_nTag = ntag; }

    public void SetCallBack(UnityAction<int> pcallBack) { m_pcallBack = pcallBack; }
    
    /// <summary>
    /// Passes the current tag to the stored callback, and does nothing when no callback has been
    /// set.
    /// </summary>
    public void callback()
    {
        if (m_pcallBack != null)
        {
            m_pcallBack(m_nTag);
        }
    }
}
public class SchedulingMgr : MonoBehaviour
{
    static SchedulingMgr _Instance = null;
    static public SchedulingMgr Instance
    {
        get
        {
            if (null == _Instance)
            {
                // Created on first access and kept across scene loads, so every later access
                // returns the same component.
                GameObject obj = new GameObject();
                obj.name = "SchedulingMgr";
                DontDestroyOnLoad(obj);
                _Instance = obj.AddComponent<SchedulingMgr>();
            }
            return _Instance;
        }
    }

    Dictionary<string, Scheduling> m_dicScheduling = new Dictionary<string, Scheduling>();
    List<Scheduling> m_listScheduling = new List<Scheduling>();
    List<string> m_listRemove = new List<string>();

    public void LogicUpdate()
    {
        if (m_listScheduling.Count == 0)
        {
            return;
        }

        for (int i = 0; i < m_listScheduling.Count; i++)
        {
            if (!m_listScheduling[i].Update())
            {
                // Removal is deferred because removing inside this loop would shift the list and
                // skip the next task.
                m_listRemove.Add(m_listScheduling[i].GetName());
            }
        }

        if (m_listRemove.Count > 0)
        {
            for (int i = 0; i < m_listRemove.Count; i++)
            {
                RemoveScheduling(m_listRemove[i]);
            }

            m_listRemove.Clear();
        }
    }

    public void AddScheduling(string strName, Scheduling s)
    {
        // A duplicate name is ignored silently: the earlier task stays registered, and s is
        // neither named nor added.
        if (m_dicScheduling.ContainsKey(strName))
            return;

        m_dicScheduling.Add(strName, s);
        m_listScheduling.Add(s);
        s.SetName(strName);
    }

    public void RemoveScheduling(string strName)
    {
        Scheduling s = null;
        if (m_dicScheduling.TryGetValue(strName, out s))
        {
            m_dicScheduling.Remove(strName);
            m_listScheduling.Remove(s);
        }
    }

    public Scheduling GetObjByName(string strName)
    {
        Scheduling s = null;
        if (m_dicScheduling.TryGetValue(strName, out s))
        {
            return s;
        }

        return null;
    }

    /// <summary>
    /// Drops every task without invoking any callbacks.
    /// </summary>
    public void Release()
    {
        m_dicScheduling.Clear();
        m_listScheduling.Clear();
    }
}
