/*
 * Pools Bullet objects per prefab name and advances the bullets in flight from Unity's Update.
 * Bullets join the running list through Bullet.Run and leave it when LogicUpdate returns false.
 */
using System.Collections.Generic;
using UnityEngine;

public class BulletMgr : MonoBehaviour {
    private static BulletMgr _Instance;
    private Dictionary<string, List<Bullet>> m_Bullets = new Dictionary<string, List<Bullet>>();
    private List<Bullet> m_listRun = new List<Bullet>();

    public BulletMgr()
    {
    }

    public static BulletMgr Instance
    {
        get
        {
            if (null == _Instance)
            {
                GameObject go = new GameObject();
                go.name = "BulletMgr";
                DontDestroyOnLoad(go);
                _Instance = go.AddComponent<BulletMgr>();
            }
            return _Instance;
        }
    }

    public void Update()
    {
        if (m_listRun.Count == 0) {
            return;
        }

        for (int i = 0; i < m_listRun.Count; ++i) {
            Bullet obj = m_listRun[i];
            if (obj == null || !obj.LogicUpdate()) {
                // Stepping i back keeps the element that shifted into this slot from being
                // skipped.
                m_listRun.RemoveAt(i);
                i--;
            }
        }
    }

    public Bullet CreateBullet(string strProfab)
    {
        Bullet res = null;
        List<Bullet> list;
        if (m_Bullets.TryGetValue(strProfab, out list)) {
            // Returns the first bullet whose hit flag is set. A new bullet starts unhit, so it is
            // reused only after it hits or is destroyed.
            for (int i = 0; i < list.Count; i++) {
                if (list[i].IsHit()) {
                    res = list[i];
                    break;
                }
            }

            if (res == null) {
                res = new Bullet(strProfab);
                list.Add(res);
            }
        } else {
            list = new List<Bullet>();
            m_Bullets.Add(strProfab, list);
            res = new Bullet(strProfab);
            list.Add(res);
        }

        return res;
    }

    public void AddRun(Bullet o)
    {
        m_listRun.Add(o);
    }

    // 释放所有可复用的子弹
    public void Release()
    {
        foreach (KeyValuePair<string, List<Bullet>> j in m_Bullets) {
            for (int i = 0; i < j.Value.Count; i++) {
                j.Value[i].Destroy();
            }
        }
        // Destroyed bullets still in the running list have no effect left, so their next update
        // returns false and drops them.
        m_Bullets.Clear();
    }
}
