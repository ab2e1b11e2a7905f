/*
 * Tests Resource on bundles written by TestEnv.WriteBundle under streaming assets and the patch
 * folder. It covers synchronous and asynchronous loads, dependencies kept in the cache, a patch
 * taking over only at its limit version, and names no bundle holds. Each test writes its bundles,
 * then initialises with a config built from Config and Row, whose version comes back through
 * GetVersion and GetMainVersion. InitClean, AB and PatchDir are internal so that PatchUpdaterTests
 * can reach them through using static.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;
using static TestEnv;

// Asset-bundle resources through Resource, on stand-in bundles written here (prefix res_).
public class ResourceTests
{
    internal static string AB { get { return Application.streamingAssetsPath + "/AssetBundle"; } }
    internal static string PatchDir { get { return Application.persistentDataPath + "/patch"; } }

    /// <summary>
    /// Both patch files are bundles, each holding a single text asset with the given contents.
    /// </summary>
    static void WritePatch(string strPatchConfig, string strResConfig)
    {
        TestEnv.WriteBundle(PatchDir + "/PatchConfig", "Assets/Resource/PatchConfig.txt", strPatchConfig);
        TestEnv.WriteBundle(PatchDir + "/AssetBundle/resourceconfig", "Assets/Resource/resourceconfig.txt", strResConfig);
    }

    // Init with no patch in use: a patch folder that is missing leaves an earlier patch's configs
    // in place, so a patch whose limit version differs is read first (which clears them), then removed.
    internal static void InitClean(string strConfig)
    {
        // A limit of -1 matches none of the main versions used in these tests.
        WritePatch("0\t-1", Config(0));
        InitResources(strConfig);
        Directory.Delete(PatchDir, true);
    }

    static Object LoadAsync(string strRes)
    {
        bool bCalled = false;
        Object ret = null;
        // Load returns true when it takes the request, and must not call back before a frame runs.
        Assert.True(Resource.Instance.Load(strRes, o => { bCalled = true; ret = o; }));
        Assert.False(bCalled);
        // Up to ten frames are run for the callback, which receives null when the bundle cannot be
        // opened.
        for (int i = 0; i < 10 && !bCalled; ++i)
        {
            TestEnv.Frames(1);
        }
        Assert.True(bCalled);
        return ret;
    }

    [Fact]
    public void LoadsAssetsWithTheirDependencies()
    {
        TestEnv.WriteBundle(AB + "/res_common", "Assets/Res/res_common.txt", "common", "Assets/Res/res_icon.png", "");
        // res_units names res_common as its dependency (the fifth Row argument), so opening
        // res_units opens res_common as well.
        TestEnv.WriteBundle(AB + "/res_units", "Assets/Res/res_info.txt", "info",
            "Assets/Res/res_hero.prefab", "{\"name\":\"res_hero\",\"components\":[],\"children\":[{\"name\":\"hit\",\"components\":[]}]}");
        InitClean(Config(3,
            Row(0, "res_common", ResType.Other, "Assets/Res/res_common.txt|Assets/Res/res_icon.png"),
            Row(1, "res_units", ResType.Other, "Assets/Res/res_hero.prefab|Assets/Res/res_info.txt", "res_common")));

        GameObject hero = Resource.Instance.LoadProfab("Assets/Res/res_hero.prefab");
        GameObject clone = Object.Instantiate(hero);
        // Instantiate appends "(Clone)" to the prefab's name, and the child "hit" from the
        // bundle's JSON comes along.
        Assert.Equal("res_hero(Clone)", clone.name);
        Assert.NotNull(clone.transform.Find("hit"));
        Object.Destroy(clone);

        // The dependency was opened with res_units: it is served from the cache once its file is gone.
        File.Delete(AB + "/res_common");
        Assert.Equal("common", Resource.Instance.LoadText("Assets/Res/res_common.txt"));
        Assert.NotNull(Resource.Instance.LoadSprite("Assets/Res/res_icon.png"));
        // res_units itself stays cached, so the generic Load finds res_info without reopening it.
        Assert.Equal("info", Resource.Instance.Load<TextAsset>("Assets/Res/res_info.txt").text);
        Assert.Equal(3, Resource.Instance.GetMainVersion());
        // With no patch in use, both versions are the main config's 3.
        Assert.Equal(3, Resource.Instance.GetVersion());
    }

    [Fact]
    public void AsyncLoadCallsBackAfterFramesWithItsDependencyLoaded()
    {
        TestEnv.WriteBundle(AB + "/res_adep", "Assets/Res/res_adep.txt", "adep");
        TestEnv.WriteBundle(AB + "/res_async", "Assets/Res/res_async.txt", "async");
        InitClean(Config(3,
            Row(0, "res_adep", ResType.Other, "Assets/Res/res_adep.txt"),
            Row(1, "res_async", ResType.Other, "Assets/Res/res_async.txt", "res_adep"),
            Row(2, "res_nofile", ResType.Other, "Assets/Res/res_nofile.txt")));

        // res_nofile is listed but has no file, so the callback still runs, with null.
        Assert.Null(LoadAsync("Assets/Res/res_nofile.txt"));            // a bundle that fails to open
        Assert.Equal("async", ((TextAsset)LoadAsync("Assets/Res/res_async.txt")).text);
        File.Delete(AB + "/res_adep");
        // res_adep was opened as the dependency of res_async, so it is served from the cache after
        // its file is deleted.
        Assert.Equal("adep", Resource.Instance.LoadText("Assets/Res/res_adep.txt"));
    }

    [Fact]
    public void PatchOverridesOnlyAtItsLimitVersion()
    {
        // The main config is version 3; the patch is version 7 and lists res_pack again plus a
        // Script bundle, res_lua.
        string strMain = Config(3, Row(0, "res_pack", ResType.Other, "Assets/Res/res_pack.txt"),
            Row(1, "res_only", ResType.Other, "Assets/Res/res_only.txt"));
        string strPatch = Config(7, Row(0, "res_pack", ResType.Other, "Assets/Res/res_pack.txt"),
            Row(1, "res_lua", ResType.Script, "Assets/Lua/res_main.lua"));
        TestEnv.WriteBundle(AB + "/res_pack", "Assets/Res/res_pack.txt", "main");
        TestEnv.WriteBundle(AB + "/res_only", "Assets/Res/res_only.txt", "only main");
        TestEnv.WriteBundle(PatchDir + "/AssetBundle/res_pack", "Assets/Res/res_pack.txt", "patched");
        // Script bundles in a patch live under patch/Android, others under patch/AssetBundle.
        TestEnv.WriteBundle(PatchDir + "/Android/res_lua", "Assets/Lua/res_main.lua", "-- res patch");
        try
        {
            // Limit 2 differs from the main version 3, so the patch is ignored: main text and
            // version 3.
            WritePatch("7\t2\tres_pack\tres_lua", strPatch);
            InitResources(strMain);
            Assert.Equal("main", Resource.Instance.LoadText("Assets/Res/res_pack.txt"));
            Assert.Equal(3, Resource.Instance.GetVersion());

            // ReleaseAll drops the cached main bundle, so the next load reopens it from the patch,
            // the asynchronous one too, whose cached bundle the synchronous load then shares.
            WritePatch("7\t3\tres_pack\tres_lua", strPatch);
            InitResources(strMain);
            Resource.Instance.ReleaseAll();
            Assert.Equal("patched", ((TextAsset)LoadAsync("Assets/Res/res_pack.txt")).text);
            // res_only is not in the patch, so it still comes from the main bundle.
            Assert.Equal("only main", ((TextAsset)LoadAsync("Assets/Res/res_only.txt")).text);
            Assert.Equal("-- res patch", ((TextAsset)LoadAsync("Assets/Lua/res_main.lua")).text);
            Assert.Equal("patched", Resource.Instance.LoadText("Assets/Res/res_pack.txt"));
            // GetVersion reports the patch's 7 while GetMainVersion keeps the main config's 3.
            Assert.Equal(7, Resource.Instance.GetVersion());
            Assert.Equal(3, Resource.Instance.GetMainVersion());

            // A patched script bundle is listed and read from patch/Android.
            Assert.Equal("res_lua", Assert.Single(Resource.Instance.GetScriptList()).m_strABName);
            AssetBundle ab = Resource.Instance.LoadAssetBundle("res_lua");
            Assert.Equal("-- res patch", ab.LoadAsset<TextAsset>("Assets/Lua/res_main.lua").text);
        }
        finally
        {
            // Restores the main config with no patch folder, so the patched bundles cannot leak
            // into other tests.
            InitClean(strMain);
            Resource.Instance.ReleaseAll();
        }
    }

    [Fact]
    public void ANameNoBundleHoldsGivesNullAndNoAB()
    {
        InitClean(Config(3, Row(0, "res_listed", ResType.Other, "Assets/Res/res_listed.txt")));
        // CheckRes is true only for a path some configured bundle lists.
        Assert.True(Resource.Instance.CheckRes("Assets/Res/res_listed.txt"));
        Assert.False(Resource.Instance.CheckRes("Assets/Res/res_nothing.txt"));

        string strLog = Log(delegate { Assert.Null(Resource.Instance.LoadText("Assets/Res/res_nothing.txt")); });
        // An unlisted name returns null and logs "No AB" rather than throwing.
        Assert.Contains("No AB", strLog);
    }
}
