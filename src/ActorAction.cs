/*
 * Small command objects that describe what an actor should do next, each carrying its own
 * parameters. Each reports its kind through Type(), so a consumer can switch on ActionType before
 * reading the fields of the concrete class. Timed actions default their time to -1 when none is
 * given.
 */
using UnityEngine;

public class ActorAction  {
    public ActorAction()
    {
    }
    //---------------------------------------------------------------------
    public virtual ActionType Type()
    {
        return ActionType.Unknow;
    }
}

public class Action_Idle : ActorAction {
    public float m_fTime = 0;
    public Action_Idle(float fTime = -1) : base()
    {
        m_fTime = fTime;
    }
    public override ActionType Type()
    {
        return ActionType.Idle;
    }
}

public class Action_MoveTo : ActorAction {
    public Vector2 m_vTargetPos = Vector2.zero;
    public Action_MoveTo(Vector2 vPos) : base()
    {
        m_vTargetPos = vPos;
    }
    public override ActionType Type()
    {
        return ActionType.Move;
    }
}

public class Action_AttackToPos : ActorAction
{
    public Vector2 m_vTargetPos = Vector2.zero;
    public float m_fTime = 0;
    public bool m_bNearAttack = false;
    /// <summary>
    /// Aims at a fixed ground position; m_bNearAttack chooses between the near and far attack
    /// styles that AnimType also separates.
    /// </summary>
    public Action_AttackToPos(Vector2 vPos, bool bNear, float fTime = -1) : base()
    {
        m_vTargetPos = vPos;
        m_fTime = fTime;
        m_bNearAttack = bNear;
    }
    public override ActionType Type()
    {
        return ActionType.AttackToPos;
    }
}

public class Action_AttackTarget : ActorAction
{
    public int m_nTargetActorID = -1;
    public bool m_bNearAttack = false;
    /// <summary>
    /// Names the target by actor ID, the same index ActorMgr.GetActor takes, instead of by
    /// position.
    /// </summary>
    public Action_AttackTarget(int nActorID, bool bNear) : base()
    {
        m_nTargetActorID = nActorID;
        m_bNearAttack = bNear;
    }
    public override ActionType Type()
    {
        return ActionType.AttackToTarget;
    }
}

public class Action_Skill : ActorAction {
    public float m_fTime = 0;
    public Action_Skill(float fTime = -1) : base()
    {
        m_fTime = fTime;
    }
    public override ActionType Type()
    {
        return ActionType.Skill;
    }
}

public class Action_Cheer : ActorAction {
    public float m_fTime = 0;
    public Action_Cheer(float fTime = -1) : base()
    {
        m_fTime = fTime;
    }
    public override ActionType Type()
    {
        return ActionType.Cheer;
    }
}

public class Action_Dead : ActorAction {
    public Action_Dead() : base()
    {
    }
    public override ActionType Type()
    {
        return ActionType.Dead;
    }
}

/// <summary>
/// Values returned by the Type() overrides; Unknow comes only from the base class.
/// </summary>
public enum ActionType {
    Unknow,
    Idle,
    Move,
    AttackToPos,
    AttackToTarget,
    Skill,
    Cheer,
    Dead,
}
