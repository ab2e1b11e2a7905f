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

    // Runs frames through the engine stand-in.
    public static void Frames(int nCount, float fDelta = 0.1f)
    {
        for (int i = 0; i < nCount; ++i)
        {
            UnityEngine.Engine.RunFrame(fDelta);
        }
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
