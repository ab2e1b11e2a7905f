/*
 * Runs HTTP GET requests on a lazily created component that survives scene loads. Each request
 * runs as a coroutine that waits for Unity's WWW download and then passes the result to the
 * caller's callback. The three WWWGet overloads differ only in what the callback receives: the WWW
 * object, the WWW plus an echoed integer, or the response text. On failure the callback gets null,
 * the error is logged and kept for GetError. The WWW is disposed right after the callback in both
 * cases.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Collections;
 
public class HttpRequest : MonoBehaviour
{
    static HttpRequest _Instance = null;

    private WWW m_WWW;
    /// <summary>
    /// Holds the most recent failure message; a later successful request doesn't clear it.
    /// </summary>
    private string m_strError = string.Empty;
 
    public static HttpRequest Instance
    {
        get
        {
            if (null == _Instance)
            {
                GameObject go = new GameObject();
                go.name = "HttpRequest";
                DontDestroyOnLoad(go);
                _Instance = go.AddComponent<HttpRequest>();
            }
            return _Instance;
        }
    }
 
    public void WWWGet(string strURL, UnityAction<WWW> call)
    {
        StartCoroutine(WWWRequest(strURL, call));
    }
 
    IEnumerator WWWRequest(string strURL, UnityAction<WWW> call)
    {
        WWW www = new WWW(strURL);
        yield return www;

        if (string.IsNullOrEmpty(www.error))
        {
            // The WWW is disposed as soon as the callback returns, so a callback must copy out any
            // text or bytes it needs rather than keep the object.
            call(www);
            www.Dispose();
        }
        else
        {
            Method.DebugLog("Http Request Error=" + www.error + ", url=" + strURL, "FF4020");
            m_strError = www.error;
            call(null);
            www.Dispose();
        }
    }

    public WWW WWWGet(string strURL, UnityAction<WWW, int> call, int nValue)
    {
        StartCoroutine(WWWRequest(strURL, call, nValue));
        // StartCoroutine runs the coroutine up to its first yield before returning, so m_WWW
        // already holds this request's WWW here. The caller can poll its progress, but the object
        // is disposed once the callback has run.
        return m_WWW;
    }
 
    IEnumerator WWWRequest(string strURL, UnityAction<WWW, int> call, int nValue)
    {
        WWW www = new WWW(strURL);
        m_WWW = www;
        yield return www;

        if (string.IsNullOrEmpty(www.error))
        {
            call(www, nValue);
            www.Dispose();
        }
        else
        {
            Method.DebugLog("Http Request Error=" + www.error + ", url=" + strURL, "FF4020");
            m_strError = www.error;
            call(null, nValue);
            www.Dispose();
        }
    }
 
    public void WWWGet(string strURL, UnityAction<string> call)
    {
        StartCoroutine(WWWRequest(strURL, call));
    }
 
    IEnumerator WWWRequest(string strURL, UnityAction<string> call)
    {
        WWW www = new WWW(strURL);
        yield return www;

        if (string.IsNullOrEmpty(www.error))
        {
            call(www.text);
            www.Dispose();
        }
        else
        {
            Method.DebugLog(string.Format("Http Request Error= {0}, url={1}", www.error, strURL), "FF4020");
            m_strError = www.error;
            call(null);
            www.Dispose();
        }
    }

    public string GetError() { return m_strError; }
}
