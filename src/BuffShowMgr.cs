/*
 * Persistent singleton that shows one lasting effect per team ID. The effect is placed at the
 * team's position when added and destroyed when removed.
 */
using System.Collections.Generic;
using UnityEngine;

public class BuffShowMgr : MonoBehaviour {
    private static BuffShowMgr _Instance;

    private Dictionary<int, Effect> m_Sustain = new Dictionary<int, Effect>();

    public BuffShowMgr()
    {
    }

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
        // A team holds at most one lasting effect, so further adds for it are ignored until
        // RemoveSustainBuff.
        if (m_Sustain.ContainsKey(nTeamID))
        {
            return;
        }

        // Shown at the team's position, its 2D y on world z as for the actors.
        Effect effect = new Effect(strPrefab);
        Team team = TeamMgr.Instance.GetTeam(nTeamID);
        // If there is no such team, the effect stays where instantiation placed it.
        if (team != null)
        {
            Vector2 vPos = team.GetPos();
            effect.SetPos(new Vector3(vPos.x, 0.0f, vPos.y));
        }
        effect.Play();
        m_Sustain.Add(nTeamID, effect);
    }

    public void RemoveSustainBuff(int nTeamID)
    {
        Effect effect;
        if (m_Sustain.TryGetValue(nTeamID, out effect))
        {
            effect.Destroy();
            m_Sustain.Remove(nTeamID);
        }
    }
}
