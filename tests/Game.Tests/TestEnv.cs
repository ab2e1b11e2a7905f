using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.IO.Compression;
using Xunit;

// The game keeps singletons and reads the application paths in static initializers: one root
// for the whole run, set before any game class is touched, and no parallel tests.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class TestEnv
{
    public static string Root;

    [ModuleInitializer]
    internal static void Init()
    {
        Root = Path.Combine(Path.GetTempPath(), "game-tests-" + System.Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Root);
        UnityEngine.Application.rootPath = Root;
    }

    // The main Lua state, made with every wrap bound when no start has made it yet.
    public static LuaInterface.LuaState Lua()
    {
        return LuaManager.GetMainState() ?? LuaManager.CreateMainState();
    }

    // Runs frames through the engine stand-in.
    public static void Frames(int nCount, float fDelta = 0.1f)
    {
        for (int i = 0; i < nCount; ++i)
        {
            UnityEngine.Engine.RunFrame(fDelta);
        }
    }

    // A row of the packaged resource config, ResPackageConfig's table.
    public static string Row(int nID, string strAB, ResType eType, string strRes, string strDep = "", string strCRC = "0", long nSize = 0)
    {
        return string.Join("\t", nID, strAB, (int)eType, strCRC, nSize, strRes, strDep);
    }

    public static string Config(int nVersion, params string[] rows)
    {
        return "-" + nVersion + "\nint\tstring\tstring\tstring\tstring\tstring\tstring\nid\tABName\tType\tCRC\tSize\tRes\tDependent\n"
            + string.Join("\n", rows);
    }

    // Packs the resource config where Resource looks for it, then Resource.Init reads it.
    public static void InitResources(string strConfig)
    {
        WriteBundle(UnityEngine.Application.streamingAssetsPath + "/AssetBundle/resourceconfig", "Assets/Resource/resourceconfig.txt", strConfig);
        Resource.Instance.Init();
    }

    // Runs the action with the standard output captured, and gives what it wrote.
    public static string Log(Action action)
    {
        TextWriter old = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(old);
        }
        return log.ToString();
    }

    // Writes a stand-in asset bundle: a zip whose entries are (path, text or bytes) pairs.
    public static void WriteBundle(string strPath, params object[] entries)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(strPath));
        if (File.Exists(strPath))
        {
            File.Delete(strPath);
        }
        using (ZipArchive zip = ZipFile.Open(strPath, ZipArchiveMode.Create))
        {
            for (int i = 0; i + 1 < entries.Length; i += 2)
            {
                byte[] bytes = entries[i + 1] as byte[] ?? System.Text.Encoding.UTF8.GetBytes((string)entries[i + 1]);
                using (Stream s = zip.CreateEntry((string)entries[i]).Open())
                {
                    s.Write(bytes, 0, bytes.Length);
                }
            }
        }
    }
}
