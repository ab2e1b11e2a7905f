/*
 * Drives PatchUpdater through its states against an HttpListener on loopback, then checks that
 * Resource loads what it saved. The constructor starts the listener on a free port, with a
 * background thread that answers each request from a temp folder and records its path. It also
 * hooks the state and download callbacks into lists. ServePatch writes the local main config and
 * the server's files. Run enters one state and pumps frames until that state calls back. Dispose
 * closes the listener, which ends the serving thread, and removes the temp download folder and any
 * saved patch folder.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;
using static ResourceTests;
using static TestEnv;

// Hot-update patching through PatchUpdater against an HTTP server on loopback that each
// test starts (files served from a temp folder; prefix pu_).
public class PatchUpdaterTests : IDisposable
{
    readonly HttpListener m_Listener = new HttpListener();
    readonly string m_strServe = Path.Combine(TestEnv.Root, "pu_server");
    /// <summary>
    /// Concurrent because Serve enqueues on its own thread while the test thread counts and
    /// filters.
    /// </summary>
    readonly ConcurrentQueue<string> m_Requests = new ConcurrentQueue<string>();
    /// <summary>
    /// Filled in pairs by the state callback: state number, then its return code, so Run reads
    /// index 0 and 1.
    /// </summary>
    readonly List<int> m_States = new List<int>();
    /// <summary>
    /// One { total, current } pair per download callback; the test reads only the last.
    /// </summary>
    readonly List<float[]> m_Progress = new List<float[]>();
    readonly string m_strURL;

    public PatchUpdaterTests()
    {
        // HttpListener prefixes must end in '/', hence the slash added to the URL.
        m_strURL = "http://127.0.0.1:" + FreePort();
        m_Listener.Prefixes.Add(m_strURL + "/");
        m_Listener.Start();
        new Thread(Serve) { IsBackground = true }.Start();

        // Leftover server files or downloaded bundles from an earlier run would change the request
        // counts, since DownloadPatch reuses bundles already in the temp folder.
        DeleteDir(m_strServe);
        DeleteDir(PatchUpdater.DownloadTempPath);
        PatchUpdater.Instance.SetURL(m_strURL);
        PatchUpdater.Instance.SetStateCallback((nState, nRet) => { m_States.Add(nState); m_States.Add(nRet); });
        PatchUpdater.Instance.SetDownloadCallback((fTotal, fCurr) => m_Progress.Add(new[] { fTotal, fCurr }));
    }

    public void Dispose()
    {
        // Closing the listener makes the blocked GetContext throw, which ends Serve.
        m_Listener.Close();
        DeleteDir(PatchUpdater.DownloadTempPath);
        if (Directory.Exists(PatchDir))
        {
            // InitClean with an empty version-4 config deletes the patch folder, so later tests
            // start without a saved patch.
            InitClean(Config(4));
        }
        Resource.Instance.ReleaseAll();
    }

    static void DeleteDir(string strDir)
    {
        if (Directory.Exists(strDir))
        {
            Directory.Delete(strDir, true);
        }
    }

    static int FreePort()
    {
        // Binding port 0 makes the system pick a free port; it is read and released, then reused
        // for the listener or as a port where nothing listens.
        TcpListener t = new TcpListener(IPAddress.Loopback, 0);
        t.Start();
        int nPort = ((IPEndPoint)t.LocalEndpoint).Port;
        t.Stop();
        return nPort;
    }

    void Serve()
    {
        try
        {
            while (true)
            {
                HttpListenerContext ctx = m_Listener.GetContext();
                // The URL path maps onto a file under m_strServe; each request is recorded before
                // it is answered, and missing files get 404.
                string strPath = ctx.Request.Url.AbsolutePath.TrimStart('/');
                m_Requests.Enqueue(strPath);
                string strFile = Path.Combine(m_strServe, strPath);
                if (File.Exists(strFile))
                {
                    byte[] bytes = File.ReadAllBytes(strFile);
                    ctx.Response.ContentLength64 = bytes.Length;
                    ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                }
                else
                {
                    ctx.Response.StatusCode = 404;
                }
                ctx.Response.Close();
            }
        }
        catch (Exception)
        {
            // The listener was closed.
        }
    }

    // Serves the patch: pu_ui changed, pu_old unchanged, pu_new new (or, bSizeWrong, only pu_new
    // listed one byte longer than served). The local main config lists pu_ui and pu_old.
    long ServePatch(bool bSizeWrong = false)
    {
        // Local config is version 4 with pu_ui at checksum c1 and pu_old at c9. The served
        // version-5 config changes pu_ui to c2, keeps pu_old, and adds pu_new, so two bundles make
        // up the patch.
        InitClean(Config(4, Row(0, "pu_ui", ResType.Other, "Assets/Pu/pu_ui.txt", "", "c1", 1),
            Row(1, "pu_old", ResType.Other, "Assets/Pu/pu_old.txt", "", "c9", 1)));
        TestEnv.WriteBundle(m_strServe + "/AssetBundle/pu_ui", "Assets/Pu/pu_ui.txt", "patched ui");
        TestEnv.WriteBundle(m_strServe + "/AssetBundle/pu_old", "Assets/Pu/pu_old.txt", "old");
        TestEnv.WriteBundle(m_strServe + "/AssetBundle/pu_new", "Assets/Pu/pu_new.txt", "new");
        long nUI = new FileInfo(m_strServe + "/AssetBundle/pu_ui").Length;
        // With bSizeWrong, pu_new is listed one byte longer than the file served, so no download
        // can match its size.
        long nNew = new FileInfo(m_strServe + "/AssetBundle/pu_new").Length + (bSizeWrong ? 1 : 0);
        string strConfig = bSizeWrong
            ? Config(5, Row(0, "pu_new", ResType.Other, "Assets/Pu/pu_new.txt", "", "c3", nNew))
            : Config(5, Row(0, "pu_ui", ResType.Other, "Assets/Pu/pu_ui.txt", "", "c2", nUI),
                Row(1, "pu_old", ResType.Other, "Assets/Pu/pu_old.txt", "", "c9", 1),
                Row(2, "pu_new", ResType.Other, "Assets/Pu/pu_new.txt", "", "c3", nNew));
        TestEnv.WriteBundle(m_strServe + "/AssetBundle/resourceconfig", "Assets/Resource/resourceconfig.txt", strConfig);
        TestEnv.WriteBundle(m_strServe + "/PatchConfig", "Assets/Resource/PatchConfig.txt", "5\t4\tpu_ui\tpu_new");
        // The expected total the list state reports: both bundle sizes normally, or only the
        // listed (wrong) pu_new size.
        return bSizeWrong ? nNew : nUI + nNew;
    }

    // Enters the state and runs frames (up to 5 s) until the state callback reports; returns its StateRet.
    StateRet Run(PatchUpdaterState eState)
    {
        m_States.Clear();
        // Setting End and running a frame first leaves the previous state, so entering eState
        // starts it afresh even when it is the same state.
        PatchUpdater.Instance.SetState((int)PatchUpdaterState.End);
        TestEnv.Frames(1);
        PatchUpdater.Instance.SetState((int)eState);
        // 500 rounds of a 10 ms sleep is about the 5 s limit; the first reported pair must belong
        // to this state.
        for (int i = 0; i < 500 && m_States.Count == 0; ++i)
        {
            TestEnv.Frames(1, 0.01f);
            Thread.Sleep(10);
        }
        Assert.True(m_States.Count > 0, eState + " never called back");
        Assert.Equal((int)eState, m_States[0]);
        return (StateRet)m_States[1];
    }

    [Fact]
    public void ChecksDownloadsAndSavesAPatchThatResourceThenUses()
    {
        long nTotal = ServePatch();

        Assert.Equal(StateRet.OK, Run(PatchUpdaterState.CheckVersion));
        Assert.Equal(5, PatchUpdater.Instance.GetPatchVersion());

        Assert.Equal(StateRet.OK, Run(PatchUpdaterState.GetPatchList));
        // pu_old keeps checksum c9, so only pu_ui and pu_new are counted.
        Assert.Equal(2, PatchUpdater.Instance.GetPatchCount());
        Assert.Equal(nTotal, PatchUpdater.Instance.GetPatchTotalSize());

        Assert.Equal(StateRet.OK, Run(PatchUpdaterState.DownloadPatch));
        // Sorted, so the order the bundles were fetched in does not matter; pu_old is never
        // requested.
        Assert.Equal(new[] { "AssetBundle/pu_new", "AssetBundle/pu_ui" }, m_Requests.Where(s => s.StartsWith("AssetBundle/pu_")).OrderBy(s => s));
        Assert.Equal(new float[] { nTotal, nTotal }, m_Progress.Last());
        string strTemp = PatchUpdater.DownloadTempPath + "/AssetBundle/pu_ui";
        Assert.True(File.Exists(strTemp));
        // Beside each downloaded bundle, an _info.txt holds its checksum and byte length,
        // tab-separated.
        Assert.Equal("c2\t" + new FileInfo(strTemp).Length, File.ReadAllText(strTemp + "_info.txt"));

        // A new session finds both bundles in the temp folder: nothing is fetched, and they are saved.
        int nRequests = m_Requests.Count;
        Assert.Equal(StateRet.OK, Run(PatchUpdaterState.CheckVersion));
        Assert.Equal(StateRet.OK, Run(PatchUpdaterState.GetPatchList));
        Assert.Equal(StateRet.OK, Run(PatchUpdaterState.DownloadPatch));
        // Only two more requests reach the server, so neither bundle is downloaded again.
        Assert.Equal(nRequests + 2, m_Requests.Count);

        Assert.Equal(StateRet.OK, Run(PatchUpdaterState.SavePatchFile));
        Assert.False(Directory.Exists(PatchUpdater.DownloadTempPath));
        Assert.True(File.Exists(PatchDir + "/PatchConfig"));

        // Init reads the saved patch; ReleaseAll drops cached bundles so the loads open the
        // patched files.
        Resource.Instance.Init();
        Resource.Instance.ReleaseAll();
        Assert.Equal("patched ui", Resource.Instance.LoadText("Assets/Pu/pu_ui.txt"));
        Assert.Equal("new", Resource.Instance.LoadText("Assets/Pu/pu_new.txt"));
        Assert.Equal(5, Resource.Instance.GetVersion());
    }

    [Fact]
    public void ABundleOfTheWrongSizeIsFetchedAgainUntilDownloadError()
    {
        ServePatch(true);
        Assert.Equal(StateRet.OK, Run(PatchUpdaterState.CheckVersion));
        Assert.Equal(StateRet.OK, Run(PatchUpdaterState.GetPatchList));

        Assert.Equal(StateRet.DownloadError, Run(PatchUpdaterState.DownloadPatch));
        // The wrong-sized bundle is requested five times before the state gives up with
        // DownloadError, and no partial file is kept.
        Assert.Equal(5, m_Requests.Count(s => s == "AssetBundle/pu_new"));
        Assert.False(File.Exists(PatchUpdater.DownloadTempPath + "/AssetBundle/pu_new"));
    }

    [Fact]
    public void NothingListeningGivesDownloadErrorWithTheErrorText()
    {
        string strDead = "http://127.0.0.1:" + FreePort();
        PatchUpdater.Instance.SetURL(strDead);
        string strLog = Log(delegate { Assert.Equal(StateRet.DownloadError, Run(PatchUpdaterState.CheckVersion)); });
        string strError = PatchUpdater.Instance.GetError();
        Assert.False(string.IsNullOrEmpty(strError));
        // The logged error carries GetError's text and the first URL requested, which is the base
        // URL plus /PatchConfig.
        Assert.Contains("Http Request Error=" + strError + ", url=" + strDead + "/PatchConfig", strLog);
    }
}
