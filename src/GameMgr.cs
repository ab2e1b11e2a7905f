using UnityEngine;

/// <summary>
/// Starts the game, then pumps each frame the managers whose LogicUpdate is not a Unity message.
/// </summary>
public class GameMgr : MonoBehaviour {
    private static GameMgr _Instance = null;

    /// <summary>
    /// Built on first access on a GameObject that survives scene loads.
    /// </summary>
    public static GameMgr Instance
    {
        get
        {
            if (null == _Instance)
            {
                GameObject go = new GameObject();
                go.name = "GameMgr";
                DontDestroyOnLoad(go);
                _Instance = go.AddComponent<GameMgr>();
            }
            return _Instance;
        }
    }

    // 资源初始化, 然后创建 Lua 主状态并运行脚本
    public void GameStart()
    {
        Resource.Instance.Init();
        LuaManager.CreateMainState();
    }

    void Update()
    {
        ActorMgr.Instance.LogicUpdate();
        SkillShowMgr.Instance.LogicUpdate();
        SchedulingMgr.Instance.LogicUpdate();
        NetworkConnector.Instance.NetUpdate();
    }
}
