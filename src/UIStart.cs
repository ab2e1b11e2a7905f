/*
 * Inspector-editable lists pair Text and Image components with string keys. Outside code reads the
 * keys by index and writes back text, or a sprite loaded by name, and out-of-range indices are
 * ignored. On Start and OnDestroy, the component notifies the main Lua state by running
 * c2l_OnUIStart or c2l_OnUIDestroy with the GameObject's name.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.Events;

[System.Serializable]
public class TextClass
{
    public Text m_Text;
    public string m_strTextKey;
}

[System.Serializable]
public class ImageClass
{
    public Image m_Image;
    public string m_strImageKey;
}

public class UIStart : MonoBehaviour
{
    public List<TextClass> m_lTextKey;
    public List<ImageClass> m_lImageKey;

    public int GetTextListCount()
    {
        return m_lTextKey.Count;
    }

    public int GetImageListCount()
    {
        return m_lImageKey.Count;
    }

    public string GetTextKey(int nIndex)
    {
        if (nIndex < 0 || nIndex >= m_lTextKey.Count)
        {
            return string.Empty;
        }

        return m_lTextKey[nIndex].m_strTextKey;
    }

    public void SetTextContent(int nIndex, string strContent)
    {
        if (nIndex < 0 || nIndex >= m_lTextKey.Count)
        {
            return;
        }

        m_lTextKey[nIndex].m_Text.text = strContent;
    }

    public string GetImageKey(int nIndex)
    {
        if (nIndex < 0 || nIndex >= m_lImageKey.Count)
        {
            return string.Empty;
        }

        return m_lImageKey[nIndex].m_strImageKey;
    }

    public void SetImageContent(int nIndex, string strContent)
    {
        if (nIndex < 0 || nIndex >= m_lImageKey.Count)
        {
            return;
        }

        // If the sprite fails to load, the current sprite stays in place.
        Sprite sprite = Resource.Instance.LoadSprite(strContent);
        if (sprite == null)
        {
            return;
        }

        m_lImageKey[nIndex].m_Image.sprite = sprite;
    }


    void Start()
    {
        LuaInterface.LuaState main = LuaManager.GetMainState();
        // Without a main Lua state, no notification is sent.
        if (main != null)
        {
            string strName = gameObject.name;
            // Strips the "(Clone)" suffix Unity adds to instantiated objects, so "Panel(Clone)"
            // reports as "Panel".
            strName = strName.Replace("(Clone)", string.Empty);
            // Backslashes are escaped before quotes so the backslashes added for quotes are not
            // doubled again, which lets the name sit inside the double-quoted Lua string below.
            strName = strName.Replace("\\", "\\\\").Replace("\"", "\\\"");
            main.DoString("c2l_OnUIStart(\"" + strName + "\")");
        }
    }

    void OnDestroy()
    {
        LuaInterface.LuaState main = LuaManager.GetMainState();
        if (main != null)
        {
            string strName = gameObject.name;
            strName = strName.Replace("(Clone)", string.Empty);
            strName = strName.Replace("\\", "\\\\").Replace("\"", "\\\"");
            main.DoString("c2l_OnUIDestroy(\"" + strName + "\")");
        }
    }
}
