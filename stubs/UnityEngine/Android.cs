// Stand-in for the Unity engine's Android device bridge (not the engine's code): AndroidJavaClass,
// AndroidJavaObject, AndroidJNI, AndroidJNIHelper. There is no phone and no Java VM here: nothing
// is called, each call is logged through Debug.Log and returns the default value. The sign-in and
// billing service are not rebuilt either: a sign-in call is answered not signed in and pay unpaid,
// status 0 and nothing else, in the next frame, by SendMessage to the SDKManager object as on the
// device.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        readonly string m_strClass;
        readonly object[] m_args;

        public AndroidJavaObject(string className, params object[] args)
        {
            m_strClass = className;
            m_args = args;
        }

        // The callback that each bridge's class (by its package's last part) is answered on, and the
        // refusing reply in the form that callback reads.
        const string NotSignedIn = "0 0 0 notsignedin";
        static readonly Dictionary<string, string[]> s_dictReply = new Dictionary<string, string[]>
        {
            { "sdkchina.login", new[] { "loginCb", NotSignedIn } },
            { "sdkchina.wxLogin", new[] { "loginCb", NotSignedIn } },
            { "sdkchina.switchAccount", new[] { "switchAccountCb", NotSignedIn } },
            { "sdkchina.pay", new[] { "payCb", "0 unpaid" } },
            { "sdkforeign.login", new[] { "login_cb", NotSignedIn } },
            { "sdkforeign.onSwitchAccount", new[] { "switch_account_cb", NotSignedIn } },
        };

        public void CallStatic(string methodName, params object[] args)
        {
            Log("CallStatic", methodName, args);
            string[] parts = m_strClass.Split('.');
            string[] reply;
            if (parts.Length > 1 && s_dictReply.TryGetValue(parts[parts.Length - 2] + "." + methodName, out reply))
            {
                Action<float> send = null;
                send = delegate (float fDeltaTime)
                {
                    Engine.onFrame -= send;
                    GameObject go = Engine.Roots().FirstOrDefault(o => o.name == "SDKManager");
                    if (go != null) go.SendMessage(reply[0], reply[1]);
                };
                Engine.onFrame += send;
            }
        }
        public T CallStatic<T>(string methodName, params object[] args)
        {
            Log("CallStatic", methodName, args);
            return default(T);
        }

        public IntPtr GetRawClass() { return IntPtr.Zero; }
        public IntPtr GetRawObject() { return IntPtr.Zero; }

        public override string ToString() { return m_strClass + "(" + string.Join(", ", m_args) + ")"; }

        static void Log(string strCall, string methodName, object[] args)
        {
            Debug.Log("AndroidJavaObject." + strCall + " " + methodName + "(" + string.Join(", ", args) + ")");
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }

#pragma warning disable CS8981 // jvalue is the engine's name
    // A JNI argument; the stand-in keeps the object it was made from so the call can be logged.
    public struct jvalue
    {
        internal object m_obj;
        public override string ToString() { return Convert.ToString(m_obj); }
    }

    public static class AndroidJNIHelper
    {
        public static IntPtr GetMethodID(IntPtr javaClass, string methodName, string signature) { return IntPtr.Zero; }
        public static jvalue[] CreateJNIArgArray(object[] args) { return args.Select(o => new jvalue { m_obj = o }).ToArray(); }
    }

    public static class AndroidJNI
    {
        public static IntPtr CallObjectMethod(IntPtr obj, IntPtr methodID, jvalue[] args)
        {
            Debug.Log("AndroidJNI.CallObjectMethod(" + string.Join(", ", args) + ")");
            return IntPtr.Zero;
        }
    }
}
