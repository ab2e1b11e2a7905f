using UnityEngine;

// 动画事件
public class Anim : MonoBehaviour
{
    public delegate void AnimEvent(int nIndex, string strEvent);

    private int m_nIndex;
    private AnimEvent m_delegate;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// The index is handed back with each event so one handler can serve many actors.
    /// </summary>
    public void Init(int nIndex, AnimEvent e)
    {
        m_nIndex = nIndex;
        m_delegate = e;
    }

    // 动画事件
    public virtual void C1_Anim_Event(string strValue)
    {
        // Called by animation events on the clip. Init must have run before the first event fires.
        m_delegate(m_nIndex, strValue);
    }
}
