using System.Collections.Generic;
using UnityEngine;

public class BuffShowMgr : MonoBehaviour {
    private static BuffShowMgr _Instance;

    private Dictionary<int, Effect> m_Sustain = new Dictionary<int, Effect>();

    public BuffShowMgr()
    {
    }

    /// <summary>
    /// Built on first access on a GameObject that survives scene loads.
    /// </summary>
    public static BuffShowMgr Instance
    {
        get
        {
            if (null == _Instance)
            {
                GameObject go = new GameObject();
                go.name = "BulleBuffShowMgrtMgr";
                DontDestroyOnLoad(go);
                _Instance = go.AddComponent<BuffShowMgr>();
            }
            return _Instance;
        }
    }

    // 添加持续技能buff
    public void AddSustainBuff(string strPrefab, int nTeamID)
    {
    }

    public void RemoveSustainBuff(int nType)
    {

    }
}
