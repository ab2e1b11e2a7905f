using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One ad: its picture and text, shown while the server time lies in [lStartTime, lEndTime] (seconds).
/// </summary>
public class GameAdInfo
{
    public int nID;
    public string strUrl;
    public string strImageName;
    public string strText;
    public long lStartTime;
    public long lEndTime;
}

/// <summary>
/// A fetched ad picture with the index of its ad in the list that was fetched.
/// </summary>
public class AdTexture
{
    public Texture texture;
    public string strName;
    public int nIndex;
    public string strText;
    public string strImageName;
}

/// <summary>
/// In-game ads: keeps the ads the scripts feed, picks those to show by server time, fetches their
/// pictures (archive first, then HTTP) and shows them, and opens a web view for an ad's page.
/// </summary>
public class AdManager : MonoBehaviour
{
    private static AdManager _Instance = null;

    public List<GameAdInfo> m_lAds = new List<GameAdInfo>();
    public List<GameAdInfo> m_lAdToShow = new List<GameAdInfo>();
    public List<AdTexture> AdPics = new List<AdTexture>();
    public List<string> tempUrls = new List<string>();
    public System.Action OnCompleted;
    public bool _isAd = false;
    public string strAdTime = string.Empty;

    private long m_lLoginTime = 0;
    private float m_fLoginRealTime = 0;
    private WebView m_WebView = null;

    /// <summary>
    /// Built on first access on a GameObject that survives scene loads.
    /// </summary>
    public static AdManager Instance
    {
        get
        {
            if (null == _Instance)
            {
                GameObject go = new GameObject();
                go.name = "AdManager";
                DontDestroyOnLoad(go);
                _Instance = go.AddComponent<AdManager>();
            }
            return _Instance;
        }
    }

    public static string PathOfArchive()
    {
        return Application.persistentDataPath + "/AdArchive";
    }

    public void SetLoginTime(long lTime)
    {
        m_lLoginTime = lTime;
        m_fLoginRealTime = Time.realtimeSinceStartup;
    }

    public long GetServerTimeSecond()
    {
        return m_lLoginTime + (long)(Time.realtimeSinceStartup - m_fLoginRealTime);
    }

    public void WriteAllBytes(string strPath, byte[] bytes)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(strPath));
        File.WriteAllBytes(strPath, bytes);
    }

    /// <summary>
    /// One ad per call, tab-separated: id, picture URL, image name, text, start time, end time.
    /// </summary>
    public void AddAdData(string strContent)
    {
        string[] arr = strContent.Split('\t');
        if (arr.Length < 6)
        {
            Method.DebugLog("AddAdData Error! content = " + strContent, "FF0000");
            return;
        }

        GameAdInfo info = new GameAdInfo();
        info.nID = int.Parse(arr[0]);
        info.strUrl = arr[1];
        info.strImageName = arr[2];
        info.strText = arr[3];
        info.lStartTime = long.Parse(arr[4]);
        info.lEndTime = long.Parse(arr[5]);
        m_lAds.Add(info);
    }

    public void DeleteAllAdData()
    {
        m_lAds.Clear();
        m_lAdToShow.Clear();
        AdPics.Clear();
    }

    public void GetToShowAdInfos()
    {
        m_lAdToShow.Clear();
        long lNow = GetServerTimeSecond();
        for (int i = 0; i < m_lAds.Count; ++i)
        {
            if (m_lAds[i].lStartTime <= lNow && lNow <= m_lAds[i].lEndTime)
            {
                m_lAdToShow.Add(m_lAds[i]);
            }
        }
    }

    public int GetToShowCount()
    {
        return m_lAdToShow.Count;
    }

    public void DownLoadPic()
    {
        BeginDown(m_lAdToShow);
    }

    /// <summary>
    /// Every URL is listed in tempUrls before any fetch starts, since a picture kept in the
    /// archive finishes at once; OnCompleted runs when the last one is done, failed ones included.
    /// </summary>
    public void BeginDown(List<GameAdInfo> ga)
    {
        List<GameAdInfo> lList = new List<GameAdInfo>(ga);
        for (int i = 0; i < lList.Count; ++i)
        {
            tempUrls.Add(lList[i].strUrl);
        }

        if (lList.Count == 0)
        {
            if (OnCompleted != null) OnCompleted();
            return;
        }

        for (int i = 0; i < lList.Count; ++i)
        {
            RunWork(DownOne(lList[i], i));
        }
    }

    /// <summary>
    /// A picture fetched over HTTP is kept in the archive, where the next fetch finds it.
    /// </summary>
    IEnumerator DownOne(GameAdInfo info, int nIndex)
    {
        string strFile = PathOfArchive() + "/" + info.strImageName;
        bool bArchived = File.Exists(strFile);
        byte[] bytes = null;
        if (bArchived)
        {
            bytes = File.ReadAllBytes(strFile);
        }
        else
        {
            WWW www = new WWW(info.strUrl);
            yield return www;

            if (string.IsNullOrEmpty(www.error))
            {
                bytes = www.bytes;
            }
            else
            {
                Method.DebugLog("AdManager DownLoad Error=" + www.error + ", url=" + info.strUrl, "FF4020");
            }
            www.Dispose();
        }

        if (bytes != null)
        {
            if (!bArchived)
            {
                WriteAllBytes(strFile, bytes);
            }
            Texture2D tex = new Texture2D(2, 2);
            tex.LoadImage(bytes);
            tex.name = info.strImageName;
            CallBack(tex, info.strUrl, nIndex, info.strText, info.strImageName);
        }

        tempUrls.Remove(info.strUrl);
        if (tempUrls.Count == 0 && OnCompleted != null)
        {
            OnCompleted();
        }
    }

    public void CallBack(Texture t, string name, int index, string text, string imageName)
    {
        AdTexture at = new AdTexture();
        at.texture = t;
        at.strName = name;
        at.nIndex = index;
        at.strText = text;
        at.strImageName = imageName;
        AdPics.Add(at);
    }

    /// <summary>
    /// The picture of the ad at that index of the last fetch; null when it has none.
    /// </summary>
    public AdTexture GetAdTexture(int nIndex)
    {
        for (int i = 0; i < AdPics.Count; ++i)
        {
            if (AdPics[i].nIndex == nIndex)
            {
                return AdPics[i];
            }
        }
        return null;
    }

    public void ShowUrlPic(Component c, int nIndex)
    {
        RawImage raw = c.GetComponent<RawImage>();
        AdTexture at = GetAdTexture(nIndex);
        if (raw != null && at != null)
        {
            raw.texture = at.texture;
        }
    }

    public void RunWork(IEnumerator ie)
    {
        StartCoroutine(ie);
    }

    /// <summary>
    /// Opens one web view under the component showing the URL, closing any open one first; the
    /// text goes to the component's Text, if it has one.
    /// </summary>
    public void AddWebview(Component c, string text, string url)
    {
        DeleteWebView();

        Text t = c.GetComponentInChildren<Text>();
        if (t != null)
        {
            t.text = text;
        }

        GameObject go = new GameObject("WebView");
        go.transform.SetParent(c.transform, false);
        m_WebView = go.AddComponent<WebView>();
        m_WebView.LoadURL(url);
        m_WebView.SetVisibility(true);
    }

    public void DeleteWebView()
    {
        if (m_WebView != null)
        {
            m_WebView.SetVisibility(false);
            Destroy(m_WebView.gameObject);
            m_WebView = null;
        }
    }
}
