/*
 * Keeps a global, lazily created list of teams, each holding a hero actor ID, soldier actor IDs, a
 * target team ID, a 2D position, an HP value and an attack-moving flag. TeamMgr.Instance builds a
 * persistent GameObject on first use. CreateTeam hands out Team objects whose IDs are their list
 * indexes, so GetTeam(team.GetID()) finds them again. Team stores only actor IDs and looks the
 * actors up through ActorMgr when counting survivors.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One army on the battlefield: a hero and its soldiers, all actors of ActorMgr, with the team it
/// attacks, its position on the 2D combat plane and its HP.
/// </summary>
public class Team
{
    int m_nID = -1;
    int m_nHeroID = -1;
    /// <summary>
    /// Stays -1 until SetAttackTarget is called, and TeamMgr.GetTeam(-1) gives null.
    /// </summary>
    int m_nAttackTarget = -1;
    bool m_bAttackMoving = false;
    float m_fHP = 0.0f;
    Vector2 m_vPos = Vector2.zero;
    List<int> m_listArms = new List<int>(); //士兵

    public Team(int nID)
    {
        m_nID = nID;
    }

    public int GetID()
    { return m_nID; }

    public void SetHeroID(int nActorID)
    { m_nHeroID = nActorID; }

    public int GetHeroID()
    { return m_nHeroID; }

    public void AddArms(int nActorID)
    { m_listArms.Add(nActorID); }

    public int GetArmsCount()
    { return m_listArms.Count; }

    public int GetArmsID(int nIndex)
    { return m_listArms[nIndex]; }

    public void SetAttackTarget(int nTeamID)
    { m_nAttackTarget = nTeamID; }

    public int GetAttackTarget()
    { return m_nAttackTarget; }

    public void SetPos(float x, float y)
    { m_vPos = new Vector2(x, y); }

    public Vector2 GetPos()
    { return m_vPos; }

    public void SetAttackMoving(bool bMoving)
    { m_bAttackMoving = bMoving; }

    public bool IsAttackMoving()
    { return m_bAttackMoving; }

    public void SetHP(float fHP)
    { m_fHP = fHP; }

    public float GetHP()
    { return m_fHP; }

    // 技能伤害或治疗
    public void HPChanged(float fValue)
    {
        // The value is not clamped: a negative value (damage) can take HP below zero, and a
        // positive one (healing) can raise it past its starting value.
        m_fHP += fValue;
    }

    /// <summary>
    /// Counts the hero and the soldiers whose actors exist and are not dead.
    /// </summary>
    public int GetAliveCount()
    {
        int nCount = 0;
        // Actors that ActorMgr does not return are skipped. For example, a hero with three
        // soldiers, one of them dead and one missing, counts 2.
        Actor hero = ActorMgr.Instance.GetActor(m_nHeroID);
        if (hero != null && !hero.IsDead())
            nCount++;

        for (int i = 0; i < m_listArms.Count; ++i)
        {
            Actor actor = ActorMgr.Instance.GetActor(m_listArms[i]);
            if (actor != null && !actor.IsDead())
                nCount++;
        }
        return nCount;
    }
}

public class TeamMgr : MonoBehaviour {
    private static TeamMgr _Instance = null;
    private List<Team> m_Teams = new List<Team>();

    public static TeamMgr Instance
    {
        get
        {
            if (null == _Instance)
            {
                GameObject go = new GameObject();
                go.name = "TeamMgr";
                // DontDestroyOnLoad keeps the manager and its team list alive across scene loads.
                DontDestroyOnLoad(go);
                _Instance = go.AddComponent<TeamMgr>();
            }
            return _Instance;
        }
    }

    // 创建一个队伍, id 为列表索引
    public Team CreateTeam()
    {
        // Teams are never removed, so the count is the next free index: the third team created
        // gets ID 2.
        Team team = new Team(m_Teams.Count);
        m_Teams.Add(team);
        return team;
    }

    public Team GetTeam(int nIndex)
    {
        // Any index outside 0..Count-1, including -1 for "no attack target", gives null instead of
        // throwing.
        if (nIndex >= 0 && nIndex < m_Teams.Count) {
            return m_Teams[nIndex];
        }
        return null;
    }
}
