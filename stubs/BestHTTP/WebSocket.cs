// Stand-in for BestHTTP's WebSocket over System.Net.WebSockets.ClientWebSocket. Its events reach
// the project on the main thread, inside Engine.Tick.
using System;
using System.IO;
using System.Net.WebSockets;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;

namespace BestHTTP
{
    public sealed class Credentials { }

    public sealed class HTTPProxy
    {
        public Uri Address { get; private set; }
        public Credentials Credentials { get; private set; }

        /// <summary>
        /// isTransparent is dropped, unlike BestHTTP's HTTPProxy, which keeps it as IsTransparent.
        /// </summary>
        public HTTPProxy(Uri address, Credentials credentials, bool isTransparent)
        {
            Address = address;
            Credentials = credentials;
        }
    }

    public sealed class HTTPRequest
    {
        public HTTPProxy Proxy { get; set; }
    }

    public static class HTTPManager
    {
        public static TimeSpan ConnectTimeout = TimeSpan.FromSeconds(20);
        public static TimeSpan RequestTimeout = TimeSpan.FromSeconds(60);
        public static HTTPProxy Proxy;
    }
}

namespace BestHTTP.WebSocket
{
    public delegate void OnWebSocketOpenDelegate(WebSocket webSocket);
    public delegate void OnWebSocketMessageDelegate(WebSocket webSocket, string message);
    public delegate void OnWebSocketBinaryDelegate(WebSocket webSocket, byte[] data);
    public delegate void OnWebSocketClosedDelegate(WebSocket webSocket, UInt16 code, string message);
    public delegate void OnWebSocketErrorDelegate(WebSocket webSocket, Exception ex);

    public sealed class WebSocket
    {
        readonly Uri _uri;
        ClientWebSocket _socket;
        readonly object _sendLock = new object();
        Task _sending = Task.CompletedTask;
        volatile bool _open;
        bool _closing;

        public event OnWebSocketOpenDelegate OnOpen;
        public event OnWebSocketMessageDelegate OnMessage;
        public event OnWebSocketBinaryDelegate OnBinary;
        public event OnWebSocketClosedDelegate OnClosed;
        public event OnWebSocketErrorDelegate OnError;

        public HTTPRequest InternalRequest { get; private set; }
        public bool IsOpen { get { return _open; } }

        public WebSocket(Uri uri)
        {
            _uri = uri;
            InternalRequest = new HTTPRequest();
        }

        public void Open()
        {
            _socket = new ClientWebSocket();
            _closing = false;
            ClientWebSocket socket = _socket;
            Task.Run(async () =>
            {
                try
                {
                    // Only ConnectTimeout applies here; neither HTTPManager.Proxy nor
                    // InternalRequest.Proxy is used to connect, while BestHTTP routes the
                    // connection through a proxy that is set.
                    using (CancellationTokenSource timeout = new CancellationTokenSource(BestHTTP.HTTPManager.ConnectTimeout))
                        await socket.ConnectAsync(_uri, timeout.Token);
                }
                catch (Exception e)
                {
                    Engine.Post(() => { if (OnError != null) OnError(this, e); });
                    return;
                }
                _open = true;
                Engine.Post(() => { if (OnOpen != null) OnOpen(this); });
                await Receive(socket);
            });
        }

        async Task Receive(ClientWebSocket socket)
        {
            byte[] buffer = new byte[65536];
            try
            {
                while (true)
                {
                    MemoryStream message = new MemoryStream();
                    WebSocketReceiveResult result;
                    do
                    {
                        result = await socket.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None);
                        message.Write(buffer, 0, result.Count);
                    } while (!result.EndOfMessage);

                    if (result.MessageType == WebSocketMessageType.Close)
                    {
                        _open = false;
                        ushort code = (ushort)(result.CloseStatus ?? WebSocketCloseStatus.NormalClosure);
                        string reason = result.CloseStatusDescription;
                        if (socket.State == WebSocketState.CloseReceived)
                            await socket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, string.Empty, CancellationToken.None);
                        Engine.Post(() => { if (OnClosed != null) OnClosed(this, code, reason); });
                        return;
                    }
                    byte[] data = message.ToArray();
                    if (result.MessageType == WebSocketMessageType.Binary)
                        Engine.Post(() => { if (_socket == socket && OnBinary != null) OnBinary(this, data); });
                    else
                        Engine.Post(() => { if (_socket == socket && OnMessage != null) OnMessage(this, System.Text.Encoding.UTF8.GetString(data)); });
                }
            }
            catch (Exception e)
            {
                _open = false;
                bool closedHere = _closing;
                Engine.Post(() =>
                {
                    if (closedHere) { if (OnClosed != null) OnClosed(this, 1000, "Bye!"); }
                    else if (OnError != null) OnError(this, e);
                });
            }
        }

        // Frames go out one after another in the order they were sent.
        public void Send(byte[] data)
        {
            ClientWebSocket socket = _socket;
            lock (_sendLock)
                _sending = _sending.ContinueWith(previous =>
                {
                    try { socket.SendAsync(new ArraySegment<byte>(data), WebSocketMessageType.Binary, true, CancellationToken.None).Wait(); }
                    catch (Exception e) { Engine.Post(() => { if (OnError != null) OnError(this, e); }); }
                });
        }

        public void Close()
        {
            ClientWebSocket socket = _socket;
            _closing = true;
            Task.Run(async () =>
            {
                try { await socket.CloseAsync(WebSocketCloseStatus.NormalClosure, "Bye!", CancellationToken.None); }
                catch (Exception) { socket.Abort(); }
            });
        }
    }
}
