// Stand-in for the Unity engine's application services (not the engine's code): Application paths
// and platform, Time, Debug (to standard output), Resources, SystemInfo, Profiling.Profiler,
// SceneManagement (one scene holding every object) and the attributes the game's files carry.
using System;
using System.Diagnostics;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor, WindowsEditor, Android }

    public enum SystemLanguage { English = 10 }

    public static class Application
    {
        // Stand-in-only: the root the paths hang from; the host sets it before the game reads them.
        public static string rootPath = System.IO.Directory.GetCurrentDirectory();
        public static string dataPath { get { return rootPath + "/Assets"; } }
        public static string streamingAssetsPath { get { return dataPath + "/StreamingAssets"; } }
        public static string persistentDataPath { get { return rootPath + "/persistent"; } }
        /// <summary>
        /// Always Android, whatever the host runs on; the engine reports the platform it actually
        /// runs on.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }
    }

    public static class Time
    {
        static readonly Stopwatch s_clock = Stopwatch.StartNew();
        public static float deltaTime { get; private set; }
        public static float time { get; private set; }
        public static float realtimeSinceStartup { get { return (float)s_clock.Elapsed.TotalSeconds; } }

        internal static void Advance(float fDelta)
        {
            deltaTime = fDelta;
            time += fDelta;
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.Out.WriteLine(message); }
        public static void LogError(object message) { Console.Out.WriteLine(message); }
        public static void LogException(Exception exception) { Console.Out.WriteLine(exception.GetType().FullName + ": " + exception.Message); }
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier { get { return Environment.MachineName; } }
    }

    public static class Resources
    {
        /// <summary>
        /// Frees nothing and is finished at once; the engine unloads the assets nothing references
        /// any more.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }
}

namespace UnityEngine.Profiling
{
    public static class Profiler
    {
        public static void BeginSample(string name) { }
        public static void EndSample() { }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public GameObject[] GetRootGameObjects() { return Engine.Roots(); }
    }

    public static class SceneManager
    {
        /// <summary>
        /// The name is ignored: every call gives the one scene that holds every object, where the
        /// engine gives an invalid scene for a name that is not loaded.
        /// </summary>
        public static Scene GetSceneByName(string name) { return new Scene(); }
    }
}
