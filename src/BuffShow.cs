/*
 * Holds one buff's visual effect, tied to a buff ID and started in the constructor. An empty
 * effect name creates nothing, and SetParent and Destroy then return early.
 */
using UnityEngine;

public class BuffShow {
    private int m_nBuffID = -1;
    private Effect m_effect = null;

    public BuffShow(int nBuffID, string strEffect)
    {
        m_nBuffID = nBuffID;
        if (strEffect.Length > 0) {
            m_effect = new Effect(strEffect);
            m_effect.Play();
        }
    }

    public int GetBuffID()
    {
        return m_nBuffID;
    }

    public void SetParent(Transform t)
    {
        if (m_effect == null) {
            return;
        }

        GameObject go = m_effect.GetObj();
        if (go == null) {
            return;
        }

        // The local position is kept, so the effect sits at the hit point and follows it.
        go.transform.SetParent(t, false);
    }

    public void Destroy()
    {
        if (m_effect == null) {
            return;
        }

        m_effect.Destroy();
        // Cleared so that a second Destroy call returns early.
        m_effect = null;
    }
}
