/*
 * Shows an actor as a 2D sprite: it instantiates a prefab, finds the child named by the role, and
 * drives that child's Animator and SpriteRenderer. Play and SetDir both lead to the private
 * Play(type, dir), which picks a clip from the animation type and one of eight directions. Only
 * left, up and down clips are used, and right-facing directions reuse the left clips with the
 * sprite flipped on X. Moving the sprite also updates its sorting order, so actors lower on screen
 * draw in front.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Actor2D : ActorBase
{
    

    AnimType m_eAnimType;
    Dir m_eDir;

    /// <summary>
    /// m_actor is the child that moves and animates, while m_actorbase is the instantiated root
    /// that is scaled, shown, hidden and destroyed.
    /// </summary>
    GameObject m_actor;
    GameObject m_actorbase;
    Animator m_animator;
    SpriteRenderer m_spriteRenderer;

    public Actor2D(string strPrefab, string strRoleName)
    {
        GameObject go = Resource.Instance.LoadProfab(strPrefab);
        m_actorbase = GameObject.Instantiate<GameObject>(go);
        m_actorbase.transform.position = new Vector3(0.0f, 0.0f);
        m_actor = m_actorbase.transform.FindChild(strRoleName).gameObject;
        m_animator = m_actor.GetComponent<Animator>();

        m_spriteRenderer = m_actor.GetComponent<SpriteRenderer>();
    }

    /// <summary>
    /// Replays the clip only when the angle falls into a new 45-degree direction sector, so small
    /// turns inside one sector change nothing.
    /// </summary>
    public override void SetDir(float fAngle)
    {
        Dir eDir = GetActroDir(fAngle);
        if (m_eDir != eDir)
        {
            m_eDir = eDir;
            Play(m_eAnimType, m_eDir);
        }
    }

    /// <summary>
    /// Without bForce, a repeat of the current type is ignored, so the running clip is not
    /// restarted.
    /// </summary>
    public override void Play(AnimType eType, bool bForce = false)
    {
        if (bForce == false && m_eAnimType == eType)
            return;

        m_eAnimType = eType;
        Play(m_eAnimType, m_eDir);
    }   

    void Play(AnimType eType, Dir eDir)
    {
        if (eType == AnimType.Idle)
        {
            if (eDir == Dir.Up)
            {
                m_animator.Play("idle_up");
            }
            else if (eDir == Dir.Down)
            {
                m_animator.Play("idle_down");
            }
            else if (eDir == Dir.Right || eDir == Dir.Left)
            {
                m_animator.Play("idle_left");
            }
            else if (eDir == Dir.RightUp || eDir == Dir.LeftUp)
            {
                m_animator.Play("idle_left_up");
            }
            else if (eDir == Dir.RightDown || eDir == Dir.LeftDown)
            {
                m_animator.Play("idle_left_down");
            }    
        }
        else if (eType == AnimType.Move)
        {
            if (eDir == Dir.Up)
            {
                m_animator.Play("run_up");
            }
            else if (eDir == Dir.Down)
            {
                m_animator.Play("run_down");
            }
            else if (eDir == Dir.Right || eDir == Dir.Left)
            {
                m_animator.Play("run_left"); 
            }
            else if (eDir == Dir.RightUp || eDir == Dir.LeftUp)
            {
                m_animator.Play("run_left_up");
            }
            else if (eDir == Dir.RightDown || eDir == Dir.LeftDown)
            {
                m_animator.Play("run_left_down");
            }       
        }
        else if (eType == AnimType.NearAttack || eType == AnimType.FarAttack)
        {
            // Attack clips play on layer 0 from normalized time 0, so a forced call restarts the
            // swing from its first frame.
            if (eDir == Dir.Up)
            {
                m_animator.Play("attack_up", 0, 0.0f);
            }
            else if (eDir == Dir.Down)
            {
                m_animator.Play("attack_down", 0, 0.0f);
            }
            else if (eDir == Dir.Right || eDir == Dir.Left)
            {
                m_animator.Play("attack_left", 0, 0.0f);                
            }
            else if (eDir == Dir.RightUp || eDir == Dir.LeftUp)
            {
                m_animator.Play("attack_left_up", 0, 0.0f);
            }
            else if (eDir == Dir.RightDown || eDir == Dir.LeftDown)
            {
                m_animator.Play("attack_left_down", 0, 0.0f);
            }        
        }
        else if (eType == AnimType.Skill)
        {
            if (eDir == Dir.Up)
            {
                m_animator.Play("skill_up");
            }
            else if (eDir == Dir.Down)
            {
                m_animator.Play("skill_down");
            }
            else if (eDir == Dir.Right || eDir == Dir.Left)
            {
                m_animator.Play("skill_left");
            }
            else if (eDir == Dir.RightUp || eDir == Dir.LeftUp)
            {
                m_animator.Play("skill_left_up");
            }
            else if (eDir == Dir.RightDown || eDir == Dir.LeftDown)
            {
                m_animator.Play("skill_left_down");
            }       
        }
        else if (eType == AnimType.BeHit)
        {
            if (eDir == Dir.Up)
            {
                m_animator.Play("hit_up");
            }
            else if (eDir == Dir.Down)
            {
                m_animator.Play("hit_down");
            }
            else if (eDir == Dir.Right || eDir == Dir.Left)
            {
                m_animator.Play("hit_left");
            }
            else if (eDir == Dir.RightUp || eDir == Dir.LeftUp)
            {
                m_animator.Play("hit_left_up");
            }
            else if (eDir == Dir.RightDown || eDir == Dir.LeftDown)
            {
                m_animator.Play("hit_left_down");
            }        
        }
        else if (eType == AnimType.Cheer)
        {
            if (eDir == Dir.Up)
            {
                m_animator.Play("cheer_up");
            }
            else if (eDir == Dir.Down)
            {
                m_animator.Play("cheer_down");
            }
            else if (eDir == Dir.Right || eDir == Dir.Left)
            {
                m_animator.Play("cheer_left");
            }
            else if (eDir == Dir.RightUp || eDir == Dir.LeftUp)
            {
                m_animator.Play("cheer_left_up");
            }
            else if (eDir == Dir.RightDown || eDir == Dir.LeftDown)
            {
                m_animator.Play("cheer_left_down");
            }        
        }
        else if (eType == AnimType.Dead)
        {
            if (eDir == Dir.Up)
            {
                m_animator.Play("die_up");
            }
            else if (eDir == Dir.Down)
            {
                m_animator.Play("die_down");
            }
            else if (eDir == Dir.Right || eDir == Dir.Left)
            {
                m_animator.Play("die_left");
            }
            else if (eDir == Dir.RightUp || eDir == Dir.LeftUp)
            {
                m_animator.Play("die_left_up");
            }
            else if (eDir == Dir.RightDown || eDir == Dir.LeftDown)
            {
                m_animator.Play("die_left_down");
            }
        }

        // Right-facing directions mirror the left clips, and every other direction clears the
        // flip.
        if (eDir == Dir.Right || eDir == Dir.RightUp || eDir == Dir.RightDown)
        {
            m_spriteRenderer.flipX = true;
        }
        else
        {
            m_spriteRenderer.flipX = false;
        }
    }

    public override void SetPos(Vector2 vPos)
    {
        m_actor.transform.position = vPos;
        UpdateOrder();
    }

    public override void SetPos(Vector3 vPos)
    {
        m_actor.transform.position = vPos;
        UpdateOrder();
    }

    public override Vector3 Get3DPos()
    {
        return m_actor.transform.position;
    }

    /// <summary>
    /// Sorting order falls as y rises, so sprites lower on screen draw on top. Example: y = 0 gives
    /// (0 + 10) * -100 = -1000, and y = 1 gives -1100.
    /// </summary>
    void UpdateOrder()
    {
        float y = Get3DPos().y + 10.0f;
        m_spriteRenderer.sortingOrder = (int)(y * -100.0f);
    }

    /// <summary>
    /// Multiplies the current scale, so repeated calls compound: two calls with 2 make the sprite
    /// four times larger. The z scale is left unchanged.
    /// </summary>
    public override void SetScale(float fScale)
    {
        Vector2 vCurrScale = m_actorbase.transform.localScale;
        vCurrScale.x *= fScale;
        vCurrScale.y *= fScale;
        m_actorbase.transform.localScale = vCurrScale;
    } 

    public override void SetActive(bool bActive)
    {
        m_actorbase.SetActive(bActive);
    }

    public override void Destroy()
    {
        GameObject.Destroy(m_actorbase);
    }

    public override GameObject GetObj()
    {
        return null;
    }

    //****************************
    Dir GetActroDir(float fAngle)
    {
        if (fAngle >= 337.5 && fAngle <= 22.5)
            return Dir.Right;
        if (fAngle >= 22.5 && fAngle <= 67.5)
            return Dir.RightUp;
        if (fAngle >= 67.5 && fAngle <= 112.5)
            return Dir.Up;
        if (fAngle >= 112.5 && fAngle <= 157.5)
            return Dir.LeftUp;
        if (fAngle >= 157.5 && fAngle <= 202.5)
            return Dir.Left;
        if (fAngle >= 202.5 && fAngle <= 247.5)
            return Dir.LeftDown;
        if (fAngle >= 247.5 && fAngle <= 292.5)
            return Dir.Down;
        if (fAngle >= 292.5 && fAngle <= 337.5)
            return Dir.RightDown;

        // Angles outside every listed range, such as 350 or 10, end here as Right.
        return Dir.Right;
    }

    Dir GetActroDir(float x, float y)
    {
        float fAngle = Method.GetAngleByTwoPoint(Get3DPos().x, Get3DPos().y, x, y, false);
        return GetActroDir(fAngle);
    }
}

// 8方向
public enum Dir
{
    /// <summary>
    /// Ordered counterclockwise from Right in 45-degree steps, matching the angle ranges in
    /// GetActroDir.
    /// </summary>
    Right,
    RightUp,
    Up,
    LeftUp,
    Left,
    LeftDown,
    Down,
    RightDown,
}
