/*
 * Wraps a BestHTTP WebSocket so the game trades binary packets instead of text. Outgoing payloads
 * are encrypted with JZCrypt.encode and put behind a 9-byte header. Incoming binary frames are
 * sent to the public callback fields according to their first byte. The constructor subscribes the
 * protected handlers to the socket's events, and the callback fields are read only when an event
 * fires. _messageID is shared state: connect() resets it, and each sendMessage() increments it and
 * returns the new value, so a caller can pair a response's messageId with its request.
 */
using System;
using System.Text;
using DamienG.Security.Cryptography;

using BestHTTP;
using BestHTTP.WebSocket;

//本类将websocket与游戏二进制包给挂钩起来
public class JZWebSocket
{
	#region CALLBACK

	public delegate void ConnectedCallback(JZWebSocket ws);
	public ConnectedCallback connectedCallback;

	/// <summary>
	/// messageID echoes the value sendMessage returned. message is the decrypted UTF-8 text: null
	/// when the frame had no payload, and empty when JZCrypt.decode rejected it.
	/// </summary>
	public delegate void MessageReceivedCallback(JZWebSocket ws, uint messageID, uint errorID, string message);
	public MessageReceivedCallback messageReceivedCallback;

    public delegate void NotificationReceivedCallback(JZWebSocket ws, string message);
    public NotificationReceivedCallback notificationReceivedCallback;

    public delegate void HeartBeatPongReceivedCallback(JZWebSocket ws);
    public HeartBeatPongReceivedCallback heartBeatPongReceivedCallback;

    public delegate void CloseCallback(JZWebSocket ws, ushort code, string message);
    public CloseCallback closeCallback;

    public delegate void ErrorCallback(JZWebSocket ws, Exception ex);
    public ErrorCallback errorCallback;
	#endregion

	/// <summary>
	/// Zero means "no message": sendMessage returns it while the socket is closed, and connect
	/// resets the counter to it, so the first request gets ID 1.
	/// </summary>
	public const uint kInvalidMessageID = 0;
	public const uint kNoErrorID        = 0;

	/// <summary>
	/// Takes both timeouts from HTTPManager's global defaults.
	/// </summary>
	public JZWebSocket(Uri uri) :
		this(uri, HTTPManager.ConnectTimeout, HTTPManager.RequestTimeout)
	{}

	public JZWebSocket(Uri uri, TimeSpan connectTimeout, TimeSpan requestTimeout)
	{
		this.uri = uri;

		internalWebSocket = new WebSocket(uri);

		// Copies the global proxy's address and credentials onto this socket's request, so a proxy
		// set on HTTPManager also applies here.
		if (HTTPManager.Proxy != null) {
			this.internalWebSocket.InternalRequest.Proxy = new HTTPProxy(HTTPManager.Proxy.Address,
			                                                             HTTPManager.Proxy.Credentials, false);
		}
            
		this.internalWebSocket.OnOpen    += this.internalOnOpen;
		this.internalWebSocket.OnMessage += this.internalOnMessageReceived;
		this.internalWebSocket.OnBinary  += this.internalOnBinaryReceived;
		this.internalWebSocket.OnClosed  += this.internalOnClosed;
		this.internalWebSocket.OnError   += this.internalOnError;
	}

	public WebSocket internalWebSocket { get; protected set; }

	public bool isReady { 
		get { 
			return (this.internalWebSocket != null) ? this.internalWebSocket.IsOpen : false;
		}
	}

	public Uri uri { get; protected set; }

	protected uint _messageID = kInvalidMessageID;

    /// <summary>
    /// A heartbeat frame is the single type byte 3; the pong comes back as type 4.
    /// </summary>
    protected static byte[] pingPayload = new byte[1] { 3 };

	#region API
	public bool connect()
	{
        // 已连接的调用无任何结果
        if (!this.internalWebSocket.IsOpen)
        {
            // Open only starts the handshake; success is reported later through internalOnOpen and
            // isReady.
            this.internalWebSocket.Open();
            this._messageID = kInvalidMessageID;
            return true;
        }
        return false;
	}

	public void close()
	{
        // 未连接的调用无任何结果
		if (this.internalWebSocket.IsOpen) {
			this.internalWebSocket.Close();
		}
	}

    public uint sendMessage(string serviceName, byte[] payload, bool crypt = false)
	{
        crypt = true;

        if (this.internalWebSocket.IsOpen) {

            // 这里没有做序号溢出时的重置, 原因是需要在服务器端清理
            //      相应的序列号, 以防止互相影响. 还有两种策略: 
            //  1. 序号溢出时, 断开网络重新连接
            //  2. 序号溢出时, 认为是服务器掉线, 自动连接服务器, 再之前自动断开
            this._messageID++;

            if (crypt) {
                // The encrypted payload starts with a fresh random 16-byte IV, so identical
                // payloads give different bytes on the wire.
                payload = JZCrypt.encode(payload);
            }
				
            // build whole binary buffer
            JZByteBuffer sendByteBuffer = JZByteBuffer.Allocate(payload.Length + 9);
            // Frame layout is [1][messageID, 4 bytes][CRC32 of the service name's UTF-8 bytes, 4
            // bytes][payload], which is why 9 is added to the payload length.
            sendByteBuffer.WriteByte((byte)1);
            sendByteBuffer.WriteUint(this._messageID);
            sendByteBuffer.WriteUint(Crc32.Compute(UTF8Encoding.UTF8.GetBytes(serviceName)));
            sendByteBuffer.WriteBytes(payload);

            this.internalWebSocket.Send(sendByteBuffer.ToArray());

            // The caller keeps this ID to match the type-2 response carrying the same messageId.
            return this._messageID;
        }

        return JZWebSocket.kInvalidMessageID;
	}

    public void sendHeartBeatPing()
    {
        if (this.internalWebSocket.IsOpen) {
            this.internalWebSocket.Send(JZWebSocket.pingPayload);
        }
    }
	#endregion

	#region Private Helper Functions
	protected void internalOnOpen(WebSocket ws)
	{
        if (this.connectedCallback != null) {
            this.connectedCallback(this);
        }
	}

	protected void internalOnMessageReceived(WebSocket ws, string message)
	{
        // 不接受Text的推送
	}

	protected void internalOnBinaryReceived(WebSocket ws, byte[] bytes)
	{
		// The first ReadByte consumes the type, so each case reads its fields from offset 1
		// onward.
		JZByteBuffer cachedBuffer = JZByteBuffer.Allocate(bytes);

		byte packageType = cachedBuffer.ReadByte();

		switch (packageType)
		{
		// Response frame: [2][messageId, 4 bytes][errorId, 4 bytes][encrypted payload]. A frame of
		// exactly 9 bytes carries no payload and yields a null message.
		case 2:	// 封堵从服务器发回的推送和响应包, [2][11路序号][11路包体]
		{
			uint messageId = cachedBuffer.ReadUint();
			uint errorId = cachedBuffer.ReadUint();

			byte[] payload = null;
			string message = null;
			if (bytes.Length - 9 > 0) {
				payload = cachedBuffer.ReadBytes (9, bytes.Length - 9); 
                // decode payload data with aes module
                message = JZCrypt.decode_utf8(payload);
			}
            
			this.messageReceivedCallback(this, messageId, errorId, message);

		}break;
        case 4: // 心跳回传包
        {
            if (this.heartBeatPongReceivedCallback != null)
            {
                this.heartBeatPongReceivedCallback(this);
            }
        }break;
        case 5: // 服务端主动推送的二进制包, 业务逻辑处理被动程序
        {
            byte[] payload = null;
            string message = null;
            if (bytes.Length - 1 > 0)
            {
                // Notification frame: [5][encrypted payload]. For example, a 49-byte frame gives
                // 48 payload bytes.
                payload = cachedBuffer.ReadBytes(1, bytes.Length - 1);
                message = JZCrypt.decode_utf8(payload);
            }

            // 显示流程没有返回response, 不成功返回异常错误 
            if (this.notificationReceivedCallback != null)
            {
                this.notificationReceivedCallback(this, message);
            }
        } break;
		default:
			// Frames of any other type are logged and dropped.
			UnityEngine.Debug.LogWarning("<JZWebSocket> binary received with unknown type [" + packageType + "]");

			break;
		}

	}

	protected void internalOnClosed(WebSocket ws, UInt16 code, string message)
	{
        if (this.closeCallback != null) {
            this.closeCallback(this, code, message);
        }
	}

	protected void internalOnError(WebSocket ws, Exception ex)
	{
		UnityEngine.Debug.Log("<JZWebSocket> connect error:" + ((ex != null) ? ex.Message : string.Empty));

        if (this.errorCallback != null) {
            this.errorCallback(this, ex);
        }
	}

	#endregion
}
