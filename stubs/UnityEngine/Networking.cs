// Stand-in for Unity's UnityWebRequest and DownloadHandlerFile: http:// and file:// URLs, blocking.
using System;
using System.IO;
using System.Net.Http;

namespace UnityEngine.Networking
{
    public class AsyncOperation
    {
        public bool isDone { get { return true; } }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
    }

    public class DownloadHandler
    {
        internal virtual void Receive(byte[] data)
        {
        }
    }

    public class DownloadHandlerFile : DownloadHandler
    {
        string path;

        public DownloadHandlerFile(string path)
        {
            this.path = path;
        }

        internal override void Receive(byte[] data)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, data);
        }
    }

    public class UnityWebRequest
    {
        /// <summary>
        /// Requests give up after ten seconds here and report the exception text as error; Unity's
        /// UnityWebRequest.timeout defaults to 0, which means no timeout.
        /// </summary>
        static HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        string url;

        public UnityWebRequest(string url)
        {
            this.url = url;
        }

        public DownloadHandler downloadHandler { get; set; }
        public bool isDone { get; private set; }
        public string error { get; private set; }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            byte[] data = Fetch(url, out string e);
            error = e;
            if (data != null)
            {
                downloadHandler?.Receive(data);
            }
            isDone = true;
            return new UnityWebRequestAsyncOperation();
        }

        public void Dispose()
        {
            downloadHandler = null;
        }

        // The body of an http:// or file:// URL; null, with the error, when there is none.
        internal static byte[] Fetch(string url, out string error)
        {
            error = null;
            try
            {
                Uri uri = new Uri(url);
                if (uri.IsFile)
                {
                    return File.ReadAllBytes(uri.LocalPath);
                }
                HttpResponseMessage response = client.GetAsync(uri).Result;
                if (response.IsSuccessStatusCode)
                {
                    return response.Content.ReadAsByteArrayAsync().Result;
                }
                error = "HTTP/1.1 " + (int)response.StatusCode + " " + response.ReasonPhrase;
            }
            catch (Exception e)
            {
                error = (e.InnerException ?? e).Message;
            }
            return null;
        }
    }
}
