// Stand-in for UnityEngine.Networking (UnityWebRequest) and the old WWW class: real HTTP through HttpClient
// to the address in the setting ERP_SERVER. The scheme, host and port of the URL a script built are replaced
// by it, path and query kept, so no request goes to an address that the code names.
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using UnityPlayer;

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        internal byte[] bytes = new byte[0];
        public string text => System.Text.Encoding.UTF8.GetString(bytes);
    }

    // answers come in the order the requests went out, so a screen's lists are drawn the same way each time
    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        internal static UnityWebRequestAsyncOperation last;
        internal Task task;
        UnityWebRequestAsyncOperation before = last;
        internal UnityWebRequestAsyncOperation() { last = this; }
        internal override bool done
        {
            get
            {
                if (before != null && before.done) before = null;
                return before == null && task.IsCompleted;
            }
        }
    }

    public class UnityWebRequest : IDisposable
    {
        public enum Result { InProgress, Success, ConnectionError, ProtocolError, DataProcessingError }

        static readonly HttpClient client = new HttpClient { Timeout = Timeout.InfiniteTimeSpan };
        readonly string url;
        readonly HttpMethod method;
        readonly DownloadHandler handler = new DownloadHandler();
        Result state = Result.InProgress;
        string err;

        UnityWebRequest(string url, HttpMethod method) { this.url = url; this.method = method; }

        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri, HttpMethod.Get);
        public static UnityWebRequest Head(string uri) => new UnityWebRequest(uri, HttpMethod.Head);
        public static string EscapeURL(string s) => Uri.EscapeDataString(s ?? "").Replace("%20", "+");

        public int timeout { set; internal get; }
        public Result result => state;
        public DownloadHandler downloadHandler => handler;
        public string error => err;

        public UnityWebRequestAsyncOperation SendWebRequest() => new UnityWebRequestAsyncOperation { task = Run() };

        async Task Run()
        {
            int run = Player.run;
            Interlocked.Increment(ref Player.pendingRequests);
            try
            {
                // When no timeout is set, a request gives up after 100 seconds, where Unity's
                // default of 0 means no timeout.
                using var cts = new CancellationTokenSource(timeout > 0 ? TimeSpan.FromSeconds(timeout) : TimeSpan.FromSeconds(100));
                using var response = await client.SendAsync(new HttpRequestMessage(method, Redirect(url)), cts.Token);
                handler.bytes = await response.Content.ReadAsByteArrayAsync();
                if (response.IsSuccessStatusCode) state = Result.Success;
                else { state = Result.ProtocolError; err = "HTTP/1.1 " + (int)response.StatusCode + " " + response.ReasonPhrase; }
            }
            catch (Exception e)
            {
                state = Result.ConnectionError;
                err = e is TaskCanceledException ? "Request timeout" : "Cannot connect to destination host";
            }
            finally { if (run == Player.run) Interlocked.Decrement(ref Player.pendingRequests); }
        }

        // the scheme, host and port become those of ERP_SERVER
        internal static Uri Redirect(string url)
        {
            int scheme = url.IndexOf("://", StringComparison.Ordinal);
            if (scheme < 0) throw new UriFormatException(url);
            int path = url.IndexOf('/', scheme + 3);
            return new Uri(Player.Server.TrimEnd('/') + (path < 0 ? "/" : url[path..]));
        }

        public void Dispose() { }
    }
}

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        readonly Networking.UnityWebRequest request;
        readonly Networking.UnityWebRequestAsyncOperation op;

        public WWW(string url) { request = Networking.UnityWebRequest.Get(url); op = request.SendWebRequest(); }

        public bool isDone => op.done;
        /// <summary>
        /// Progress jumps straight from 0 to 1, with no values in between.
        /// </summary>
        public float progress => isDone ? 1 : 0;
        public byte[] bytes => request.downloadHandler.bytes;
        public string error => isDone ? request.error : null;
        public void Dispose() { }
    }
}
