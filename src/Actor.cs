/*
 * Drives one battle unit through a per-frame state machine. Commands such as DoMove, DoAttack,
 * DoSkill, DoIdle and DoDead set m_eState and its timers, and Update then runs the matching
 * Update_ handler each frame. When a handler returns false its state is over, and Update either
 * starts the next queued ActorAction from m_ListAction or falls back to Idle. Attacks pick targets
 * through SearchTarget and team data from TeamMgr, find other actors through ActorMgr, and count
 * hits on the target; ranged attacks spawn bullets from BulletMgr that report back through the
 * static BulletHitTarget. Rendering, animation and position all go through the ActorBase in
 * m_Base, so Create must run before any method that touches it.
 */
using UnityEngine;
using System.Collections.Generic;

public class Actor
{
    public Actor(int nID)
    {
        m_nID = nID;
    }

    public int GetID()
    { return m_nID; }

    public float GetSize()
    { return m_fSize; }

    public void SetShowLog(bool bShow)
    { m_bShowLog = bShow;}

    /// <summary>
    /// Logging stays off unless SetShowLog(true) was called, and each line is prefixed with the
    /// actor ID.
    /// </summary>
    void ActorLog(string str)
    {
        if (m_bShowLog == false)
            return;
        Method.DebugLog("Actor ID=" + m_nID + ", " + str, "FF4020");
    }

    /// <summary>
    /// Must run before SetScale, SetPos, Play or Update, since they all go through m_Base, which
    /// stays null until here.
    /// </summary>
    public void Create(string strPrefab, float fSize)
    {
        m_Base = new Actor3D(strPrefab);
        m_fSize = fSize;
    }

    public void SetSpeed(float fSpeed)
    {
        m_fSpeed = fSpeed;
    }

    public void SetHero(bool bHero)
    {
        m_bHero = bHero;
    }

    public bool IsHero()
    { return m_bHero; }

    public void SetBullet(
        string strBullet,
        float fSpeed,
        float fCreateTime,
        int nBulletType)
    {
        m_strBullet = strBullet;
        m_fBulletSpeed = fSpeed;
        m_fBulletCreateDelay = fCreateTime;
        m_nBulletType = nBulletType;
    }

    public void SetTeamID(int nID)
    {
        m_nTeamID = nID;
    }

    public int GetTeamID()
    {
        return m_nTeamID;
    }

    public void SetAttackParam(
        float fNearRange,
        float fFarRange,
        float fNearAttackRate,
        float fFarAttackRate,
        float fAttackHitTime,
        float fNearSearchRange)
    {
        m_fNearAttackRange = fNearRange;
        m_fFarAttackRange = fFarRange;
        m_fNearAttackRate = fNearAttackRate;
        m_fFarAttackRate = fFarAttackRate;
        m_fAttackHitTime = fAttackHitTime;
        m_fNearSearchRange = fNearSearchRange;
    }

    public void SetScale(float fScale)
    {
        m_fScale = fScale;
        m_Base.SetScale(m_fScale);
    }

    public void Destroy()
    {
        m_Base.Destroy();
    }

    /// <summary>
    /// Runs the handler for the current state, and a false result ends that state. If the queue is
    /// then empty, a non-Idle actor drops to DoIdle with 0.8 s; otherwise NextAction starts the
    /// front queued action. An Idle actor whose timer ran out with nothing queued stays Idle and
    /// does not restart its timer.
    /// </summary>
    public void Update()
    {
        bool bDo = true;

        ActorState eState = GetActorState();
        if (eState == ActorState.Idle)
        {
            bDo = Update_Idle();
        }
        else if (eState == ActorState.Move)
        {
            bDo = Update_Move(m_vMovePos);
        }
        else if (eState == ActorState.AttackToPos)
        {
            bDo = Update_AttackToPos();
        }
        else if (eState == ActorState.AttackTarget)
        {
            bDo = Update_AttackToTarget();
        }
        else if (eState == ActorState.Skill)
        {
            bDo = Update_Skill();
        }
        else if (eState == ActorState.BeHit)
        {
            bDo = Update_BeHit();
        }
        else if (eState == ActorState.Cheer)
        {
            bDo = Update_Cheer();
        }
        else if (eState == ActorState.Dead)
        {
            bDo = Update_Dead();
        }

        if (bDo == false)
        {
            if (m_ListAction.Count == 0)
            {
                if (GetActorState() != ActorState.Idle)
                {
                    DoIdle();
                }
            }
            else
            {
                NextAction();
            }
        }
    }
    /// <summary>
    /// Counts m_fStateTimer down only while it is positive, and returns false only on the frame it
    /// crosses zero. Example: a timer of 0.05 with deltaTime 0.02 gives true, true, then false on
    /// the third frame. A timer already at or below zero, such as the -1 DoCheer default, never
    /// expires and always returns true.
    /// </summary>
    bool CheckTimer()
    {
        if (m_fStateTimer > 0.0f)
        {
            m_fStateTimer -= Time.deltaTime;
            if (m_fStateTimer <= 0.0f)
            { //计时结束
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Ends at once when the timer is spent and an action is queued, so an expired idle does not
    /// hold up the queue; with nothing queued it just keeps timing.
    /// </summary>
    bool Update_Idle()
    {
        if (m_fStateTimer <= 0 && m_ListAction.Count > 0)
            return false;
        return CheckTimer();
    }

    bool Update_Cheer()
    {
        return CheckTimer();
    }

    bool Update_Skill()
    {
        return CheckTimer();
    }

    bool Update_BeHit()
    {
        return CheckTimer();
    }

    /// <summary>
    /// Always returns true, so a dead actor never pulls queued actions. After the fade-out time the
    /// view is hidden once, and only DoRevive shows it again.
    /// </summary>
    bool Update_Dead()
    {
        if (m_fDeadFadeOut > 0.0f)
        {
            m_fDeadFadeOut -= Time.deltaTime;
            if (m_fDeadFadeOut <= 0.0f)
            {
                m_Base.SetActive(false);
            }
        }
        return true;
    }

    /// <summary>
    /// Handles an order to fight around a point, and a pending skill runs first and blocks attacks
    /// until its timer ends. Near fighters with no target search every 0.1 s: while walking they
    /// look within GetSearchRange and stop when someone is found, and after arriving they take the
    /// nearest enemy. Far fighters stay put and pause while the target team is moving. Both kinds
    /// go Idle once the target team has no one alive.
    /// </summary>
    bool Update_AttackToPos()
    {
        if (m_bUseSkill)
        {
            if (Update_Skill() == false)
                m_bUseSkill = false;
            else
                return true;
        }

        if (m_bNearAttack)
        {
            if (m_nTargetActorID == -1)
            {
                if (IsTargetTeamDead())
                {
                    DoIdle();
                    return false;
                }

                m_fSearchTargetTimer -= Time.deltaTime;
                if (m_fSearchTargetTimer <= 0.0f)
                {
                    m_fSearchTargetTimer = 0.1f;

                    if (m_bAttackPosArrive)
                    {
                        if (SelectNearbyTarget())
                            return true;
                    }
                    else
                    {
                        if (SelectTargetInRange(GetSearchRange()))
                        {
                            Play(AnimType.Idle);
                            m_bAttackPosArrive = true;
                            return true;
                        }
                    }
                }

                // Keeps walking to the ordered point until Update_Move reports arrival. Arriving
                // without a target switches the next search tick to SelectNearbyTarget.
                if (m_bAttackPosArrive == false)
                {
                    if (Update_Move(m_vAttackPos) == false)
                    {
                        Play(AnimType.Idle);
                        m_bAttackPosArrive = true;
                    }
                }
            }
            else
            {
                // If the target died or vanished, Update_AttackToTarget resets it to -1, so the
                // next frame goes back to searching instead of ending the attack-to-point order.
                Update_AttackToTarget();
            }
        }
        else
        {
            if (IsTargetTeamDead())
            {
                DoIdle();
                return false;
            }

            if (IsTargetTeamMoving())
                return true;

            Update_AttackAction();
        }

        return true;
    }

    /// <summary>
    /// Drops a missing or dead target and returns false, which ends an AttackTarget state. Near
    /// fighters chase until they are within m_fNearAttackRange, and far fighters attack from where
    /// they stand.
    /// </summary>
    bool Update_AttackToTarget()
    {

        Actor targetActor = ActorMgr.Instance.GetActor(m_nTargetActorID);
        if (targetActor == null || targetActor.GetActorState() == ActorState.Dead)
        {
            SetTargetID(-1);
            return false;
        }
       
        if (m_bNearAttack)
        {
            Vector2 vTargetPos = targetActor.GetPos();
        
            float fDist = Vector2.Distance(GetPos(), vTargetPos);

            if (m_fNearAttackRange < fDist)
            {
                Update_Move(vTargetPos);
                // Priming the timer with the full attack rate makes the first frame in range start
                // a swing at once, instead of waiting a whole cycle after arrival.
                m_fAttackTimer = GetAttackRate();
            }
            else
            {                 
                Update_AttackAction();                
            }
        }
        else
        {
            Update_AttackAction();                
        }    
        return true;
    }

    /// <summary>
    /// Runs one frame of the attack rhythm on m_fAttackTimer. It returns false only on the frame a
    /// leftover state timer runs out, and that frame does no attack work.
    /// </summary>
    bool Update_AttackAction()
    {
        if (CheckTimer() == false)
            return false;

        // The hit lands as the timer crosses m_fAttackHitTime, and the swing restarts when the
        // timer reaches the attack rate. Example: with rate 1.0 and hit time 0.4, the swing starts
        // at 0, damage lands at 0.4 and the next swing starts at 1.0.
        if (m_bNearAttack)
        {
            float f1 = m_fAttackTimer;
            m_fAttackTimer += Time.deltaTime;
            if (f1 < m_fAttackHitTime && m_fAttackTimer >= m_fAttackHitTime)
            {
                HitTarget(m_nTargetActorID);
            }

            if (m_fAttackTimer >= GetAttackRate())
            {
                m_fAttackTimer = 0.0f;

                Play(AnimType.NearAttack, true);
                if (m_nTargetActorID != -1)
                    SetDir(GetTargetPos());
            }
        }
        else
        {
            // Each cycle of m_fFarAttackRate draws an offset of 0 to 0.09 s, because the integer
            // Random.Range excludes 10. The animation starts when the timer crosses the offset and
            // the shot when it crosses m_fBulletCreateDelay plus the offset. Example: rate 0.8,
            // delay 0.5 and offset 0.03 put the animation at 0.03 and the shot at 0.53.
            float f1 = m_fAttackTimer;
            m_fAttackTimer += Time.deltaTime;

            if (m_fAttackTimer >= m_fFarAttackRate)
            {
                m_fAttackTimer = 0.0f;
                m_fAttackOffsetTimer = Random.Range(0, 10) / 100.0f;
            }

            //攻击偏移
            if (f1 <= m_fAttackOffsetTimer && m_fAttackTimer >= m_fAttackOffsetTimer)
            {
                Play(AnimType.FarAttack, true);
                if (m_nTargetActorID != -1)
                    SetDir(GetTargetPos());
            }

            float fBulletDelay = m_fBulletCreateDelay + m_fAttackOffsetTimer;
            if (f1 <= fBulletDelay && m_fAttackTimer >= fBulletDelay)
            {//发射子弹
                if (m_strBullet.Length > 0)
                {
                    // The aim point comes from SearchTarget, not from m_nTargetActorID, and is
                    // placed on the ground plane with y = 0.
                    Vector2 vFarPos = SearchTarget.GetFarAttackPos(GetID());
                    Vector3 vTargetPos = new Vector3(vFarPos.x, 0.0f, vFarPos.y);
                    CreateBullet(vTargetPos);
                }
                else
                {//没有子弹直接伤害
                    HitTarget(m_nTargetActorID);
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Faces and walks toward the point at m_fSpeed units per second, returning false on the frame
    /// it arrives. When the remaining distance fits in this frame's step the actor snaps exactly
    /// onto the point. Example: speed 2 and deltaTime 0.02 give a 0.04 step, so a 0.03 gap snaps.
    /// </summary>
    bool Update_Move(Vector2 vMovePos)
    {
        SetDir(vMovePos);

        Play(AnimType.Move);

        float fDist = Vector2.Distance(vMovePos, GetPos());

        float fMovement = Time.deltaTime * m_fSpeed;
        if (fDist <= fMovement)
        {//到达
            SetPos(vMovePos.x, vMovePos.y);
            return false;
        }
        else
        {//未到达
            Vector2 vTempPos = Vector2.MoveTowards(GetPos(), vMovePos, fMovement);
            SetPos(vTempPos.x, vTempPos.y);            
            return true;
        }
    }

    //----------------

    public void DoMove(float x, float y)
    {
        ActorLog("DoMove");
        m_vMovePos.x = x;
        m_vMovePos.y = y;
        SetState(ActorState.Move);
    }

    /// <summary>
    /// Clears the target, the skill flag and the arrival flag. A search timer of 0 makes the first
    /// frame search immediately.
    /// </summary>
    public void DoAttack(float x, float y, bool bNear)
    {
        ActorLog("DoAttack 1");
        m_vAttackPos.x = x;
        m_vAttackPos.y = y;

        m_bUseSkill = false;
        m_bAttackPosArrive = false;
        m_bNearAttack = bNear;
        m_fSearchTargetTimer = 0.0f;

        SetTargetID(-1);
        SetState(ActorState.AttackToPos);
    }

    /// <summary>
    /// Unlike the point overload, this leaves m_bUseSkill, the arrival flag and the attack timer as
    /// they are.
    /// </summary>
    public void DoAttack(int nTargetID, bool bNear)
    { 
        ActorLog("DoAttack 2");
        m_bNearAttack = bNear;
        SetTargetID(nTargetID);
        SetState(ActorState.AttackTarget);
    }

    /// <summary>
    /// Does nothing if ActorMgr cannot find the actor.
    /// </summary>
    public void DoSkill(int nActorID)
    {
        Actor otherActor = ActorMgr.Instance.GetActor(nActorID);
        if (otherActor == null)
            return;
        Vector2 vTargetPos = otherActor.GetPos();
        DoSkill(vTargetPos.x, vTargetPos.y);
    }

    public void DoSkill(float x, float y)
    {
        Vector2 vCurrPos = GetPos();
        float fAngle = Method.GetAngleByTwoPoint(vCurrPos.x, vCurrPos.y, x, y, true);
        SetDir(fAngle);
        DoSkill();
    }

    /// <summary>
    /// The state timer takes the current animation length, or 0.8 s when that is under 0.1 s.
    /// During AttackToPos the skill runs inside that state through m_bUseSkill, so the attack order
    /// resumes afterwards. In any other state the actor switches to Skill, which ends when the
    /// timer does.
    /// </summary>
    public void DoSkill()
    {
        Play(AnimType.Skill);

        m_fStateTimer = m_Base.GetCurrAminTime();
        if (m_fStateTimer < 0.1f)
            m_fStateTimer = 0.8f;

        if (m_eState == ActorState.AttackToPos)
        {
            m_bUseSkill = true;
        }
        else
        {
            SetState(ActorState.Skill);
        }
    }

    public void DoIdle(float fTime = 0.8f)
    {
        ActorLog("DoIdle");
        SetState(ActorState.Idle);
        Play(AnimType.Idle);
        m_fStateTimer = fTime;
    }

    /// <summary>
    /// With the default -1 the timer never counts down, so the cheer lasts until another Do call
    /// and queued actions wait.
    /// </summary>
    public void DoCheer(float fTime = -1.0f)
    {
        ActorLog("DoCheer");
        m_fStateTimer = fTime;
        SetState(ActorState.Cheer);
        Play(AnimType.Cheer);
    }

    public void DoBeHit()
    {
        ActorLog("DoBeHit");
        m_fStateTimer = 0.8f;
        SetState(ActorState.BeHit);
        Play(AnimType.BeHit);
    }

    /// <summary>
    /// Hides the UI node at once, while Update_Dead hides the body only after fFadeOut seconds.
    /// </summary>
    public void DoDead(float fFadeOut = 1.5f)
    {
        ActorLog("DoDead");

        //隐藏血条
        m_fDeadFadeOut = fFadeOut;
        SetState(ActorState.Dead);
        Play(AnimType.Dead);

        SetUINodeActive(false);
    }

    /// <summary>
    /// Shows the body again and restarts the actor as Idle for 0.8 s with its UI node visible.
    /// </summary>
    public void DoRevive()
    {
        ActorLog("DoRevive");
        m_Base.SetActive(true);

        DoIdle();
        SetUINodeActive(true);
    }

    void SetState(ActorState eState)
    {
        m_eState = eState;
    }

    public void SetDir(float fAngle)
    {
        m_Base.SetDir(fAngle);
    }

    public void SetDir(Vector2 vLookAt)
    {
        Vector2 vCurrPos = GetPos();
        float fAngle = Method.GetAngleByTwoPoint(vCurrPos.x, vCurrPos.y, vLookAt.x, vLookAt.y, true);
        SetDir(fAngle);
    }

    /// <summary>
    /// Logs only when the animation type changes, but always forwards to m_Base, which decides
    /// whether to restart. bForce asks for a restart even when the type is the same.
    /// </summary>
    public void Play(AnimType eType, bool bForce = false)
    {
        if (m_eAnim != eType)
        {
            ActorLog("Play Anim=" + eType);
        }
        m_eAnim = eType;
        m_Base.Play(m_eAnim, bForce);
    }

    // PRIVATE - BEGIN -

    int m_nID = -1;
    int m_nTeamID;
    bool m_bHero = false;
           
    float m_fSize;
    float m_fSpeed = 1.0f;

    /// <summary>
    /// Shared countdown for Idle, Cheer, Skill, BeHit and attack pauses; a value at or below zero
    /// means no limit, see CheckTimer.
    /// </summary>
    float m_fStateTimer = -1.0f;
    float m_fScale = 1.0f;

    bool m_bShowLog = false;

    int m_nBeHitCount = 0; //被攻击的次数

    // ------

    bool m_bAttackMoving;
    float m_fDeadFadeOut = 0.0f;
    /// <summary>
    /// -1 means no target.
    /// </summary>
    int m_nTargetActorID = -1;
    bool m_bNearAttack = true;

    float m_fNearAttackRange = 1.0f;
    float m_fFarAttackRange = 1.0f;
    float m_fNearAttackRate = 1.0f;
    float m_fFarAttackRate = 0.8f;
    float m_fAttackHitTime = 0.4f;
    float m_fAttackTimer = 0.0f;
    float m_fAttackOffsetTimer = 0.0f;

    bool m_bUseSkill = false;

    float m_fSearchTargetTimer = 0.0f;
    float m_fNearSearchRange = 2.0f; //搜索有人的范围
    
    /// <summary>
    /// Starts as Dead, so a fresh actor does nothing in Update until a command such as DoIdle.
    /// </summary>
    ActorState m_eState = ActorState.Dead;
    AnimType m_eAnim = AnimType.Idle;
    
    string m_strBullet = "";
    float m_fBulletSpeed = 5.0f;
    float m_fBulletCreateDelay = 0.5f;
    int m_nBulletType = 0;

    Vector2 m_vMovePos;
    Vector2 m_vAttackPos;
    /// <summary>
    /// Set once the AttackToPos walk ends, either by arrival or by finding an enemy on the way.
    /// </summary>
    bool m_bAttackPosArrive = false;

    //--------
   
    //UI节点镶嵌
    RectTransform m_UINode = null;
    float m_fUIScaleFactor = 1.0f; //UI缩放系数
    float m_fUIHeight = 0.0f;

    //骨骼镶嵌
    Transform m_tHitPointTop = null;
    Transform m_tHitPointMiddle = null;
    Transform m_tHitPointBottom = null;

    ActorBase m_Base = null;

    Dictionary<int, BuffShow> m_BuffShow = new Dictionary<int, BuffShow>(); //身上buff的特效
    /// <summary>
    /// First-in first-out queue of commands, and NextAction takes index 0.
    /// </summary>
    List<ActorAction> m_ListAction = new List<ActorAction>();
    /// <summary>
    /// IDs of actors whose current target is this one, kept in step by SetTargetID.
    /// </summary>
    HashSet<int> m_BeWatched = new HashSet<int>(); //被谁看好
    
    /// <summary>
    /// Starts the front queued action by calling the matching Do method, then removes it. An action
    /// type outside the switch is removed without effect. Each cast assumes the action's Type
    /// matches its class.
    /// </summary>
    void NextAction()
    {
        if (m_ListAction.Count == 0)
            return;

        ActorAction ac = m_ListAction[0];
        switch (ac.Type())
        {
            case ActionType.Idle:
                {
                    Action_Idle idle_action = (Action_Idle)ac;
                    DoIdle(idle_action.m_fTime);
                    break;
                }
            case ActionType.Move:
                {
                    Action_MoveTo move_action = (Action_MoveTo)ac;
                    DoMove(move_action.m_vTargetPos.x, move_action.m_vTargetPos.y);
                    break;
                }

            case ActionType.AttackToPos:
                {
                    Action_AttackToPos attack_pos_aciton = (Action_AttackToPos)ac;
                    DoAttack(attack_pos_aciton.m_vTargetPos.x, attack_pos_aciton.m_vTargetPos.y, attack_pos_aciton.m_bNearAttack);
                    break;
                }

            case ActionType.AttackToTarget:
                {
                    Action_AttackTarget attack_target_action = (Action_AttackTarget)ac;
                    DoAttack(attack_target_action.m_nTargetActorID, attack_target_action.m_bNearAttack);
                    break;
                }

            case ActionType.Cheer:
                {
                    Action_Cheer action_cheer = (Action_Cheer)ac;
                    DoCheer(action_cheer.m_fTime);
                    break;
                }

            case ActionType.Dead:
                {
                    DoDead();
                    break;
                }
        }

        m_ListAction.RemoveAt(0);
    }

    /// <summary>
    /// Spawns from the Middle hit point. The bullet keeps only the shooter's ID and reports hits
    /// through the static BulletHitTarget.
    /// </summary>
    void CreateBullet(Vector3 vTargetPos)
    {
        // Returns without firing when no bullet name is set or BulletMgr gives back null.
        if (m_strBullet == null || m_strBullet.Length == 0)
            return;

        Bullet bullet = BulletMgr.Instance.CreateBullet(m_strBullet);
        if (bullet == null)
            return;

        Vector3 vHitPointPos = GetHitPointPos((int)ActorHitPoint.Middle);

        bullet.SetBulletType((BulletType)m_nBulletType);
        bullet.SetHitEvent(BulletHitTarget, GetID(), -1);
        bullet.Run(vHitPointPos, vTargetPos, m_fBulletSpeed);
    }

    public float GetAttackRange()
    {
        if (m_bNearAttack)
            return m_fNearAttackRange;

        return m_fFarAttackRange;
    }

    /// <summary>
    /// Far fighters reuse their attack range as their search range.
    /// </summary>
    public float GetSearchRange()
    {
        if (m_bNearAttack)
            return m_fNearSearchRange;

        return m_fFarAttackRange;
    }

    public float GetAttackRate()
    {
        if (m_bNearAttack)
            return m_fNearAttackRate;

        return m_fFarAttackRate;
    }
    public void AddBeHitCount(int nCount)
    {
        m_nBeHitCount += nCount;
    }

    public int GetBeHitCount()
    {
        return m_nBeHitCount;
    }

    /// <summary>
    /// Looks up the shooter by ID and does nothing if it no longer exists.
    /// </summary>
    public static void BulletHitTarget(int nID, int nTargetID)
    {///当子弹击中敌人后调用此函数
        Actor actor = ActorMgr.Instance.GetActor(nID);
        if (actor == null)
            return;

        actor.HitTarget(nTargetID);
    }

    /// <summary>
    /// A hit only increments the target's counter, and a missing target is ignored.
    /// </summary>
    public void HitTarget(int nTargetID)
    {///击中敌人 参数是被击中的人    
        Actor actor = ActorMgr.Instance.GetActor(nTargetID);
        if (actor == null)
            return;

        actor.AddBeHitCount(1);
    }

    //--------

    public bool SelectNearbyTarget()
    {
        if (IsHero())
        {
            int nTargetActorID = SearchTarget.SearchTargetHero(GetID());
            if (nTargetActorID != -1)
            {
                SetTargetID(nTargetActorID);
                return true;
            }
        }

        int nTargetActorID1 = SearchTarget.SearchNearbyTarget(GetID(), GetTargetTeamID());
        if (nTargetActorID1 == -1)
            return false;

        SetTargetID(nTargetActorID1);
        return true;
    }

    /// <summary>
    /// Works like SelectNearbyTarget, but fRange limits only the team search, since the hero search
    /// takes no range.
    /// </summary>
    public bool SelectTargetInRange(float fRange)
    {
        if (IsHero())
        {
            int nTargetActorID = SearchTarget.SearchTargetHero(GetID());
            if (nTargetActorID != -1)
            {
                SetTargetID(nTargetActorID);
                return true;
            }
        }

        int nTargetActorID1 = SearchTarget.SearchTargetInRange(GetID(), GetTargetTeamID(), fRange);
        if (nTargetActorID1 == -1)
            return false;

        SetTargetID(nTargetActorID1);
        return true;
    }    

    /// <summary>
    /// Goes from the actor's own team to the team it is ordered to attack, returning null if the
    /// actor's own team is missing.
    /// </summary>
    Team GetTargetTeam()
    {
        Team team = TeamMgr.Instance.GetTeam(GetTeamID());
        if (team == null)
            return null;

        return TeamMgr.Instance.GetTeam(team.GetAttackTarget());
    }

    public int GetTargetTeamID()
    {
        Team team = TeamMgr.Instance.GetTeam(GetTeamID());
        if (team == null)
            return -1;

        return team.GetAttackTarget();
    }

    /// <summary>
    /// A missing team counts as dead, so callers stop attacking.
    /// </summary>
    public bool IsTargetTeamDead()
    {
        Team team = GetTargetTeam();
        if (team == null)
            return true;
        return team.GetAliveCount() == 0;
    }

    /// <summary>
    /// A missing team counts as moving, which makes far attackers hold fire.
    /// </summary>
    public bool IsTargetTeamMoving()
    {
        Team team = GetTargetTeam();
        if (team == null)
            return true;
        return team.IsAttackMoving();
    }

    /// <summary>
    /// Keeps watch lists consistent: the old target loses this actor's ID and the new one, if
    /// found, gains it. Setting the same ID again returns early, so nothing is recorded twice.
    /// </summary>
    void SetTargetID(int nActorID)
    {
        if (nActorID == m_nTargetActorID)
            return;

        if (m_nTargetActorID != -1)
        {
            Actor previousActor = ActorMgr.Instance.GetActor(m_nTargetActorID);
            if (previousActor != null)
                previousActor.RemoveBeWatched(GetID());
        }

        m_nTargetActorID = nActorID;

        Actor newActor = ActorMgr.Instance.GetActor(nActorID);
        if (newActor != null)
            newActor.AddBeWatched(GetID());
    }

    int GetTargetID()
    {
        return m_nTargetActorID;
    }

    /// <summary>
    /// Returns Vector2.zero when there is no target or ActorMgr cannot find it.
    /// </summary>
    Vector2 GetTargetPos()
    {
        if (m_nTargetActorID == -1)
            return Vector2.zero;

        Actor actor = ActorMgr.Instance.GetActor(m_nTargetActorID);
        if (actor == null)
            return Vector2.zero;

        return actor.GetPos();
    }

    /// <summary>
    /// Allows one effect per buff ID, and a second add for the same ID is ignored. The effect is
    /// parented to the chosen hit point transform.
    /// </summary>
    public void AddSustainBuffEffect(int nBuffID, string strEffect, int nPoint)
    {
        if (m_BuffShow.ContainsKey(nBuffID))
            return;

        BuffShow show = new BuffShow(nBuffID, strEffect);
        m_BuffShow.Add(nBuffID, show);
        show.SetParent(GetHitPoint(nPoint));
    }

    public void RemoveSustainBuffEffect(int nBuffID)
    {
        if (!m_BuffShow.ContainsKey(nBuffID))
            return;
        m_BuffShow[nBuffID].Destroy();
        m_BuffShow.Remove(nBuffID);
    }

    /// <summary>
    /// An empty name creates nothing. The effect is placed once at the hit point and does not
    /// follow the actor.
    /// </summary>
    public void SetEffect(string strEffect, int nPoint)
    {
        if (strEffect.Length > 0)
        {
            Effect e = EffectMgr.Instance.CreateEffect(strEffect, false);
            e.SetPos(GetHitPointPos(nPoint));
        }
    }

    /// <summary>
    /// Finds a child transform by name under the base object; an unknown name leaves the slot
    /// unchanged.
    /// </summary>
    public void SetHitPoint(int nPoint, string strName)
    {
        Transform t = m_Base.GetObj().transform.Find(strName);
        if (t == null)
            return;

        switch ((ActorHitPoint)nPoint)
        {
            case ActorHitPoint.Top: m_tHitPointTop = t; break;
            case ActorHitPoint.Middle: m_tHitPointMiddle = t; break;
            case ActorHitPoint.Bottom: m_tHitPointBottom = t; break;
        }
    }

    Transform GetHitPoint(int nPoint)
    {
        Transform transform = null;
        switch ((ActorHitPoint)nPoint)
        {
            case ActorHitPoint.Top: transform = m_tHitPointTop; break;
            case ActorHitPoint.Middle: transform = m_tHitPointMiddle; break;
            case ActorHitPoint.Bottom: transform = m_tHitPointBottom; break;
        }
        return transform;
    }

    /// <summary>
    /// Falls back to the actor's base position when the hit point was never set.
    /// </summary>
    public Vector3 GetHitPointPos(int nPoint)
    {
        Transform transform = GetHitPoint(nPoint);
        if (transform == null)
            return m_Base.Get3DPos();

        return transform.position;
    }
    
    //----------------

    public void UpdateUINode()
    {
        if (m_UINode == null)
            return;
        Vector2 vPos = m_Base.Get2DPos();
        ObjUtil.SetPos(m_UINode, new Vector3(vPos.x, m_fUIHeight, vPos.y), m_fUIScaleFactor);
    }

    public void SetUINodeActive(bool bActive)
    {
        if (m_UINode == null)
            return;
        m_UINode.gameObject.SetActive(bActive);
    }

    public void SetUINode(Component t, float fScaleFactor, float fHeight)
    {
        m_UINode = t.GetComponent<RectTransform>();
        m_fUIScaleFactor = fScaleFactor;
        m_fUIHeight = fHeight;
        UpdateUINode();
    }
    
    public void SetPos(float x, float y)
    {
        m_Base.SetPos(new Vector2(x, y));
        UpdateUINode();
    }

    /// <summary>
    /// Unlike SetPos, this does not move the UI node.
    /// </summary>
    public void Set3DPos(float x, float y, float z)
    {
        m_Base.SetPos(new Vector3(x, y, z));
    }

    public  Vector2 GetPos()
    { return m_Base.Get2DPos(); }

    public Vector3 Get3DPos()
    {
        return m_Base.Get3DPos();
    }

    /// <summary>
    /// A queued action starts only when the current state's handler returns false.
    /// </summary>
    public void AddAction(ActorAction ac)
    {
        m_ListAction.Add(ac);
    }

    public void ClearAction()
    {
        m_ListAction.Clear();
    }

    public ActorState GetActorState()
    { return m_eState; }

    public bool IsDead()
    {
        return m_eState == ActorState.Dead;
    }   

    public void AddBeWatched(int nActorID)
    {
        m_BeWatched.Add(nActorID);
    }

    public void RemoveBeWatched(int nActorID)
    {
        if (m_BeWatched.Contains(nActorID))
            m_BeWatched.Remove(nActorID);
    }

    public int GetBeWatchedCount()
    {
        return m_BeWatched.Count;
    }
}

public enum ActorState
{
    Idle,
    Move,
    AttackToPos,
    AttackTarget,
    Skill,
    BeHit,
    Cheer,
    Dead,
}

// 挂点
public enum ActorHitPoint
{
    Top,
    Middle,
    Bottom,
}
