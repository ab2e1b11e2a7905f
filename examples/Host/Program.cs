// The host's part, which the engine plays when it opens the game's scene: the application root,
// the packaged bundles made from the plain files beside this one, a GameObject with GameStart,
// and a fixed number of frames.
using System;
using System.IO;
using System.IO.Compression;
using UnityEngine;

static class Program
{
    static int Main()
    {
        Application.rootPath = Path.Combine(Path.GetTempPath(), "game-host");
        if (Directory.Exists(Application.rootPath))
        {
            Directory.Delete(Application.rootPath, true);
        }

        Bundle(Application.streamingAssetsPath + "/AssetBundle/resourceconfig", "Assets/Resource/resourceconfig.txt", "resourceconfig.txt");
        Bundle(Application.streamingAssetsPath + "/Android/lua_main", "Assets/Lua/main.lua", "main.lua");

        GameObject go = new GameObject();
        go.name = "GameStart";
        go.AddComponent<GameStart>();

        for (int i = 0; i < 60; ++i)
        {
            Engine.RunFrame(1.0f / 30.0f);
        }
        return 0;
    }

    // A stand-in asset bundle: a zip archive holding one asset under its path.
    static void Bundle(string strPath, string strAsset, string strFile)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(strPath));
        using (ZipArchive zip = ZipFile.Open(strPath, ZipArchiveMode.Create))
        {
            zip.CreateEntryFromFile(Path.Combine(AppContext.BaseDirectory, strFile), strAsset);
        }
    }
}
