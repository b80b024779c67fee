// Stand-in game server: the game WebSocket (WS /game) in the binary protocol of JZWebSocket.
// A request (1) is answered (2) with the same message id and the decoded request text (an echo);
// a ping (3) with a pong (4); a push (5) goes to every open socket when asked.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net.WebSockets;
using System.Threading;
using System.Threading.Tasks;

namespace GameServer
{
    public sealed class GameSocket
    {
        readonly ConcurrentDictionary<WebSocket, SemaphoreSlim> _sockets = new ConcurrentDictionary<WebSocket, SemaphoreSlim>();

        public async Task Serve(WebSocket socket)
        {
            _sockets[socket] = new SemaphoreSlim(1, 1);
            try
            {
                byte[] buffer = new byte[65536];
                while (socket.State == WebSocketState.Open)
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
                        await socket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, string.Empty, CancellationToken.None);
                        break;
                    }
                    byte[] answer = Answer(message.ToArray());
                    if (answer != null) await Send(socket, answer);
                }
            }
            catch (WebSocketException) { }
            finally
            {
                _sockets.TryRemove(socket, out _);
            }
        }

        static byte[] Answer(byte[] frame)
        {
            if (frame.Length == 0) return null;
            JZByteBuffer input = JZByteBuffer.Allocate(frame);
            switch (input.ReadByte())
            {
                case 1:
                    uint messageId = input.ReadUint();
                    input.ReadUint(); // CRC-32 of the service name: every service echoes.
                    string text = JZCrypt.decode_utf8(input.ReadBytes(9, frame.Length - 9));
                    byte[] payload = JZCrypt.encode_utf8(text);
                    JZByteBuffer output = JZByteBuffer.Allocate(9 + (payload == null ? 0 : payload.Length));
                    output.WriteByte(2);
                    output.WriteUint(messageId);
                    output.WriteUint(0);
                    if (payload != null) output.WriteBytes(payload);
                    return output.ToArray();
                case 3:
                    return new byte[] { 4 };
                default:
                    return null;
            }
        }

        async Task Send(WebSocket socket, byte[] frame)
        {
            SemaphoreSlim gate;
            if (!_sockets.TryGetValue(socket, out gate)) return;
            await gate.WaitAsync();
            try { await socket.SendAsync(new ArraySegment<byte>(frame), WebSocketMessageType.Binary, true, CancellationToken.None); }
            catch (WebSocketException) { }
            finally { gate.Release(); }
        }

        // A type-5 frame with the text to every open socket.
        public async Task Push(string text)
        {
            byte[] payload = JZCrypt.encode_utf8(text) ?? new byte[0];
            byte[] frame = new byte[payload.Length + 1];
            frame[0] = 5;
            payload.CopyTo(frame, 1);
            foreach (WebSocket socket in _sockets.Keys) await Send(socket, frame);
        }

        // Cuts every connection without a close handshake, as a lost network does.
        public void Drop()
        {
            foreach (WebSocket socket in _sockets.Keys) socket.Abort();
        }
    }
}
