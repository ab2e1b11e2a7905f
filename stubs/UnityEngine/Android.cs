// Stand-in for the Unity engine's Android device bridge (not the engine's code): AndroidJavaClass,
// AndroidJavaObject, AndroidJNI, AndroidJNIHelper. There is no phone and no Java VM here: nothing
// is called, each call is logged through Debug.Log and returns the default value. The SDK's replies
// reach the game as on the device, by SendMessage to the SDKManager object.
using System;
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

        public void CallStatic(string methodName, params object[] args) { Log("CallStatic", methodName, args); }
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
