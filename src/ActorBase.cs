/*
 * Base for actor visuals whose virtual methods do nothing or return zero, null or false, so calls
 * on an actor without a model have no effect. Actor3D overrides each of them. AnimType lists the
 * animation kinds that Play accepts.
 */
using UnityEngine;

public class ActorBase  {
    public ActorBase()
    {
    }

    public virtual void Play(AnimType eType, bool bForce = false)
    {
    }

    public virtual bool MoveTo(Vector3 vTargetPos)
    {
        return false;
    }

    public virtual void SetDir(float fAngle)
    {
    }

    public virtual void SetPos(Vector3 vPos)
    {
    }

    public virtual void SetPos(Vector2 vPos)
    {
    }

    public virtual Vector3 Get3DPos()
    {
        return Vector3.zero;
    }

    public virtual Vector2 Get2DPos()
    {
        return Vector2.zero;
    }

    public virtual void SetScale(float fScale)
    {
    }

    public virtual void SetActive(bool bActive)
    {
    }

    public virtual void Destroy()
    {
    }

    public virtual GameObject GetObj()
    {
        return null;
    }

    public virtual float GetCurrAminTime()
    {
        return 0f;
    }
}

public enum AnimType {
    Idle,
    Move,
    NearAttack,
    FarAttack,
    Skill,
    BeHit,
    Cheer,
    Dead,
}
