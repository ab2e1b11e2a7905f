/*
 * Projectile that carries an Effect from an origin to a target, either straight or along an arc,
 * and reports arrival through a callback. Run places and starts the effect, sets up the path and
 * registers the bullet with BulletMgr, which calls LogicUpdate each frame until it returns false.
 * On arrival, BeHit stops the effect, sets the hit flag that marks the bullet reusable, and calls
 * the delegate from SetHitEvent. SetBulletType must come before Run, which picks the path setup
 * from it.
 */
using UnityEngine;
using DG.Tweening;

// 子弹命中回调
public class Bullet {

    public delegate void HitEvent(int nID, int nParam);

    private HitEvent m_delegate = null;
    private BulletType m_eBulletType;
    private int m_nCallID = -1;
    private int m_nParam = 0;

    private Vector3 m_vOriPos = new Vector3();          // 初始位置
    private Vector3 m_vTargetPos = new Vector3();       // 目标位置
    private Vector3 m_vLastPos = new Vector3();         // 上一帧所在的位置
    private float m_fSpeed = 0;                         // 子弹速度
    private bool m_bHit = false;                        // 是否已经命中

    /// <summary>
    /// Run overwrites this with CombatParam.Gravity, so this value holds only before the first Run.
    /// </summary>
    private float G = 9.8f;                             // 重力加速度

    private string m_strProfab;
    private Effect m_Bullet;                            // 飞行的子弹
    private Tweener m_Tweener;

    private float m_fVerticalSpeed;
    private Vector3 m_vMoveDir;
    private float m_fAngleSpeed;
    private float m_fAngle;
    private float m_fTotalTime;
    private float m_fTotalDist;

    //---------------------------------------------------------
	public Bullet(string strProfab) {
        m_strProfab = strProfab;
    }

    // 设置子弹类型
    public void SetBulletType(BulletType eType)
    {
        m_eBulletType = eType;
    }

    // 获取一个子弹
    private Effect GetBullet()
    {
        // Created once and kept across runs, so a reused bullet does not instantiate again.
        if(m_Bullet == null) {
            m_Bullet = new Effect(m_strProfab);
        }
        return m_Bullet;
    }

    public bool LogicUpdate()
    {
        switch (m_eBulletType) {
        case BulletType.Beeline:        return Update_Beeline();
        case BulletType.Parabola:       return Update_Parabola();
        }
        return false;
    }

    // 飞行
    public void Run(Vector3 vOriPos, Vector3 vTargetPos, float fSpeed)
    {
        m_Bullet = GetBullet();
        if (m_Bullet == null) {
            return;
        }

        m_vOriPos = vOriPos;
        m_vTargetPos = vTargetPos;
        m_vLastPos = vOriPos;
        m_fSpeed = fSpeed;
        // Clearing the flag keeps BulletMgr from handing this bullet out while it flies.
        m_bHit = false;
        G = CombatParam.Gravity;

        m_Bullet.SetPos(vOriPos);
        m_Bullet.SetDir(ObjUtil.GetDir(vOriPos, vTargetPos));
        m_Bullet.Play();

        if (m_eBulletType == BulletType.Parabola) {
            Init_Parabola();
            BulletMgr.Instance.AddRun(this);
        } else {
            Init_Beeline();
            BulletMgr.Instance.AddRun(this);
        }
    }

    // 初始化抛物线
    private void Init_Parabola()
    {
        if (m_Bullet == null) {
            return;
        }

        GameObject go = m_Bullet.GetObj();
        if (go == null) {
            return;
        }

        m_fTotalTime = 0;
        // Example: distance 20 at speed 10 gives 2 seconds of flight and the apex at 1 second.
        // With G 9.8, the vertical start speed is 9.8, the launch pitch is atan(0.98), about 44.4
        // degrees, and the pitch turns at about 44.4 degrees per second.
        m_fTotalDist = Vector3.Distance(m_vOriPos, m_vTargetPos);

        // 飞行的总时间
        float fTime = m_fTotalDist / m_fSpeed;
        // 飞行的最高点的时间
        float fHighestT = fTime / 2.0f;
        // 垂直方向的初速度
        m_fVerticalSpeed = G * fHighestT;
        // 根据初速度和速度算出角度
        m_fAngle = Mathf.Rad2Deg * Mathf.Atan(m_fVerticalSpeed / m_fSpeed);
        //  根据总时间和角度算出角速度
        m_fAngleSpeed = m_fAngle / fHighestT;
        // 算出方向
        m_vMoveDir = m_vTargetPos - m_vOriPos;
        m_vMoveDir.Normalize();

        go.transform.LookAt(m_vTargetPos);
        // Tilts the nose up by the launch angle and keeps the yaw set by LookAt.
        go.transform.eulerAngles = new Vector3(-m_fAngle, go.transform.eulerAngles.y, go.transform.eulerAngles.z);
    }

    // 抛物线
    private bool Update_Parabola()
    {
        if (m_Bullet == null) {
            return false;
        }

        GameObject go = m_Bullet.GetObj();
        if (go == null) {
            return false;
        }

        // 如果已损行进距离和总距离相等，则命中目标
        if (Vector3.Distance(m_vOriPos, go.transform.position) >= m_fTotalDist) {
            BeHit();
            return false;
        }

        // fVerticalDist is a vertical speed. It falls from the start value, through zero at the
        // apex, to negative values on the way down.
        m_fTotalTime += Time.deltaTime;
        // 垂直方向上的位移
        float fVerticalDist = m_fVerticalSpeed - G * m_fTotalTime;

        // 在提前算好的方向上发生位移
        go.transform.Translate(m_vMoveDir * m_fSpeed * Time.deltaTime, Space.World);
        // 高度保持抛物线
        go.transform.Translate(Vector3.up * fVerticalDist * Time.deltaTime, Space.World);
        // 根据时间比例算出弹弓角度
        float fAngle = -m_fAngle + m_fAngleSpeed * m_fTotalTime;
        Vector3 v = go.transform.eulerAngles;
        // The pitch runs from -m_fAngle at launch to 0 at the apex, for example from -44.4 to 0
        // after one second.
        go.transform.eulerAngles = new Vector3(fAngle, v.y, v.z);
        return true;
    }

    // 初始化直线
    private void Init_Beeline()
    {
    }

    // 直线
    private bool Update_Beeline()
    {
        if (m_Bullet == null) {
            return false;
        }

        GameObject go = m_Bullet.GetObj();
        if (go == null) {
            return false;
        }

        float fDist = Vector3.Distance(m_vTargetPos, go.transform.position);
        float fTemp = Time.deltaTime * m_fSpeed;
        // If this frame's step, such as 0.2 units at speed 10 and a 0.02 second frame, would reach
        // the target, the bullet snaps onto it and hits.
        if(fDist <= fTemp) {
            go.transform.position = m_vTargetPos;
            BeHit();
            return false;
        }

        go.transform.position = Vector3.MoveTowards(go.transform.position, m_vTargetPos, fTemp);
        return true;
    }

    public void Destroy()
    {
        if (m_Tweener != null) {
            m_Tweener.OnComplete(null);
            m_Tweener = null;
        }

        if (m_Bullet != null) {
            m_Bullet.Destroy();
            m_Bullet = null;
        }

        // The flag makes the bullet reusable again; a later Run rebuilds the effect through
        // GetBullet.
        m_bHit = true;
    }

    public bool IsHit()
    {
        return m_bHit;
    }

    public static void BulletBeHit()
    {
    }

    public void BeHit()
    {
        m_bHit = true;

        if (m_Bullet != null) {
            m_Bullet.Stop();
            if (m_Tweener != null) {
                m_Tweener.OnComplete(null);
                m_Tweener = null;
            }
        }

        if(m_delegate != null) {
            // Passes back the ID and parameter given to SetHitEvent, unchanged.
            m_delegate(m_nCallID, m_nParam);
        }
    }

    public void SetHitEvent(HitEvent e, int nID, int nParam)
    {
        m_delegate = e;
        m_nCallID = nID;
        m_nParam = nParam;
    }
}

public enum BulletType {
    Beeline,        // 直线
    Parabola,       // 抛物线
}
