/*
 * Wraps one instantiated 3D model as an ActorBase. It drives the model's Animator for named clips,
 * its NavMeshAgent for pathing, and its transform for position, heading and scale. Game logic
 * works on a 2D plane, which this class maps to world x and z while keeping the model's current
 * height. The constructor creates the object, and every other method expects it to exist until
 * Destroy.
 */
using UnityEngine;

public class Actor3D : ActorBase {
    private GameObject m_actor = null;
    private Animator m_animator = null;
    private UnityEngine.AI.NavMeshAgent m_NavMeshAgent = null;

    /// <summary>
    /// Starts at the enum's first value, Idle, so an unforced first Play(AnimType.Idle) returns
    /// early without crossfading.
    /// </summary>
    private AnimType m_eAnimType;
    public Actor3D(string strPrefab)
    {
        GameObject prefab = Resource.Instance.LoadProfab(strPrefab);
        m_actor = GameObject.Instantiate(prefab);
        m_actor.transform.position = Vector3.zero;
        m_animator = m_actor.GetComponent<Animator>();
        // Either component may be missing from the prefab. MoveTo checks the agent for null, while
        // Play and GetCurrAminTime expect an Animator.
        m_NavMeshAgent = m_actor.GetComponent<UnityEngine.AI.NavMeshAgent>();
    }

    public override bool MoveTo(Vector3 vTargetPos)
    {
        if (m_NavMeshAgent != null) {
            // Returns SetDestination's result, so false means the agent did not take the path
            // request.
            return m_NavMeshAgent.SetDestination(vTargetPos);
        }

        return false;
    }

    public override void Play(AnimType eType, bool bForce = false)
    {
        // Repeating the current type does not restart its clip; pass bForce to replay it, for
        // example a second attack in a row.
        if (!bForce && m_eAnimType == eType) {
            return;
        }

        m_eAnimType = eType;

        switch (eType) {
        // Several types share clips: NearAttack, FarAttack and Skill all use "attack", and BeHit
        // uses "idle". Each blend lasts 0.1 seconds.
        case AnimType.Idle:         m_animator.CrossFade("idle", 0.1f); break;
        case AnimType.Move:         m_animator.CrossFade("run", 0.1f); break;
        case AnimType.NearAttack:   m_animator.CrossFade("attack", 0.1f); break;
        case AnimType.FarAttack:    m_animator.CrossFade("attack", 0.1f); break;
        case AnimType.Skill:        m_animator.CrossFade("attack", 0.1f); break;
        case AnimType.BeHit:        m_animator.CrossFade("idle", 0.1f); break;
        case AnimType.Cheer:        m_animator.CrossFade("stand", 0.1f); break;
        case AnimType.Dead:         m_animator.CrossFade("death", 0.1f); break;
        }
    }

    public override float GetCurrAminTime()
    {
        // Length in seconds of the state currently reported on layer 0.
        return m_animator.GetCurrentAnimatorStateInfo(0).length;
    }

    public override void SetDir(float fAngle)
    {
        m_actor.transform.localRotation = Quaternion.Euler(0, fAngle, 0);
    }

    // 2D位置转3D位置
    public override void SetPos(Vector2 vPos)
    {
        m_actor.transform.position = new Vector3(vPos.x, m_actor.transform.position.y, vPos.y);
    }

    public override void SetPos(Vector3 vPos)
    {
        m_actor.transform.position = vPos;
    }

    public override Vector3 Get3DPos()
    {
        return m_actor.transform.position;
    }

    public override Vector2 Get2DPos()
    {
        return new Vector2(m_actor.transform.position.x, m_actor.transform.position.z);
    }

    public override void SetScale(float fScale)
    {
        m_actor.transform.localScale = new Vector3(fScale, fScale, fScale);
    }

    public override void SetActive(bool bActive)
    {
        m_actor.SetActive(bActive);
    }

    public override void Destroy()
    {
        GameObject.Destroy(m_actor);
    }

    public override GameObject GetObj()
    {
        return m_actor;
    }
}
