using System.Collections.Generic;
using UnityEngine;
using LuaInterface;

/// <summary>
/// Owns the main Lua state: every wrap bound, then the scripts of the script bundles run and their
/// entry function Main called.
/// </summary>
public class LuaManager
{
    static LuaState m_MainState = null;

    /// <summary>
    /// Null until CreateMainState has run.
    /// </summary>
    public static LuaState GetMainState()
    {
        return m_MainState;
    }

    /// <summary>
    /// The state is kept before the scripts run, so they and what they start can reach it. A
    /// script error is thrown to the caller with the Lua message.
    /// </summary>
    public static LuaState CreateMainState()
    {
        m_MainState = new LuaState();
        LuaBinder.Bind(m_MainState);

        List<ResConfig> listScript = Resource.Instance.GetScriptList();
        for (int i = 0; i < listScript.Count; ++i)
        {
            AssetBundle ab = Resource.Instance.LoadAssetBundle(listScript[i].m_strABName);
            if (ab == null)
            {
                continue;
            }

            List<string> listRes = listScript[i].m_listRes;
            for (int j = 0; j < listRes.Count; ++j)
            {
                TextAsset text = ab.LoadAsset<TextAsset>(listRes[j]);
                if (text != null)
                {
                    m_MainState.DoString(text.text, listRes[j]);
                }
            }
        }

        LuaFunction main = m_MainState.GetFunction("Main");
        if (main != null)
        {
            main.Call();
        }
        return m_MainState;
    }
}

// 注册所有导出类
public static class LuaBinder
{
    public static void Bind(LuaState L)
    {
        MethodWrap.Register(L);
        ObjUtilWrap.Register(L);
        AdManagerWrap.Register(L);
        EventTriggerListenerWrap.Register(L);
        LuaInterface_LuaFieldWrap.Register(L);
        LuaInterface_LuaPropertyWrap.Register(L);
        LuaInterface_LuaMethodWrap.Register(L);
        LuaInterface_LuaConstructorWrap.Register(L);
        LuaInterface_EventObjectWrap.Register(L);
        UnityEngine_UI_GridLayoutGroup_ConstraintWrap.Register(L);
    }
}

public static class LuaConst
{
    // Lua 脚本包所在的平台目录
    public static string osDir = "Android";
}
