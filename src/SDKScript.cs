/*
 * Bridges game code to an Android Java class. Static methods forward login, logout, account
 * switching, payment, toolbar and role-statistics requests through one shared AndroidJavaClass
 * handle, and public instance methods receive the Java side's replies as strings. Start creates
 * the handle only outside the macOS and Windows editors, and OnDestroy clears it. Most reply
 * handlers split their message on spaces and stop early unless the field count matches. initCb,
 * loginCb, YYBLoginCb and switchAccountCb then forward the unchanged message to SDKManager, and
 * logoutCb forwards it without any check.
 */
using UnityEngine;
using LuaInterface;
using System;

public class SDKScript : MonoBehaviour
{

    /// <summary>
    /// AndroidJavaClass resolves this fully qualified Java class name once, in Start.
    /// </summary>
    private static string JAVA_CLASS = "com.cymevel.sdkchina.GameSDK";

    /// <summary>
    /// These are the numeric positions showToolBar accepts. Cast a member to int before passing it,
    /// since the Java call receives the raw number.
    /// </summary>
    public enum ToolBarPlace
    {
        TopLeft = 0,
        TopRight = 1,
        BottomLeft = 2,
        BottomRight = 3,
        MiddleLeft = 4,
        MiddleRight = 5,
    }

    /// <summary>
    /// The field is static, so every instance and every static wrapper share one handle. It stays
    /// null in the editor, so the wrappers must only be called on a device after Start.
    /// </summary>
    static AndroidJavaClass agent;

    // Use this for initialization
    void Start()
    {
        Debug.Log("Start....");
        // The editor has no Java class to load, so the handle is created only elsewhere. The null
        // check keeps a second instance from replacing an existing handle.
        if (Application.platform != RuntimePlatform.OSXEditor && Application.platform != RuntimePlatform.WindowsEditor)
        {
            if (agent == null)
            {
                agent = new AndroidJavaClass(JAVA_CLASS);
            }
        }
    }

    void OnDestroy()
    {
        Debug.Log("Destroy....");
        // Once the shared handle is cleared, a later Start must recreate it before any static
        // wrapper is used again.
        if (Application.platform != RuntimePlatform.OSXEditor && Application.platform != RuntimePlatform.WindowsEditor)
        {
            if (agent != null)
            {
                agent = null;
            }
        }
    }

    //是否支持某个功能， longin ， pay ...
    public static int isFunctionSupported(string funname)
    {
        Debug.Log("isFunctionSupported....");
        return agent.CallStatic<int>("isFunctionSupported", funname);
    }

    //sdk初始化
    public static void init()
    {      
    }

    //调用登陆
    public static void login()
    {
        Debug.Log("login....");
        agent.CallStatic("login");
    }

    public static void wxLogin()
    {
        Debug.Log("wxLogin....");
        agent.CallStatic("wxLogin");
    }

    public static void logout()
    {
        Debug.Log("logout....");
        agent.CallStatic("logout");
    }

    public static void switchAccount()
    {
        Debug.Log("switchAccount....");
        agent.CallStatic("switchAccount");
    }

    public static void exitSdk()
    {
        Debug.Log("exitSdk....");
        agent.CallStatic("exitSdk");
    }

    public static void enterPlatform()
    {
        Debug.Log("enterPlatform....");
        agent.CallStatic("enterPlatform");
    }

    /// <summary>
    /// The twelve arguments go out in this exact order, and CallStatic matches the Java method by
    /// their runtime types. The strings and ints must keep these positions to fit the Java pay
    /// signature.
    /// </summary>
    public static void pay(string pid, string pname, string pdesc, int pprice, int pcount, int prate, string uid, string uname, int ulevel, int ubanlance, string serverId, string ext)
    {
        Debug.Log("pay....");
        agent.CallStatic("pay", pid, pname, pdesc, pprice, pcount, prate, uid, uname, ulevel, ubanlance, serverId, ext);
    }

    public static void showToolBar(int place)
    {
        Debug.Log("showToolBar....");
        agent.CallStatic("showToolBar", place);
    }

    public static void hideToolBar()
    {
        Debug.Log("hideToolBar....");
        agent.CallStatic("hideToolBar");
    }

    /// <summary>
    /// All five role fields, the level included, travel as strings.
    /// </summary>
    public static void createRoleStat(string RoleId, string RoleName, string RoleLevel, string ServerId, string ServerName)
    {
        Debug.Log("createRoleStat....");
        agent.CallStatic("createRoleStat", RoleId, RoleName, RoleLevel, ServerId, ServerName);
    }

    public static void enterGameStat(string RoleId, string RoleName, string RoleLevel, string ServerId, string ServerName)
    {
        Debug.Log("enterGameStat....");
        agent.CallStatic("enterGameStat", RoleId, RoleName, RoleLevel, ServerId, ServerName);
    }

    public static void recordRoleInf(string RoleId, string RoleName, string RoleLevel, string ServerId, string ServerName)
    {
        Debug.Log("recordRoleInf....");
        agent.CallStatic("recordRoleInf", RoleId, RoleName, RoleLevel, ServerId, ServerName);
    }

    //call back stub here
    //------------unity callback here------------
    public void initCb(string msg)
    {
        Debug.Log("initCb");
        //판단 밑 핸들
        if (!msg.Contains(" "))
        {
            return;
        }

        string[] item = msg.Split(' ');
        if (2 != item.Length)
        {
            return;
        }

        string isSuccn = item[0];
        string result = item[1];

        if (isSuccn.Equals("1"))
        {
            //초기화 성공
        }
        else
        {
            //초기화 실패
        }
        SDKManager.Instance.initCb(msg);
    }

    public void loginCb(string msg)
    {
        Debug.Log("loginCb...." + msg);
        //판단 밑 핸들
        if (!msg.Contains(" "))
        {
            return;
        }

        // The split uses single spaces, so a doubled space adds an empty field and changes the
        // count. Four fields are expected: the success flag, uin, token and result.
        string[] item = msg.Split(' ');
        if (4 != item.Length)
        {
            return;
        }

        string isSuccn = item[0];
        string uin = item[1];
        string token = item[2];
        string result = item[3];
        
        if (isSuccn.Equals("1"))
        {
            //로그인 성공
        }
        else
        {
            //로그인 실패
        }
        SDKManager.Instance.loginCb(msg);
    }

    public void YYBLoginCb(string msg)
    {
        Debug.Log("YYBLoginCb...." + msg);
        //판단 밑 핸들
        if (!msg.Contains(" "))
        {
            return;
        }

        string[] item = msg.Split(' ');
        // Eleven fields are required, though only the first ten are named here. SDKManager
        // receives the whole message.
        if (11 != item.Length)
        {
            return;
        }

        string isSuccn = item[0];
        string openid = item[1];
        string openkey = item[2];
        string sessionId = item[3];
        string sessionType = item[4];
        string zoneId = item[5];
        string pf = item[6];
        string pfkey = item[7];
        string pfpayToken = item[8];
        string sdkState = item[9];
        if (isSuccn.Equals("1"))
        {
            //로그인 성공
        }
        else
        {
            //로그인 실패
        }
        SDKManager.Instance.YYBLoginCb(msg);
    }


    public void logoutCb(string msg)
    {
        Debug.Log("nativeLogoutCallback....");
        // A logout reply is a bare flag that is not split, and every message is forwarded.
        if (msg.Equals("1"))
        {
            //로그아웃 성공
        }
        else
        {
            //로그아웃 실패
        }
        SDKManager.Instance.logoutCb(msg);
    }

    public void switchAccountCb(string msg)
    {
        Debug.Log("switchAccountCb...." + msg);
        //判断 밑 핸들
        if (!msg.Contains(" "))
        {
            return;
        }

        // Same four-field layout as loginCb.
        string[] item = msg.Split(' ');
        if (4 != item.Length)
        {
            return;
        }

        string isSuccn = item[0];
        string uin = item[1];
        string token = item[2];
        string result = item[3];

        if (isSuccn.Equals("1"))
        {
            //切换登陆信息成功
        }
        else
        {
            //切换登陆信息失败
        }
        SDKManager.Instance.switchAccountCb(msg);
    }

    //---- IAP Callbacks bellow
    public void payCb(string msg)
    {
        Debug.Log("payCb....");
        if (!msg.Contains(" "))
        {
            return;
        }

        // Pay replies use the two-field layout of initCb.
        string[] item = msg.Split(' ');
        if (2 != item.Length)
        {
            return;
        }

        string isSuccn = item[0];
        string result = item[1];

        if (isSuccn.Equals("1"))
        {
            //支付 成功
        }
        else
        {
            //支付 失败
        }
    }

    //退出对话框
    public void exitSdkCb(string msg)
    {
        Debug.Log("exitSdkCb....");
    }
}
