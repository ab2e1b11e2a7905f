// Stand-in for the Unity engine's WWW (not the engine's code): a real HTTP GET run in the background
// with HttpClient. A connection failure or an error status sets error.
using System;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : IDisposable
    {
        static readonly HttpClient s_client = new HttpClient();
        readonly CancellationTokenSource m_cancel = new CancellationTokenSource();
        long m_nReceived, m_nLength = -1;
        volatile bool m_bDone;

        public WWW(string url) { Task.Run(() => Get(url)); }

        public bool isDone { get { return m_bDone; } }
        public float progress
        {
            get
            {
                if (m_bDone) return 1f;
                long n = Interlocked.Read(ref m_nLength);
                return n > 0 ? (float)Interlocked.Read(ref m_nReceived) / n : 0f;
            }
        }
        public byte[] bytes { get; private set; } = new byte[0];
        public string text { get { return Encoding.UTF8.GetString(bytes); } }
        public string error { get; private set; }

        public void Dispose() { m_cancel.Cancel(); }

        async Task Get(string url)
        {
            try
            {
                using var resp = await s_client.GetAsync(url, HttpCompletionOption.ResponseHeadersRead, m_cancel.Token);
                if (!resp.IsSuccessStatusCode)
                {
                    error = (int)resp.StatusCode + " " + resp.ReasonPhrase;
                    return;
                }
                Interlocked.Exchange(ref m_nLength, resp.Content.Headers.ContentLength ?? -1);
                using var s = await resp.Content.ReadAsStreamAsync(m_cancel.Token);
                var ms = new System.IO.MemoryStream();
                var buf = new byte[81920];
                int n;
                while ((n = await s.ReadAsync(buf, m_cancel.Token)) > 0)
                {
                    ms.Write(buf, 0, n);
                    Interlocked.Add(ref m_nReceived, n);
                }
                bytes = ms.ToArray();
            }
            catch (Exception e)
            {
                error = e is HttpRequestException h && h.InnerException != null ? h.InnerException.Message : e.Message;
            }
            finally { m_bDone = true; }
        }
    }
}
