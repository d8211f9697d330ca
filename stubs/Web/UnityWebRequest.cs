// Stand-in for UnityEngine.Networking.UnityWebRequest, WWW and WWWForm: real HTTP through HttpClient, asynchronous, so a coroutine yields until the reply is in.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine.Networking;

namespace UnityEngine.Networking
{
    public class DownloadHandler : IDisposable
    {
        internal byte[] bytes;
        public string text => bytes == null ? "" : Encoding.UTF8.GetString(bytes);
        public void Dispose() { }
    }
    public class DownloadHandlerBuffer : DownloadHandler { }

    public class UploadHandler : IDisposable
    {
        public byte[] data { get; protected set; }
        public string contentType { get; set; }
        public void Dispose() { }
    }
    public class UploadHandlerRaw : UploadHandler { public UploadHandlerRaw(byte[] data) { this.data = data; } }

    /// <summary>Done when its request is done.</summary>
    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        public UnityWebRequest webRequest { get; internal set; }
        /// <summary>
        /// Reading this goes through the request's isDone, so it can block the calling thread for
        /// up to 30 s while the reply is outstanding, whereas Unity's isDone only reports the state
        /// and never waits.
        /// </summary>
        public override bool isDone => webRequest.isDone;
    }

    /// <summary>
    /// Requests to the addresses the scripts name (the *.example hosts and api.deepl.com) go to the loopback base
    /// address in STANDIN_WEB_BASE when it is set, keeping path and query; otherwise where the code says.
    /// </summary>
    public class UnityWebRequest : IDisposable
    {
        public enum Result { InProgress, Success, ConnectionError, ProtocolError, DataProcessingError }

        static readonly HttpClient client = new HttpClient(new SocketsHttpHandler { ConnectTimeout = TimeSpan.FromSeconds(15) }) { Timeout = Timeout.InfiniteTimeSpan };
        static int inFlight;
        /// <summary>Stand-in only: requests sent and not yet answered.</summary>
        public static int InFlight => inFlight;

        public string url, method;
        public DownloadHandler downloadHandler;
        public UploadHandler uploadHandler;
        readonly CancellationTokenSource cancel = new CancellationTokenSource();
        volatile bool done;
        bool sent;
        Task task;
        int sentFrame;
        internal string reason;

        /// <summary>The reply is there from the frame after sending on (the loopback answers at once), so runs repeat
        /// exactly; a request still running then is waited for up to 30 s.</summary>
        public bool isDone => sent && UnityEngine.Time.frameCount > sentFrame && (done || task.Wait(30000) && done);
        public Result result { get; private set; } = Result.InProgress;
        public string error { get; private set; }
        public long responseCode { get; private set; }

        public UnityWebRequest(string url, string method, DownloadHandler downloadHandler, UploadHandler uploadHandler)
        {
            this.url = url; this.method = method; this.downloadHandler = downloadHandler; this.uploadHandler = uploadHandler;
        }

        /// <summary>Escapes a text for a URL query, as a form does (spaces become +).</summary>
        public static string EscapeURL(string s) => WebUtility.UrlEncode(s);
        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri, "GET", new DownloadHandlerBuffer(), null);
        public static UnityWebRequest Post(string uri, WWWForm formData)
        {
            var upload = new UploadHandlerRaw(formData.data) { contentType = formData.headers["Content-Type"] };
            return new UnityWebRequest(uri, "POST", new DownloadHandlerBuffer(), upload);
        }

        internal static string Route(string address)
        {
            string b = Environment.GetEnvironmentVariable("STANDIN_WEB_BASE");
            if (string.IsNullOrEmpty(b) || !Uri.TryCreate(address, UriKind.Absolute, out var u)) return address;
            if (!u.Host.EndsWith(".example", StringComparison.OrdinalIgnoreCase) && !u.Host.Equals("api.deepl.com", StringComparison.OrdinalIgnoreCase)) return address;
            // Unlike Unity, which sends each request to its URL as given, this rewrites it: a base
            // B with or without a trailing slash plus a request to any *.example host for
            // /LNG/PrintLNG.php?x=1 gives B/LNG/PrintLNG.php?x=1, dropping the scheme, host and
            // port of the given address.
            return b.TrimEnd('/') + u.PathAndQuery;
        }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            if (sent) throw new InvalidOperationException("UnityWebRequest has already been sent; cannot begin request");
            sent = true;
            Interlocked.Increment(ref inFlight);
            sentFrame = UnityEngine.Time.frameCount;
            task = Run();
            return new UnityWebRequestAsyncOperation { webRequest = this };
        }

        async Task Run()
        {
            try
            {
                var msg = new HttpRequestMessage(new HttpMethod(method), Route(url));
                if (uploadHandler?.data != null)
                {
                    msg.Content = new ByteArrayContent(uploadHandler.data);
                    if (uploadHandler.contentType != null) msg.Content.Headers.TryAddWithoutValidation("Content-Type", uploadHandler.contentType);
                }
                using var resp = await client.SendAsync(msg, cancel.Token).ConfigureAwait(false);
                var body = await resp.Content.ReadAsByteArrayAsync(cancel.Token).ConfigureAwait(false);
                responseCode = (long)resp.StatusCode; reason = resp.ReasonPhrase;
                if (downloadHandler != null) downloadHandler.bytes = body;
                if (responseCode >= 400) { result = Result.ProtocolError; error = "HTTP/1.1 " + responseCode + " " + reason; }
                else result = Result.Success;
            }
            catch (Exception e)
            {
                result = Result.ConnectionError;
                error = e is OperationCanceledException ? "Request aborted"
                    : e is UriFormatException || e is InvalidOperationException ? "Malformed URL"
                    : (e.InnerException as SocketException)?.SocketErrorCode is SocketError.HostNotFound or SocketError.TryAgain or SocketError.NoData ? "Cannot resolve destination host"
                    : "Cannot connect to destination host";
            }
            finally
            {
                Interlocked.Decrement(ref inFlight);
                done = true;
            }
        }

        /// <summary>Aborts a request still running, as Unity does.</summary>
        public void Dispose() { if (!done) cancel.Cancel(); downloadHandler?.Dispose(); uploadHandler?.Dispose(); }
    }
}

namespace UnityEngine
{
    /// <summary>Form fields, sent as application/x-www-form-urlencoded (UTF-8).</summary>
    public class WWWForm
    {
        readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value ?? ""));
        public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString());
        public Dictionary<string, string> headers => new Dictionary<string, string> { ["Content-Type"] = "application/x-www-form-urlencoded" };
        public byte[] data => Encoding.UTF8.GetBytes(string.Join("&", fields.Select(f => WebUtility.UrlEncode(f.Key) + "=" + WebUtility.UrlEncode(f.Value))));
    }

    /// <summary>The old WWW class: a UnityWebRequest started at once; yielding it waits until it is done.</summary>
    public class WWW : CustomYieldInstruction, IDisposable
    {
        readonly UnityWebRequest request;
        public WWW(string url) { request = UnityWebRequest.Get(url); request.SendWebRequest(); }
        public WWW(string url, WWWForm form) { request = UnityWebRequest.Post(url, form); request.SendWebRequest(); }

        public bool isDone => request.isDone;
        public override bool keepWaiting => !request.isDone;
        public string text => Finished() && request.result != UnityWebRequest.Result.ConnectionError ? request.downloadHandler.text : "";
        public string error => !request.isDone ? null
            : request.result == UnityWebRequest.Result.ConnectionError ? request.error
            : request.responseCode >= 400 ? request.responseCode + " " + request.reason : null;

        bool Finished()
        {
            if (request.isDone) return true;
            Debug.LogError("You are trying to load data from a www stream which has not completed the download yet.\nYou need to yield the download or wait until isDone returns true.");
            return false;
        }

        public void Dispose() => request.Dispose();
    }
}
