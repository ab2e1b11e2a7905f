/*
 * Countdown task that shows the remaining seconds in a Text as MM:SS or HH:MM:SS, refreshing once
 * per accumulated second. It fires the base callback with its tag when the count reaches zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class UITextTimer : Scheduling
{
    float m_fTimer = 0.0f;
    float m_fSecond = 0.0f;
    Text m_Text = null;

    public UITextTimer()
    {
        
    }

    public override bool Update()
    {
        m_fSecond += Time.deltaTime;

        // Frame time accumulates until at least one second has passed, and then the whole
        // accumulated amount, such as 1.02, is subtracted at once.
        if (m_fSecond < 1.0f)
        {
            return true;
        }

        // A timer that is already at zero is removed without calling the callback.
        if (m_fTimer <= 0.0f)
        {
            return false;
        }

        m_fTimer -= m_fSecond;
        if (m_fTimer < 0.0f)
        {
            m_fTimer = 0.0f;
        }

        m_fSecond = 0.0f;

        SetTextTime(m_fTimer);

        if (m_fTimer <= 0.0f)
        {
            callback();
            return false;
        }

        return true;
    }

    public void Init(Text text, float fTime)
    {
        m_Text = text;
        m_fTimer = fTime;

        SetTextTime(m_fTimer);
    }

    public void ResetTime(float fTime)
    {
        m_fTimer = fTime;
        SetTextTime(m_fTimer);
    }

    void SetTextTime(float fTime)
    {
        if (m_Text == null)
        {
            return;
        }

        // Any fraction is rounded up, so 59.2 displays as 01:00 and only a true zero shows 00:00.
        int nTotal = (int)fTime;
        if (fTime - nTotal > 0.0f)
        {
            nTotal += 1;
        }

        int nHour = nTotal / 3600;
        int nMinute = (nTotal % 3600) / 60;
        int nSecond = (nTotal % 3600) % 60;

        // Hours appear only from 3600 seconds upward; for example, 3725 gives 01:02:05.
        if (nHour > 0)
        {
            m_Text.text = string.Format("{0:D2}", nHour) + ":" + string.Format("{0:D2}", nMinute) + ":" + string.Format("{0:D2}", nSecond);
        }
        else
        {
            m_Text.text = string.Format("{0:D2}", nMinute) + ":" + string.Format("{0:D2}", nSecond);
        }
    }

    public float GetTextTime()
    {
        return m_fTimer;
    }

    ~UITextTimer()
    {
        m_Text = null;
    }
}
