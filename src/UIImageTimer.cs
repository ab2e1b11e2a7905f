/*
 * Countdown task that drains an Image's fill from fCurrTime/fMaxTime toward zero as frame time
 * passes, and asks the scheduler to remove it once the timer reaches zero. Unlike UITextTimer, it
 * never invokes the base callback.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIImageTimer : Scheduling
{
    float m_fMaxTime = 0.0f;
    float m_fTimer = 0.0f;
    Image m_Image = null;

    public UIImageTimer()
    {
        
    }

    public override bool Update()
    {
        m_fTimer -= Time.deltaTime;
        if (m_fTimer < 0.0f)
        {
            m_fTimer = 0.0f;
        }

        // Fill is set before the zero check, so the final frame shows an empty image.
        SetImageFill(m_fMaxTime, m_fTimer);
        if (m_fTimer <= 0.0f)
        {
            return false;
        }

        return true;
    }

    public void Init(Image iamge, float fMaxTime, float fCurrTime)
    {
        m_Image = iamge;
        m_fMaxTime = fMaxTime;
        m_fTimer = fCurrTime;
    }

    public void ResetTime(float fTime)
    {
        m_fTimer = fTime;
        SetImageFill(m_fMaxTime, m_fTimer);
    }

    void SetImageFill(float fMaxTime, float fCurrTime)
    {
        // A zero or negative max time leaves the fill unchanged and avoids dividing by zero.
        if (m_Image != null && fMaxTime > 0.0f)
        {
            m_Image.fillAmount = fCurrTime / fMaxTime;
        }
    }

    public float GetTextTime()
    {
        return m_fTimer;
    }

    ~UIImageTimer()
    {
        m_Image = null;
    }
}
