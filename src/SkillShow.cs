/*
 * Plays one skill's visual sequence and applies its HP changes. A SkillShow keeps a queue of timed
 * stages that its per-frame update counts down and runs, and each stage schedules the next: send,
 * then a bullet and/or a hit area, then per-target hits, then the hit event. Effects, delays,
 * targets and their hits must be set before Run, because Run and SendShow read them when they
 * fire. Bullets report back through a static callback that looks the show up by ID in
 * SkillShowMgr. SkillShowMgr owns all live shows, updates them in LogicUpdate and drops those
 * marked ended.
 */
using UnityEngine;
using System.Collections.Generic;
using LuaInterface;

public class SkillShow
{
    int m_nID = -1;
    int m_nSenderID = -1;
    /// <summary>
    /// Targets in the order they were added. Stage values and bullet callbacks refer to them by
    /// index into this list, so it must not be reordered once Run has been called.
    /// </summary>
    List<TargetHit> m_TargetList = new List<TargetHit>();
    /// <summary>
    /// Pending stages. A linked list lets UpdateStage remove fired nodes while walking, and lets
    /// handlers append new stages during the same walk.
    /// </summary>
    LinkedList<SkillStageData> m_StageData = new LinkedList<SkillStageData>();

    SendParam m_Send;
    /// <summary>
    /// An empty effect name in m_Bullet or m_HitArea turns that stage off in SendShow, Run and
    /// BulletHitEvent.
    /// </summary>
    BulletParam m_Bullet;
    HitParam m_Hit;
    HitAreaParam m_HitArea;
    float m_fSendDelayTime = 0.0f;
    float m_fEventDelayTime = 0.0f;
    /// <summary>
    /// Stagger between consecutive targets: target i's bullet or hit waits an extra i times this
    /// value.
    /// </summary>
    float m_fMoreTimeDelay = 0.0f;
    bool m_bEnd = false;
    /// <summary>
    /// When null, no Lua is run. Otherwise it names a Lua function that CallEvent calls with the
    /// show ID and target index.
    /// </summary>
    string m_strLuaCall = null;

    //避免多目标时HitArea重复创建, 先计算好
    Vector3 m_vHitAreaPos;

    public SkillShow(int nID) { m_nID = nID; }
    public int GetID() { return m_nID; }
    /// <summary>
    /// The hit-area position is fixed here from the targets' positions at this moment, so targets
    /// and SetHitArea must already be set.
    /// </summary>
    public void Run() 
    {
            if (m_HitArea.strEffect.Length > 0){
                    m_vHitAreaPos = GetHitAreaPos();
            }
            AddStageData(m_fSendDelayTime, SkillShowStage.Send);
    }

    public void Update() { UpdateStage(); }
    /// <summary>
    /// Each node whose delay is still positive loses deltaTime, and the other nodes run and are
    /// removed. The next node is read after the handler runs, so stages appended by a handler are
    /// visited in the same pass, and a zero-delay follow-up fires in the same frame. Example: a
    /// delay of 0.05 with deltaTime 0.016 goes 0.034, 0.018, 0.002, -0.014, and the stage fires on
    /// the fifth update.
    /// </summary>
    void UpdateStage()
    {
            if (m_StageData.Count == 0) return;

            LinkedListNode<SkillStageData> p = m_StageData.First;
            while (p != null) {
                    if (p.Value.fDelayTime>0) {
                            p.Value.fDelayTime -= UnityEngine.Time.deltaTime;
                            p = p.Next;
                    }
                    else {
                            StageHandle(p.Value);
                            LinkedListNode<SkillStageData> pNext = p.Next;
                            m_StageData.Remove(p);
                            p = pNext;
                    }
            }
    }

    void StageHandle(SkillStageData s)
    {
            // Any stage type not handled here is removed without effect.
            switch(s.eType) {
            case SkillShowStage.Send:
                    SendShow();
                    break;
            case SkillShowStage.Bullet:
                    BulletShow(s.nValue);
                    break;
            case SkillShowStage.HitArea:
                    HitAreaShow();
                    break;
            case SkillShowStage.Hit:
                    HitShow(s.nValue);
                    break;
            case SkillShowStage.CallEvent:
                    CallEvent(s.nValue);
                    break;
            }
    }
        
    /// <summary>
    /// nValue carries the target index for Bullet, Hit and CallEvent stages, and defaults to 0.
    /// </summary>
    void AddStageData(float fDelayTime, SkillShowStage eType, int nValue = 0)
    {
            SkillStageData p = new SkillStageData();
            p.fDelayTime = fDelayTime;
            p.eType = eType;
            p.nValue = nValue;
            m_StageData.AddLast(p);
    }

    //===================================

    void SendShow()
    {
            Actor pSender = GetSender();
            // A caster that is gone ends the show.
            if (pSender == null) { SetEnd(); return; }

            //目标不见了. 结束播放
            if (m_TargetList.Count == 0) {
                    // With no targets the caster plays the skill without a facing direction, the
                    // send effect plays, and the show ends with no HP change.
                    pSender.DoSkill();
                    CreateEffect(m_Send.strEffect, pSender.GetHitPointPos((int)ActorHitPoint.Middle));
                    SetEnd();
                    return;
            }
            else {
                    // The targets are team ids: the caster turns to the first team's hero.
                    Vector3 vTarget = GetTeamHeroHitPos(m_TargetList[0].nTargetID);
                    pSender.DoSkill(vTarget.x, vTarget.z);
            }

            CreateEffect(m_Send.strEffect, pSender.GetHitPointPos((int)ActorHitPoint.Middle));

            //逻辑表现分支, 结构设计得不太好
            if (m_Bullet.strEffect.Length > 0) {
                    //有区域. 直接播区域表现
                    if (m_HitArea.strEffect.Length > 0) {
                            // With a hit area, a single bullet flies to the area position. The
                            // index 0 it carries is not used, because BulletHitEvent ignores the
                            // index when there is an area.
                            AddStageData(m_Bullet.fDelayTime, SkillShowStage.Bullet);
                    }
                    else {
                            for (int i = 0; i<m_TargetList.Count; ++i) {
                                    // Example: a stagger of 0.2 and a bullet delay of 0.1 with
                                    // three targets schedule bullets at 0.1, 0.3 and 0.5 seconds
                                    // after the send.
                                    float t = (m_fMoreTimeDelay * i) + m_Bullet.fDelayTime;
                                    AddStageData(t, SkillShowStage.Bullet, i);
                            }
                    }
            }
            else if (m_HitArea.strEffect.Length > 0) {
                    // With no bullet, the area effect fires after its own delay, and HitAreaShow
                    // then schedules the per-target hits.
                    AddStageData(m_HitArea.fDelayTime, SkillShowStage.HitArea);
            }
            else {
                    // Plain hits, staggered per target in the same way as bullets.
                    for (int i = 0; i<m_TargetList.Count; ++i) {
                            float t = (m_fMoreTimeDelay * i) + m_Hit.fDelayTime;
                            AddStageData(t, SkillShowStage.Hit, i);
                    }
            }
    }

    /// <summary>
    /// Fires a bullet from the caster's middle hit point toward the area position or the indexed
    /// target's hero. Without an area, an out-of-range index launches nothing.
    /// </summary>
    void BulletShow(int nTargetIndex = -1) 
    {
            Actor pSender = GetSender();
            if (pSender == null) { SetEnd(); return; }

            Vector3 vEnd;
            if (m_HitArea.strEffect.Length > 0) vEnd = m_vHitAreaPos;
            else {
                    if (nTargetIndex<0 || nTargetIndex>=m_TargetList.Count) return;
                    int nTargetID = m_TargetList[nTargetIndex].nTargetID;
                    vEnd = GetTeamHeroHitPos(nTargetID);
            }

            Vector3 vBegin = pSender.GetHitPointPos((int)ActorHitPoint.Middle);

            Bullet pBullet = BulletMgr.Instance.CreateBullet(m_Bullet.strEffect);
            pBullet.SetBulletType((BulletType)m_Bullet.nType);
            pBullet.Run(vBegin, vEnd, m_Bullet.fSpeed);
            // The callback receives the show ID rather than the instance, so a hit that arrives
            // after the manager has dropped the show is ignored in SkillBulletHitEvent.
            pBullet.SetHitEvent(SkillBulletHitEvent, m_nID, nTargetIndex);
    }

    static Bullet.HitEvent bl;
    public static void SkillBulletHitEvent(int nID, int nTargetIndex)
    {
            SkillShow pShow = SkillShowMgr.Instance.GetSkillShowByID(nID);
            if (pShow == null) return;
            pShow.BulletHitEvent(nTargetIndex);
    }
    public void BulletHitEvent(int nTargetIndex)
    {
            // With an area, the bullet's arrival triggers the area stage at once, and that stage
            // schedules the hits. Otherwise only this bullet's own target is hit, after the hit
            // delay.
            if (m_HitArea.strEffect.Length > 0) AddStageData(0, SkillShowStage.HitArea);
            else AddStageData(m_Hit.fDelayTime, SkillShowStage.Hit, nTargetIndex);
    }

    //==============================================

    void HitAreaShow()
    {
            // Uses the position fixed in Run, not where the targets are now.
            CreateEffect(m_HitArea.strEffect, m_vHitAreaPos);

            for (int i = 0; i<m_TargetList.Count; ++i) {
                    float t = (m_fMoreTimeDelay * i) + m_Hit.fDelayTime;
                    AddStageData(t, SkillShowStage.Hit, i);
            }
    }

    void HitShow(int nTargetIndex)
    {
            if (nTargetIndex<0 || nTargetIndex>=m_TargetList.Count) return;
            int nTargetID = m_TargetList[nTargetIndex].nTargetID;
            // If the target's team or hero is gone, this is the world origin, and the effect and
            // damage still go ahead.
            Vector3 vPos = GetTeamHeroHitPos(nTargetID);

            //create effect
            CreateEffect(m_Hit.strEffect, vPos);

            //load attr. create damage text
            if (m_fEventDelayTime > 0)
                    AddStageData(m_fEventDelayTime, SkillShowStage.CallEvent, nTargetIndex);
            else 
                    CallEvent(nTargetIndex);
    }

    /// <summary>
    /// Order: HP first, then Lua, then the target is marked hit. The show ends on the call that
    /// marks the last unhit target.
    /// </summary>
    void CallEvent(int nTargetIndex)
    { 
            HPChanged(nTargetIndex);

            if (m_strLuaCall != null) {
                    LuaState pState = LuaManager.GetMainState();
                    // For a function named f, show 7 and target 2, the chunk run is "f(7, 2)".
                    pState.DoString(m_strLuaCall + "(" + m_nID + ", " + nTargetIndex + ")", "LuaState.cs");
            }

            if (nTargetIndex>=0 && nTargetIndex<m_TargetList.Count) {
                    m_TargetList[nTargetIndex].bIsHit = true;
                    if (CheckEnd()) SetEnd();
            }
    }

    /// <summary>
    /// Each target has its own list of (team, amount) pairs, so one target's hit can change the HP
    /// of several teams.
    /// </summary>
    void HPChanged(int nTargetIndex)
    {
            if (nTargetIndex<0 || nTargetIndex>=m_TargetList.Count) return;

            TargetHit pTargetHit = m_TargetList[nTargetIndex];
            for (int i = 0; i<pTargetHit.m_HitList.Count; ++i) {
                    float fHit = pTargetHit.m_HitList[i].fHit;
                    int nTargetID = pTargetHit.m_HitList[i].nTargetID;
                    // A near-zero amount or a missing team is skipped, and the later entries in
                    // this target's hit list are still applied.
                    if (Mathf.Abs(fHit) < 0.0001f) continue;

                    Team pTarget = TeamMgr.Instance.GetTeam(nTargetID);
                    if (pTarget == null) continue;
                    pTarget.HPChanged(fHit);
            }
    }
        
    public void SetLuaCall(string strCall)
    {
            m_strLuaCall = strCall;
    }

    public void SetSenderID(int nSenderID)
    {
            m_nSenderID = nSenderID;
    }

    public void AddTarget(int nTargetID)
    {
            TargetHit pTargetHit = new TargetHit();
            pTargetHit.nTargetID = nTargetID;
            m_TargetList.Add(pTargetHit);
    }

    /// <summary>
    /// Attaches the hit to the most recently added target, so it must follow the matching
    /// AddTarget. A hit added before any target is dropped.
    /// </summary>
    public void AddHit(int nTargetID, float fHit)
    {
            if (m_TargetList.Count == 0) return;
            TargetHit pTargetHit = m_TargetList[m_TargetList.Count-1];
            // Assigned field by field without new, so AttrHit is a value type, and each entry in
            // the list is its own copy.
            TargetHit.AttrHit pHit;
            pHit.nTargetID = nTargetID;
            pHit.fHit = fHit;
            pTargetHit.m_HitList.Add(pHit);
    }



    //===================================
    public void SetSend(string strEffect, string strSound)
    {
            m_Send.strEffect = strEffect;
            m_Send.strSound = strSound;
    }

    /// <summary>
    /// nType is cast to BulletType when the bullet is created.
    /// </summary>
    public void SetBullet(string strEffect, float fSpeed, int nType, float fDelayTime)
    {
            m_Bullet.strEffect = strEffect;
            m_Bullet.fSpeed = fSpeed;
            m_Bullet.nType = nType;
            m_Bullet.fDelayTime = fDelayTime;
    }

    public void SetHit(string strEffect, string strSound, float fDelayTime)
    {
            m_Hit.strEffect = strEffect;
            m_Hit.strSound = strSound;
            m_Hit.fDelayTime = fDelayTime;
    }

    /// <summary>
    /// nType is read as a HitAreaType in GetHitAreaPos.
    /// </summary>
    public void SetHitArea(string strEffect, string strSound, int nType, float fDelayTime)
    {
            m_HitArea.strEffect = strEffect;
            m_HitArea.strSound = strSound;
            m_HitArea.nType = nType;
            m_HitArea.fDelayTime = fDelayTime;
    }

    public void SetEventDelayTime(float fDelayTime) { m_fEventDelayTime = fDelayTime; }
    public void SetSendDelayTime(float fDelayTime) { m_fSendDelayTime = fDelayTime; }
    public void SetMoreTimeDelay(float fDelayTime){ m_fMoreTimeDelay = fDelayTime; }

    public bool IsEnd() { return m_bEnd; }
    private void SetEnd() {m_bEnd = true; }
    /// <summary>
    /// True only when every target's event has fired. For an empty list it returns true, but
    /// SendShow already ends that case.
    /// </summary>
    bool CheckEnd()
    {
            for (int i = 0; i<m_TargetList.Count; ++i) {
                    if (!m_TargetList[i].bIsHit) return false;
            }
            return true;
    }
        
    /// <summary>
    /// The sender ID is a team ID. This returns that team's hero actor, or null if the team or the
    /// actor is missing.
    /// </summary>
    Actor GetSender()
    {
            Team pSender = TeamMgr.Instance.GetTeam(m_nSenderID);
            if (pSender == null) return null;

            return ActorMgr.Instance.GetActor(pSender.GetHeroID());
    }

    void CreateEffect(string strName, Vector3 vPos)
    {
            // If the effect cannot be created, nothing is played and no error is raised.
            Effect pEffect = EffectMgr.Instance.CreateEffect(strName, true);
            if (pEffect == null) return;

            pEffect.SetPos(vPos);
            pEffect.Play();
    }

    /// <summary>
    /// Center takes the midpoint of the rectangle that bounds the target teams' 2D positions, with
    /// team y mapped to world z and height 0. Example: teams at (1,2) and (5,6) give (3, 0, 4).
    /// All, and any other type, give the world origin.
    /// </summary>
    Vector3 GetHitAreaPos()
    {
            Vector3 vPos = new Vector3();

            switch((HitAreaType)m_HitArea.nType) {
            case HitAreaType.Center:
                    if (m_TargetList.Count == 0) break;

                    float l = 99999, r = -99999, u = -99999, d = 99999;
                    for (int i = 0; i<m_TargetList.Count; ++i) {
                            Team pTeam = TeamMgr.Instance.GetTeam(m_TargetList[i].nTargetID);
                            if (pTeam == null) continue;

                            Vector2 p = pTeam.GetPos();
                            if (l > p.x) l = p.x;
                            if (r < p.x) r = p.x;
                            if (u < p.y) u = p.y;
                            if (d > p.y) d = p.y;
                    }

                    vPos.x = l + (Mathf.Abs(r-l) /2);
                    vPos.z = d + (Mathf.Abs(u-d) /2);
                    break;
            case HitAreaType.All :
                    vPos.x = 0;
                    vPos.z = 0;
                    break;
            }

            return vPos;
    }

    /// <summary>
    /// Returns Vector3.zero when the team or its hero is missing, so callers cannot tell this apart
    /// from a real origin.
    /// </summary>
    Vector3 GetTeamHeroHitPos(int nTeamID)
    {
            Team pTarget = TeamMgr.Instance.GetTeam(nTeamID);
            if (pTarget == null) return Vector3.zero;

            int nHeroID = pTarget.GetHeroID();
            Actor pHero = ActorMgr.Instance.GetActor(nHeroID);
            if (pHero == null) return Vector3.zero;

            return pHero.GetHitPointPos((int)ActorHitPoint.Middle);
    }
}

/// <summary>
/// Owns every live SkillShow and updates them in creation order.
/// </summary>
public class SkillShowMgr : MonoBehaviour
{
    LinkedList<SkillShow> m_SkillShow = new LinkedList<SkillShow>();

    static int m_nCount = 0;

    static SkillShowMgr _Instance = null;
    /// <summary>
    /// Created lazily on first use, on a new GameObject that survives scene loads.
    /// </summary>
    public static SkillShowMgr Instance
    {
            get {
                    if (null == _Instance) {
                            GameObject pObj = new GameObject();
                            pObj.name = "SkillShowMgr";
                            GameObject.DontDestroyOnLoad(pObj);

                            _Instance = pObj.AddComponent<SkillShowMgr>();
                    }
                    return _Instance;
            }
    }

    /// <summary>
    /// Ended shows are removed without another update. A show that ends during its own Update stays
    /// listed until the next call, so GetSkillShowByID still finds it until then.
    /// </summary>
    public void LogicUpdate()
    {
            if (m_SkillShow.Count == 0) return;

            LinkedListNode<SkillShow> p = m_SkillShow.First;
            while (p != null) {
                    if (p.Value.IsEnd()) {
                            LinkedListNode<SkillShow> pNext = p.Next;
                            m_SkillShow.Remove(p);
                            p = pNext;
                    }
                    else {
                            p.Value.Update();
                            p = p.Next;
                    }
            }
    }

    /// <summary>
    /// The ID comes from the caller and is not checked for uniqueness. With duplicate IDs,
    /// GetSkillShowByID returns the earliest one created.
    /// </summary>
    public SkillShow CreateSkillShow(int nSender, int nID)
    {
            SkillShow pShow = new SkillShow(nID);
            pShow.SetSenderID(nSender);
            m_SkillShow.AddLast(pShow);
            return pShow;
    }

    public SkillShow GetSkillShowByID(int nID)
    {
            LinkedListNode<SkillShow> p = m_SkillShow.First;
            while (p != null) {
                    if (p.Value.GetID() == nID) {
                            return p.Value;
                    }
                    p = p.Next;
            }
            return null;
    }

    /// <summary>
    /// Drops all shows without ending them. Bullet hit callbacks that arrive afterwards find no
    /// show and do nothing.
    /// </summary>
    public void Release()
    {
            m_SkillShow.Clear();
    }

}
