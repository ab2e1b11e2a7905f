/*
 * Wraps one instantiated effect prefab driven by either an Animator or a ParticleSystem, chosen
 * once in the constructor by which component the root has. Play activates the object and restarts
 * it, Stop halts it and deactivates it, and IsPlaying tells pools such as EffectMgr whether the
 * effect is free. An empty or unloadable prefab name leaves the object null, and the methods that
 * touch it then do nothing or return false. A finalizer also calls Destroy.
 */
using UnityEngine;

public class Effect {
    private GameObject m_obj = null;
    private Animator m_animator = null;
    private ParticleSystem m_particle = null;
    private EffectType m_eType;
    private int m_nUsingCount = 0;
    public Effect(string strPrefab)
    {
        if (strPrefab.Length == 0) {
            return;
        }

        GameObject prefab = Resource.Instance.LoadProfab(strPrefab);
        if (prefab == null) {
            return;
        }

        m_obj = GameObject.Instantiate(prefab);

        // The Animator wins when both components exist. With neither, m_eType keeps its default
        // Anim and the null animator makes the checks return false.
        m_animator = m_obj.GetComponent<Animator>();
        if (m_animator != null) {
            m_eType = EffectType.Anim;
        } else {
            m_particle = m_obj.GetComponent<ParticleSystem>();
            if (m_particle != null) {
                m_eType = EffectType.Particle;
            }
        }
    }

    ~Effect()
    {
        Destroy();
    }

    public bool IsPlaying()
    {
        switch (m_eType) {
        case EffectType.Anim: {
                if (m_animator == null) {
                    return false;
                }

                AnimatorStateInfo info = m_animator.GetCurrentAnimatorStateInfo(0);
                // A looping state always counts as playing. Otherwise the effect plays until
                // normalizedTime reaches 1, one full pass of the clip.
                if (info.loop) {
                    return true;
                }

                if (info.normalizedTime < 1.0f) {
                    return true;
                }
            }
            break;
        case EffectType.Particle: {
                if (m_particle == null) {
                    return false;
                }

                // A looping particle system also always counts as playing, whatever isPlaying
                // reports.
                if (m_particle.main.loop) {
                    return true;
                }

                return m_particle.isPlaying;
            }
        }

        return false;
    }

    public void Play()
    {
        if (m_obj != null) {
            m_obj.SetActive(true);
        }

        switch (m_eType) {
        case EffectType.Anim:
            if (m_animator == null) {
                break;
            }

            // Restarts the current clip on layer 0 from time 0; with no clip info, nothing is
            // replayed.
            AnimatorClipInfo[] temp = m_animator.GetCurrentAnimatorClipInfo(0);
            if (temp.Length > 0) {
                m_animator.Play(temp[0].clip.name, 0, 0f);
            }
            break;
        case EffectType.Particle:
            if (m_particle == null) {
                break;
            }

            m_particle.Play();
            break;
        }
    }

    public bool IsLoop()
    {
        if (m_obj == null) {
            return false;
        }

        switch (m_eType)
        {
        case EffectType.Anim: {
                if (m_animator == null) {
                    return false;
                }

                AnimatorStateInfo info = m_animator.GetCurrentAnimatorStateInfo(0);
                if (info.loop) {
                    return true;
                }
            }
            break;
        case EffectType.Particle: {
                if (m_particle == null) {
                    return false;
                }

                if (m_particle.main.loop) {
                    return true;
                }
            }
            break;
        }
        return false;
    }

    // 停止播放特效
    public void Stop()
    {
        switch (m_eType) {
        case EffectType.Anim:
            if (m_animator != null) {
                m_animator.Stop();
            }
            break;
        case EffectType.Particle:
            if (m_particle != null) {
                m_particle.Stop();
            }
            break;
        }

        if (m_obj != null) {
            m_obj.SetActive(false);
        }
    }

    public void SetPos(Vector2 vPos)
    {
        if (m_obj == null) {
            return;
        }

        // The Vector2 becomes a Vector3 with z at 0, so a 2D y lands on world y, unlike the
        // actors' x-z mapping.
        m_obj.transform.position = vPos;
    }

    public void SetPos(Vector3 vPos)
    {
        if (m_obj == null) {
            return;
        }

        m_obj.transform.position = vPos;
    }

    public void SetDir(Vector3 vDir)
    {
        if (m_obj == null) {
            return;
        }

        m_obj.transform.localRotation = Quaternion.Euler(vDir);
    }

    public void Destroy()
    {
        if (m_obj != null) {
            GameObject.Destroy(m_obj);
        }
        // With the references nulled, repeated Destroy calls and later calls on this object do
        // nothing.
        m_obj = null;
        m_animator = null;
        m_particle = null;
    }

    public GameObject GetObj()
    {
        return m_obj;
    }

    public void AddUsingCount()
    {
        // Plain counter that this class only exposes through GetUsingCount and never limits.
        m_nUsingCount++;
    }

    public void RemoveUsingCount()
    {
        m_nUsingCount--;
    }

    public int GetUsingCount()
    {
        return m_nUsingCount;
    }
}

public enum EffectType {
    Anim,
    Particle,
}
