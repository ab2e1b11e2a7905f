/*
 * Drives the unshown AdManager through Lua against a loopback HTTP server that serves fake
 * pictures and counts the requests for each path. LuaAds defines AdLoad, which empties the
 * manager, sets its login time to 1700000000, adds tab-separated ad records and hooks OnCompleted
 * to a global adDone counter, and AdShow, which calls GetToShowAdInfos and DownLoadPic and returns
 * GetToShowCount. Each test builds its records with Ad and calls into Lua. It then runs engine
 * frames through PumpUntilDone until adDone turns nonzero. Last, it checks the manager's lists,
 * the server's hit counts and the archive folder.
 */
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using LuaInterface;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AdManagerTests
{
    /// <summary>
    /// AdLoad resets adDone to 0 before hooking OnCompleted, so after each load the counter shows
    /// how many times completion fired for that load alone.
    /// </summary>
    const string LuaAds = @"
function AdLoad(...)
  local m = AdManager.Instance
  m:DeleteAllAdData()
  m:SetLoginTime(1700000000)
  for i, ad in ipairs({...}) do m:AddAdData(ad) end
  adDone = 0
  m.OnCompleted = function() adDone = adDone + 1 end
end
function AdShow()
  local m = AdManager.Instance
  m:GetToShowAdInfos()
  m:DownLoadPic()
  return m:GetToShowCount()
end";

    // A picture server on loopback that counts the requests per path; unknown paths get 404.
    sealed class PicServer : System.IDisposable
    {
        /// <summary>
        /// Ends with a slash, so Url + "pic/a.png" is requested as the path /pic/a.png.
        /// </summary>
        public readonly string Url;
        public readonly ConcurrentDictionary<string, int> Hits = new ConcurrentDictionary<string, int>();
        readonly HttpListener m_Listener = new HttpListener();

        public PicServer()
        {
            // Binding a listener to port 0 makes the OS pick a free port. The probe is stopped so
            // that HttpListener can take that port. HttpListener requires its prefix to end in a
            // slash, which Url does.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int nPort = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Url = "http://127.0.0.1:" + nPort + "/";
            m_Listener.Prefixes.Add(Url);
            m_Listener.Start();
            Task.Run(Serve);
        }

        /// <summary>
        /// The loop ends when Dispose stops the listener, because the pending GetContextAsync then
        /// throws and the catch returns.
        /// </summary>
        async Task Serve()
        {
            while (m_Listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = await m_Listener.GetContextAsync(); } catch { return; }
                string strPath = ctx.Request.Url.AbsolutePath;
                // The hit is counted before the status is chosen, so requests that get a 404 are
                // counted too.
                Hits.AddOrUpdate(strPath, 1, (k, n) => n + 1);
                // The body ends with the request path, so a stored file shows which request it
                // came from.
                byte[] bytes = System.Text.Encoding.ASCII.GetBytes("?PNG" + strPath); // a PNG signature
                bytes[0] = 0x89;
                // Only paths under /pic succeed; every other path gets a 404 that still carries a
                // body.
                ctx.Response.StatusCode = strPath.StartsWith("/pic") ? 200 : 404;
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
            }
        }

        /// <summary>
        /// Gives 0 for a path that was never requested.
        /// </summary>
        public int HitCount(string strPath) { int n; return Hits.TryGetValue(strPath, out n) ? n : 0; }
        public void Dispose() { m_Listener.Stop(); m_Listener.Close(); }
    }

    static LuaState Lua()
    {
        LuaState L = TestEnv.Lua();
        L.DoString(LuaAds);
        return L;
    }

    /// <summary>
    /// Fields are ID, picture URL, archive file name, text, start time and end time, joined by
    /// tabs. For example, Ad(2, u, "ad_b.png", "Second", 1699999000, 1700000500) gives
    /// "2\tu\tad_b.png\tSecond\t1699999000\t1700000500".
    /// </summary>
    static string Ad(int nID, string strUrl, string strImage, string strText, long lStart, long lEnd)
    {
        return nID + "\t" + strUrl + "\t" + strImage + "\t" + strText + "\t" + lStart + "\t" + lEnd;
    }

    /// <summary>
    /// Allows at most 500 rounds of one frame and a 10 ms sleep, so it waits at least 5 seconds. On
    /// timeout it returns quietly and the asserts that follow report the failure.
    /// </summary>
    static void PumpUntilDone(LuaState L)
    {
        for (int i = 0; i < 500 && System.Convert.ToInt32(L.DoString("return adDone")[0]) == 0; ++i)
        {
            TestEnv.Frames(1);
            System.Threading.Thread.Sleep(10);
        }
    }

    [Fact]
    public void ShowsAdsInTheirWindowFetchedOnceThenFromArchive()
    {
        LuaState L = Lua();
        AdManager mgr = AdManager.Instance;
        using (PicServer server = new PicServer())
        {
            string[] ads =
            {
                Ad(1, server.Url + "pic/a.png", "ad_a.png", "First", 1699999990, 1700000100),
                Ad(2, server.Url + "pic/b.png", "ad_b.png", "Second", 1699999000, 1700000500),
                Ad(3, server.Url + "pic/c.png", "ad_c.png", "Over", 1600000000, 1600000100),
            };
            // The second run reloads the same records after DeleteAllAdData. Because the hit
            // counts stay at 1, the pictures must come from the archive and not from the server.
            for (int nRun = 0; nRun < 2; ++nRun)
            {
                L.GetFunction("AdLoad").Call(ads[0], ads[1], ads[2]);
                Assert.Equal(2L, System.Convert.ToInt64(L.GetFunction("AdShow").Call()[0]));
                PumpUntilDone(L);

                // Exactly 1 means OnCompleted fired once for the whole load, not once for each
                // picture.
                Assert.Equal(1L, System.Convert.ToInt64(L.DoString("return adDone")[0]));
                Assert.Equal(2, mgr.AdPics.Count);
                Assert.Empty(mgr.tempUrls);
                // Fetched over HTTP on the first run only; the second run reads the archive.
                Assert.Equal(1, server.HitCount("/pic/a.png"));
                Assert.Equal(1, server.HitCount("/pic/b.png"));
                Assert.Equal(0, server.HitCount("/pic/c.png"));
                Assert.EndsWith("PNG/pic/b.png", File.ReadAllText(AdManager.PathOfArchive() + "/ad_b.png"));
            }
        }

        // The second ad's picture on a RawImage; a web view opened and closed on a panel.
        GameObject go = new GameObject("adPic");
        RawImage raw = go.AddComponent<RawImage>();
        L.DoString(@"
function AdUse(raw)
  local m = AdManager.Instance
  m:ShowUrlPic(raw, 1)
  m:AddWebview(raw, 'Second', 'http://127.0.0.1/page')
  return m:GetAdTexture(1)
end");
        // Index 1 gives the ad with the text "Second", the same index that ShowUrlPic was given.
        AdTexture at = (AdTexture)L.GetFunction("AdUse").Call(raw)[0];
        Assert.Equal("Second", at.strText);
        Assert.NotNull(at.texture);
        Assert.Same(at.texture, raw.texture);
        WebView view = go.GetComponentInChildren<WebView>();
        Assert.Equal("http://127.0.0.1/page", view.url);
        Assert.True(view.visible);

        L.DoString("AdManager.Instance:DeleteWebView() AdManager.Instance:DeleteAllAdData()");
        // The frame is needed because Destroy only queues the object. After the frame, view ==
        // null holds through Object's == operator, which treats a destroyed object as null, while
        // view.visible can still be read from the C# object.
        TestEnv.Frames(1);
        Assert.False(view.visible);
        Assert.True(view == null);
        Assert.Empty(mgr.m_lAds);
        Assert.Empty(mgr.m_lAdToShow);
        Assert.Empty(mgr.AdPics);
    }

    [Fact]
    public void FailedPictureIsLoggedAndTheOthersComplete()
    {
        LuaState L = Lua();
        AdManager mgr = AdManager.Instance;
        string strLog;
        using (PicServer server = new PicServer())
        {
            L.GetFunction("AdLoad").Call(
                Ad(1, server.Url + "gone.png", "ad_gone.png", "Gone", 1600000000, 1800000000),
                Ad(2, server.Url + "pic/d.png", "ad_d.png", "Kept", 1600000000, 1800000000));
            strLog = TestEnv.Log(delegate
            {
                // Calls BeginDown directly on the loaded list, so no time-window selection comes
                // first.
                L.DoString("local m = AdManager.Instance m:BeginDown(m.m_lAds)");
                PumpUntilDone(L);
            });
        }

        Assert.Equal(1L, System.Convert.ToInt64(L.DoString("return adDone")[0]));
        Assert.Contains("gone.png", strLog);
        Assert.Single(mgr.AdPics);
        Assert.Equal("Kept", mgr.GetAdTexture(1).strText);
        // The failed ad's index, 0, gives null, and the kept ad stays at index 1.
        Assert.Null(mgr.GetAdTexture(0));
    }
}
