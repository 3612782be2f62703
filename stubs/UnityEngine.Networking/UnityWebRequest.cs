// Stand-in for UnityEngine.Networking.UnityWebRequest (Unity web request module, not available here): GET of file:// addresses only; there is no network.
using System;
using System.IO;
using System.Text;

namespace UnityEngine.Networking
{
    public class DownloadHandler : IDisposable
    {
        public byte[] data { get; internal set; }
        public string text => data == null ? null : Encoding.UTF8.GetString(data);
        public void Dispose() { }
    }

    public class UnityWebRequestAsyncOperation : CustomYieldInstruction
    {
        public UnityWebRequest webRequest { get; internal set; }
        public bool isDone => webRequest.isDone;
        public override bool keepWaiting => !isDone;
    }

    public class UnityWebRequest : IDisposable
    {
        public enum Result { InProgress, Success, ConnectionError, ProtocolError, DataProcessingError }

        public UnityWebRequest(string url, string method)
        {
            this.url = url;
            this.method = method;
        }

        public string url { get; set; }
        public string method { get; set; }
        public DownloadHandler downloadHandler { get; set; } = new DownloadHandler();
        public Result result { get; private set; } = Result.InProgress;
        public string error { get; private set; }
        public bool isDone { get; private set; }

        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri, "GET");

        // The request completes at once: a local file is read, anything else fails to connect.
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            try
            {
                var uri = new Uri(url);
                // Only file addresses are read, synchronously; every other scheme ends as a
                // ConnectionError here, while Unity sends the request over the network and
                // finishes later.
                if (!uri.IsFile)
                {
                    throw new IOException("Cannot connect to destination host");
                }
                downloadHandler.data = File.ReadAllBytes(uri.LocalPath);
                result = Result.Success;
            }
            catch (Exception e) when (e is IOException || e is UriFormatException || e is UnauthorizedAccessException)
            {
                result = Result.ConnectionError;
                error = e is FileNotFoundException || e is DirectoryNotFoundException ? "Cannot open file" : e.Message;
            }
            isDone = true;
            return new UnityWebRequestAsyncOperation { webRequest = this };
        }

        public void Dispose() => downloadHandler?.Dispose();
    }
}
