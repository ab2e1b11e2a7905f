/*
 * Static helpers that pick attack targets by actor ID, reading actors through ActorMgr and teams
 * through TeamMgr. When the actor, its team or the target team is missing, they return -1, or
 * Vector2.zero for a position. The nearby search falls back to the enemy hero when no soldier
 * qualifies.
 */
using UnityEngine;

public class SearchTarget {
    public SearchTarget()
    {
    }

    // 搜索某范围内的目标
    public static int SearchTargetInRange(int nActorID, int nTargetTeamID, float fRange)
    {
        Actor actor = ActorMgr.Instance.GetActor(nActorID);
        if (actor == null) {
            return -1;
        }

        // 找到目标队伍
        Team targetTeam = TeamMgr.Instance.GetTeam(nTargetTeamID);
        if (targetTeam == null) {
            return -1;
        }

        // 搜索目标队伍中的所有士兵，找到距离指定士兵范围最近的士兵。
        int nTarget = -1;
        // Scores of 999 or more are never picked, so even an unlimited range skips soldiers
        // scoring that high.
        float fMinDist = 999;
        int nCount = targetTeam.GetArmsCount();

        for (int i = 0; i < nCount; i++) {
            int nTargetActorID = targetTeam.GetArmsID(i);

            Actor target = ActorMgr.Instance.GetActor(nTargetActorID);
            if (target == null) {
                continue;
            }

            if (target.IsDead()) {
                continue;
            }

            int nBeWatchedCount = target.GetBeWatchedCount();
            float fDist = Vector2.Distance(actor.GetPos(), target.GetPos());
            if (fDist > fRange) {
                continue;
            }

            // 距离加上被攻击次数，让被攻击次数少的优先攻击
            float fTempDist = fDist + nBeWatchedCount * 2;
            // Example: a soldier 3 away with 2 watchers scores 7, and one 5 away with none scores
            // 5, so the second is picked. Ties keep the earlier soldier.
            if (fTempDist < fMinDist) {
                nTarget = nTargetActorID;
                fMinDist = fTempDist;
            }
        }        

        return nTarget;
    }

    // 搜索一个最近的目标
    public static int SearchNearbyTarget(int nActorID, int nTargetTeamID)
    {
        int nTarget = SearchTargetInRange(nActorID, nTargetTeamID, float.MaxValue);
        if(nTarget == -1) {
            // The fallback ignores nTargetTeamID and takes the hero of the team that the actor's
            // own team attacks.
            nTarget = SearchTargetHero(nActorID);
        }
        return nTarget;
    }

    // 搜索对方英雄
    public static int SearchTargetHero(int nActorID)
    {
        Actor actor = ActorMgr.Instance.GetActor(nActorID);
        if(actor == null) {
            return -1;
        }

        Team team = TeamMgr.Instance.GetTeam(actor.GetTeamID());
        if (team == null) {
            return -1;
        }

        Team targetTeam = TeamMgr.Instance.GetTeam(team.GetAttackTarget());
        if (targetTeam == null) {
            return -1;
        }

        return targetTeam.GetHeroID();
    }

    // 获取远程攻击位置
    public static Vector2 GetFarAttackPos(int nActorID)
    {
        Actor actor = ActorMgr.Instance.GetActor(nActorID);
        if (actor == null) {
            return Vector2.zero;
        }

        Team team = TeamMgr.Instance.GetTeam(actor.GetTeamID());
        if (team == null) {
            return Vector2.zero;
        }

        Team targetTeam = TeamMgr.Instance.GetTeam(team.GetAttackTarget());
        if (targetTeam == null) {
            return Vector2.zero;
        }

        // Keeps the actor's offset from its team's centre and moves it onto the target team's
        // centre. For example, actor (2,1), team (0,0) and target team (10,0) give (12,1).
        Vector2 vPos = actor.GetPos() - team.GetPos() + targetTeam.GetPos();
        // The integer Random.Range excludes its maximum, so each axis shifts by -1.0 to 0.9 in
        // steps of 0.1.
        vPos.x += Random.Range(-10, 10)/10f;
        vPos.y += Random.Range(-10, 10)/10f;
        return vPos;
    }

    // 获取远程攻击目标
    public static int GetFarAttackTarget(int nActorID)
    {
        Actor actor = ActorMgr.Instance.GetActor(nActorID);
        if (actor == null) {
            return -1;
        }

        Team team = TeamMgr.Instance.GetTeam(actor.GetTeamID());
        if (team == null) {
            return -1;
        }

        Team targetTeam = TeamMgr.Instance.GetTeam(team.GetAttackTarget());
        if (targetTeam == null) {
            return -1;
        }

        return -1;
    }
}
