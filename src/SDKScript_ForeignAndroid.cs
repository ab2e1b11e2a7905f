/*
 * Android bridge for a second Java class, built like SDKScript. It keeps a static AndroidJavaClass
 * handle, created in Start outside the editors and cleared in OnDestroy, and static wrappers call
 * into Java through it. Its string callbacks forward their message to SDKManager unchanged and
 * unparsed. agent_call_static converts a C# dictionary into a java.util.HashMap, so any Java
 * static method that takes one map can be called by name.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using LuaInterface;

public class SDKScript_ForeignAndroid : MonoBehaviour
{
    public static LuaFunction lua_invoke;
    private static string JAVA_CLASS = "com.cymevel.sdkforeign.GameSDK";

    static AndroidJavaClass agent;

	// Use this for initialization
	void Start () 
    {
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
        if (Application.platform != RuntimePlatform.OSXEditor && Application.platform != RuntimePlatform.WindowsEditor)
        {
            if (agent  != null)
            {
                agent = null;
            }
        }
    }

    //--------mark this as init callback----------
    public void init_cb(string msg)
    {
        // These callbacks pass the message on without checking its fields, unlike those in
        // SDKScript.
        Debug.Log("sdk init cb ok" + msg);
        SDKManager.Instance.initCb(msg);
    }

    //--------mark this as login----------
    public static void login(string channel)
    {
        Debug.Log("on click login!");
        // The channel string is passed straight through as the Java login argument.
        agent.CallStatic("login", channel);
    }

    public static void logout()
    {
        Debug.Log("on click logout!");
        agent.CallStatic("logout");
    }

    //--------logout ----------
    public void logout_cb(string msg)
    {
        Debug.Log("nativeLogoutCallback....");
        SDKManager.Instance.logoutCb(msg);
    }

    //--------对应起onLogined 回调----------
    public void login_cb(string msg)
    {        
        Debug.Log("login_cb" + msg);
        SDKManager.Instance.loginCb(msg);
    }

    //--------对应起onSwitchAccount方法----------
    public static void on_switch_account()
    {
        Debug.Log("on_switch_account!");
        // The Java method called here is named onSwitchAccount.
        agent.CallStatic("onSwitchAccount");
    }

    //--------对应起onSwitchAccount方法返回数据后，callback lua----------
    public void switch_account_cb(string msg)
    {
        Debug.Log("switch_account_cb" + msg);
        SDKManager.Instance.switchAccountCb(msg);
    }

    //TalkingData_set_game_server
    public static void talking_data_set_game_server(string server_id)
    {
        Debug.Log("TalkingData_set_game_server!");
    }


    //TalkingData_set_user_id 
    public static void talking_data_set_user_id(string user_id, string user_name)
    {
        Debug.Log("TalkingData_set_user_id" + user_id + "    user_name:" + user_name);
    }

    //TalkingData_set_level 
    public static void talking_data_set_level(string level)
    {
        Debug.Log("talking_data_set_level" + level);
    }

    //TalkingData_on_begin
    public static void talking_data_on_begin(string mission_id)
    {
        Debug.Log("talking_data_on_begin" + mission_id);
    }

    public static void talking_data_on_completed( string mission_id)
    {
        Debug.Log("talking_data_on_completed" + mission_id);
    }

    //TalkingData_on_event 
    public static void talking_data_on_event(string event_id, Dictionary<string, object> event_data)
    {
        Debug.Log("talking_data_on_event" + event_id);
    }

    public static void talking_data_custom_event(string step, string desc)
    {
        Dictionary<string, object> paraMap = new Dictionary<string, object>();
        paraMap.Add(step, desc);
    }

    //---SDK  invoke it
    /*!
     * @param 
     *    parameters 需要传入函数的参数
     */
    public static void agent_call_static(string actionId, Dictionary<string, object> parameters)
    {
        // The map's initial capacity is set to the entry count. A null dictionary throws at this
        // line.
        AndroidJavaObject _hashMap = new AndroidJavaObject("java.util.HashMap", parameters.Count);
        // put is looked up once by its JNI signature, which takes and returns Object, so both key
        // and value must be Java objects.
        IntPtr _methodPut = AndroidJNIHelper.GetMethodID(_hashMap.GetRawClass(),
                                                     "put",
                                                     "(Ljava/lang/Object;Ljava/lang/Object;)Ljava/lang/Object;");
        // One argument array is reused for every entry, and each pass overwrites the key and
        // value.
        object[] _args = new object[2];
        
        foreach (KeyValuePair<string, object> _kp in parameters)
        {
            _args[0] = new AndroidJavaObject("java.lang.String",_kp.Key);
            // Strings stay java.lang.String. Any other value is turned into text and parsed by
            // java.lang.Double's String constructor, so 5 becomes "5" and then 5.0. Text that Java
            // cannot parse as a number makes that constructor throw.
            if (_kp.Value is string)
            {
                _args[1] = new AndroidJavaObject("java.lang.String", _kp.Value);
            }
            else
            {
                _args[1] = new AndroidJavaObject("java.lang.Double", string.Empty + _kp.Value);
            }

            // The previous value that put returns is discarded. Duplicate keys cannot arise, since
            // the source is a dictionary.
            AndroidJNI.CallObjectMethod(_hashMap.GetRawObject(),
                                       _methodPut,
                                       AndroidJNIHelper.CreateJNIArgArray(_args));
        }
        // actionId names the Java static method, which receives the filled HashMap as its only
        // argument.
        agent.CallStatic(actionId, _hashMap);
    }
}
