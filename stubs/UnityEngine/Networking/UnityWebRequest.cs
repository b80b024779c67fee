// Stand-in for UnityEngine.Networking.UnityWebRequest (Unity is not available here): real HTTP
// through HttpClient, file:// from disk, finished on the main thread inside Engine.Tick.
using System;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class UnityWebRequest : IDisposable
    {
        static readonly HttpClient _client = new HttpClient();

        readonly CancellationTokenSource _cancel = new CancellationTokenSource();
        AsyncOperation _operation;
        long _contentLength;

        public string url { get; set; }
        public string method { get; set; }
        public DownloadHandler downloadHandler { get; set; }
        public UploadHandler uploadHandler { get; set; }
        public long responseCode { get; private set; }
        public string error { get; private set; }
        public bool isError { get; private set; }
        public bool isDone { get { return _operation != null && _operation.isDone; } }
        public ulong downloadedBytes { get; private set; }
        public float downloadProgress { get { return isDone ? 1f : _contentLength > 0 ? (float)downloadedBytes / _contentLength : 0f; } }

        public UnityWebRequest(string url, string method, DownloadHandler downloadHandler, UploadHandler uploadHandler)
        {
            this.url = url;
            this.method = method;
            this.downloadHandler = downloadHandler;
            this.uploadHandler = uploadHandler;
        }

        public static UnityWebRequest Get(string uri) { return new UnityWebRequest(uri, "GET", new DownloadHandlerBuffer(), null); }
        public static UnityWebRequest GetTexture(string uri) { return new UnityWebRequest(uri, "GET", new DownloadHandlerTexture(), null); }
        /// <summary>
        /// audioType is ignored here, while Unity uses it to pick the decoder for the clip.
        /// </summary>
        public static UnityWebRequest GetAudioClip(string uri, AudioType audioType) { return new UnityWebRequest(uri, "GET", new DownloadHandlerAudioClip(uri), null); }

        // The only caller passes version 0: the bundle is not cached; crc 0 means no check.
        public static UnityWebRequest GetAssetBundle(string uri, uint version, uint crc)
        {
            // The version is dropped here, so nothing is cached even for a nonzero version, unlike
            // Unity, which caches a bundle under any version above 0.
            return new UnityWebRequest(uri, "GET", new DownloadHandlerAssetBundle(uri, null, crc), null);
        }

        public static UnityWebRequest GetAssetBundle(string uri, Hash128 hash, uint crc)
        {
            return new UnityWebRequest(uri, "GET", new DownloadHandlerAssetBundle(uri, hash, crc), null);
        }

        public AsyncOperation Send()
        {
            if (_operation != null) return _operation;
            _operation = new AsyncOperation();
            byte[] cached = downloadHandler != null ? downloadHandler.FromCache() : null;
            // A cached body finishes inside Send itself, so isDone is already true when Send
            // returns.
            if (cached != null) Finish(0, cached, null);
            else Task.Run(Run);
            return _operation;
        }

        async Task Run()
        {
            long code = 0;
            byte[] data = null;
            string failure = null;
            try
            {
                if (url.StartsWith("file://"))
                {
                    data = File.ReadAllBytes(url.Substring("file://".Length));
                }
                else
                {
                    HttpRequestMessage message = new HttpRequestMessage(new HttpMethod(method), url);
                    if (uploadHandler != null) message.Content = new ByteArrayContent(uploadHandler.data);
                    using (HttpResponseMessage response = await _client.SendAsync(message, HttpCompletionOption.ResponseHeadersRead, _cancel.Token))
                    {
                        code = (long)response.StatusCode;
                        _contentLength = response.Content.Headers.ContentLength ?? 0;
                        MemoryStream body = new MemoryStream();
                        using (Stream stream = await response.Content.ReadAsStreamAsync(_cancel.Token))
                        {
                            byte[] buffer = new byte[16384];
                            int read;
                            while ((read = await stream.ReadAsync(buffer, 0, buffer.Length, _cancel.Token)) > 0)
                            {
                                body.Write(buffer, 0, read);
                                downloadedBytes += (ulong)read;
                            }
                        }
                        data = body.ToArray();
                    }
                }
            }
            catch (OperationCanceledException) { failure = "Request aborted"; }
            catch (Exception e) { failure = e is FileNotFoundException || e is DirectoryNotFoundException ? "Cannot read file: " + e.Message : "Cannot connect to destination host: " + e.Message; }
            Engine.Post(() => Finish(code, data, failure));
        }

        void Finish(long code, byte[] data, string failure)
        {
            responseCode = code;
            if (data != null) downloadedBytes = (ulong)data.Length;
            if (failure == null && downloadHandler != null && code < 400) failure = downloadHandler.Receive(data);
            else if (downloadHandler != null && data != null) downloadHandler.ReceiveBody(data);
            if (failure != null)
            {
                isError = true;
                error = failure;
            }
            else if (code >= 400)
            {
                // Only the status code goes into error, without the reason phrase that Unity puts
                // after it.
                error = "HTTP/1.1 " + code;
            }
            _operation.progress = 1f;
            _operation.isDone = true;
        }

        public void Abort() { _cancel.Cancel(); }

        /// <summary>
        /// The handlers are left alone here, whereas Unity by default disposes them along with the
        /// request.
        /// </summary>
        public void Dispose() { _cancel.Dispose(); }
    }
}
