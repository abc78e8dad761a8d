// Stand-in for Unity's web requests (WWW, UnityEngine.Networking.UnityWebRequest): real HTTP
// requests. The setting BREAKPRO_SERVER (such as http://127.0.0.1:8080), when present, takes the
// place of every URL's scheme and host, so that the servers the game names are looked for here.
using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : IDisposable
    {
        internal byte[] abBody;
        internal string sError;
        readonly Task tRequest;

        // As in Unity, the request runs in the background until isDone.
        public WWW(string sUrl)
        {
            tRequest = Task.Run(() => WebFetch.Get(sUrl, out abBody, out sError, out int iStatus));
        }

        public bool isDone { get { return tRequest.IsCompleted; } }
        /// <summary>
        /// Only 0 or 1 here, while Unity reports the fraction downloaded so far.
        /// </summary>
        public float progress { get { return isDone ? 1f : 0f; } }
        public string error { get { return sError; } }
        public byte[] bytes { get { return abBody ?? new byte[0]; } }
        public int bytesDownloaded { get { return bytes.Length; } }

        // Releases the downloaded body.
        public void Dispose()
        {
            abBody = null;
        }

        public static string EscapeURL(string sText)
        {
            return Uri.EscapeDataString(sText);
        }
    }

    internal static class WebFetch
    {
        internal static string Redirect(string sUrl)
        {
            string sServer = Environment.GetEnvironmentVariable("BREAKPRO_SERVER");
            if (string.IsNullOrEmpty(sServer))
            {
                return sUrl;
            }
            Uri uriOriginal = new Uri(sUrl);
            return sServer.TrimEnd('/') + uriOriginal.PathAndQuery;
        }

        // iStatus is the HTTP status, or 0 when no server answered.
        internal static void Get(string sUrl, out byte[] abBody, out string sError, out int iStatus)
        {
            abBody = null;
            sError = null;
            iStatus = 0;
            try
            {
                HttpWebRequest hwrRequest = (HttpWebRequest)WebRequest.Create(Redirect(sUrl));
                hwrRequest.Timeout = 30000;
                using (HttpWebResponse hwrResponse = (HttpWebResponse)hwrRequest.GetResponse())
                {
                    iStatus = (int)hwrResponse.StatusCode;
                    abBody = ReadAll(hwrResponse.GetResponseStream());
                }
            }
            catch (WebException e)
            {
                HttpWebResponse hwrResponse = e.Response as HttpWebResponse;
                if (hwrResponse != null)
                {
                    iStatus = (int)hwrResponse.StatusCode;
                    abBody = ReadAll(hwrResponse.GetResponseStream());
                    sError = iStatus + " " + hwrResponse.StatusDescription;
                    hwrResponse.Close();
                }
                else
                {
                    sError = e.Message;
                }
            }
            catch (Exception e)
            {
                sError = e.Message;
            }
        }

        static byte[] ReadAll(Stream sData)
        {
            using (MemoryStream msBody = new MemoryStream())
            {
                sData.CopyTo(msBody);
                return msBody.ToArray();
            }
        }
    }
}

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        public string text { get; internal set; }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        internal Task tRequest;
        public override bool isDone { get { return tRequest.IsCompleted; } }
    }

    public class UnityWebRequest
    {
        string sUrl;
        int iStatus;

        public string error { get; private set; }
        public DownloadHandler downloadHandler { get; private set; } = new DownloadHandler();
        /// <summary>
        /// Also true here while the request is still running, unlike Unity.
        /// </summary>
        public bool isNetworkError { get { return iStatus == 0; } }
        public bool isHttpError { get { return iStatus >= 400; } }

        public static UnityWebRequest Get(string sUrl)
        {
            return new UnityWebRequest { sUrl = sUrl };
        }

        // The request runs in the background; a coroutine waits for the operation.
        public UnityWebRequestAsyncOperation Send()
        {
            return new UnityWebRequestAsyncOperation { tRequest = Task.Run(() => Fetch()) };
        }

        void Fetch()
        {
            byte[] abBody;
            string sError;
            WebFetch.Get(sUrl, out abBody, out sError, out iStatus);
            error = sError;
            downloadHandler.text = abBody == null ? string.Empty : System.Text.Encoding.UTF8.GetString(abBody);
        }
    }
}
