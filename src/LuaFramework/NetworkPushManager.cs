/*
 * Keeps one JZWebSocket connection to a server and runs a queue of requests over it, one at a
 * time, driven by Unity's per-frame Update. Callers queue requests, and Update sends the head of
 * the queue whenever the send gate is open. Socket callbacks match replies by message ID, fill in
 * each request's Response and reopen the gate, and the next Update invokes the callback of each
 * finished request and removes it. Heartbeat timeouts, long application pauses and socket errors
 * feed a reconnect path that drops the socket, waits, and retries up to a set count before failing
 * every unfinished request. State changes go out through the public events, and server pushes are
 * handed to Util.CallMethod.
 */
using LuaFramework;
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace LuaFramework
{
    /// <summary>
    /// Unity component that owns the connection, the request queue, heartbeat timing and reconnect
    /// state. Start must run before the queue is used, because it creates the requests list.
    /// </summary>
    public class NetworkPushManager : Manager
    {
        //! 未知消息ID
        public const uint kUnknownMessageID = 0;

        /// <summary>
        /// Same value as kUnknownMessageID, so a request that was never sent and one whose send was
        /// rejected both carry message ID 0.
        /// </summary>
        public const uint kInvalidMessageID = 0;

        /// <summary>
        /// Zero is the server's "no error" code, and the reply handler tests for it directly as 0.
        /// </summary>
        public const uint kNoErrorID = 0;

        /// <summary>
        /// All bits set. It is written into the errorID of requests aborted by a close from either
        /// side, and it is passed as the code when the client itself closes.
        /// </summary>
        public const uint kConnectionCloseErrorID = 0xFFFFFFFF;

        /// <summary>
        /// Send gate. It is opened by a successful connect and by any reply, closed by Update after
        /// each send and by every disconnect, so at most one request waits for a reply.
        /// </summary>
        protected bool _allowSendRequest;
        protected float _heartBeatTimer;//心跳计时器
        protected float _heartBeatTimeoutRemain;//心跳失效时间计时器，如此时间计数器有效（大于0），则发送心跳ping，接收到心跳pong之后清0
        protected bool _heartBeatStart;//心跳是否开始
        /// <summary>
        /// Counts every request Update removed as finished, aborted ones included. It is the
        /// divisor of getRequestAvgRTT.
        /// </summary>
        protected int _requestTotalCount;
        /// <summary>
        /// Seconds summed over finished requests that have both a send time and a receive time.
        /// </summary>
        protected float _requestSumTime;

        /// <summary>
        /// Set by needReconnect. While it is set, heartbeats and sending are suspended and Update
        /// counts _autoReconnectTimer down.
        /// </summary>
        protected bool _needReconnect;
        /// <summary>
        /// True from a reconnect whose connect() call succeeded until onConnectedCallback or
        /// reconnectFail, so the next connected event is reported as a reconnect.
        /// </summary>
        protected bool _reconnecting;
        protected float _autoReconnectTimer;
        /// <summary>
        /// Reconnect attempts made since the last success or final failure, checked against
        /// autoReconnectRetryCount before each retry.
        /// </summary>
        protected int _currentAutoReconnectRetryCount;

        /// <summary>
        /// Moment the application was paused or last resumed, used by OnApplicationPause to measure
        /// how long it was away.
        /// </summary>
        protected DateTime _lastConnectionActiveTime;

        public delegate void ConnectionOpenCallback(NetworkPushManager manager, Uri uri);

        public event ConnectionOpenCallback connectionOpenCallback;

        /// <summary>
        /// closeFromServer is false when close() is called here and true when the server closes the
        /// socket, in which case the server's ushort code is passed widened to uint.
        /// </summary>
        public delegate void ConnectionCloseCallback(NetworkPushManager manager, bool closeFromServer, uint code, string message);

        public event ConnectionCloseCallback connectionCloseCallback;

        public delegate void HeartBeatCallback(NetworkPushManager manager);

        public event HeartBeatCallback heartBeatCallback;

        public delegate void ReconnectCallback(NetworkPushManager manager);

        public event ReconnectCallback reconnectCallback;

        /// <summary>
        /// Raised for socket errors, heartbeat timeouts (HeartBeatTimeoutException) and final
        /// reconnect failure (ReconnectFailedException).
        /// </summary>
        public delegate void ConnectionErrorCallback(NetworkPushManager manager, Exception connectionError);

        public event ConnectionErrorCallback connectionErrorCallback;

        public Uri serverUri { get; protected set; }
        //! 连接
        public JZWebSocket connection { get; protected set; }
        //! 请求队列
        public List<Request> requests { get; protected set; }
        //! 连接超时时间
        public TimeSpan connectTimeout { get; set; }
        //! 请求超时时间
        public TimeSpan requestTimeout { get; set; }
        //! 心跳发送频率(s)（0.0f为不发送）
        public float heartBeatFrequency { get; set; }
        //! 开始或暂停发送心跳(如果上升沿则会重置心跳计时器和心跳超时计时器)
        public bool heartBeatStart
        {
            get { return _heartBeatStart; }

            set
            {
                // Both timers are reset whenever the value changes, in either direction, not only
                // when it is switched on.
                if (_heartBeatStart != value)
                {
                    _heartBeatTimer = 0.0f;
                    _heartBeatTimeoutRemain = 0.0f;
                }

                _heartBeatStart = value;
            }
        }
        //! 心跳超时时间(s)（0.0为不检查超时）
        public float heartBeatTimeout { get; set; }
        //! 是否自动重连
        public bool autoReconnect { get; set; }
        //! 自动重连时间间隔
        public float autoReconnectFrequency { get; set; }
        //! 自动重连次数
        public int autoReconnectRetryCount { get; set; }

        //! 连接服务器
        public bool connect(Uri uri)
        {
            // close if needed
            close();

            // connect
            serverUri = uri;
            // Connect and request timeouts are read once here, so changing them later affects only
            // the next connection.
            connection = new JZWebSocket(uri, connectTimeout, requestTimeout);
            // callback for connections
            connection.connectedCallback += onConnectedCallback;
            connection.messageReceivedCallback += onMessageReceivedCallback;
            connection.notificationReceivedCallback += onMessagePushCallback;
            connection.heartBeatPongReceivedCallback += onHeartBeatPongReceivedCallback;
            connection.closeCallback += onCloseCallback;
            connection.errorCallback += onErrorCallback;

            // On success the socket stays wired; open, reply and error events arrive later through
            // the handlers attached above. serverUri is kept even on failure, so reconnect can
            // reuse it.
            if (connection.connect())
                return true;
            else
            {
                // connection failed, clear up resources
                connection.connectedCallback -= onConnectedCallback;
                connection.messageReceivedCallback -= onMessageReceivedCallback;
                connection.notificationReceivedCallback -= onMessagePushCallback;
                connection.heartBeatPongReceivedCallback -= onHeartBeatPongReceivedCallback;
                connection.closeCallback -= onCloseCallback;
                connection.errorCallback -= onErrorCallback;

                connection = null;

                return false;
            }
        }

        //! 断开连接
        public void close()
        {
            // Does nothing when there is no connection: no callback fires and queued requests keep
            // waiting.
            if (null != connection)
            {
                Debug.Log("<NetworkPushManager> connection close form client");

                connection.connectedCallback -= onConnectedCallback;
                connection.messageReceivedCallback -= onMessageReceivedCallback;
                connection.notificationReceivedCallback -= onMessagePushCallback;
                connection.heartBeatPongReceivedCallback -= onHeartBeatPongReceivedCallback;
                connection.closeCallback -= onCloseCallback;
                connection.errorCallback -= onErrorCallback;

                // close connection
                connection.close();
                connection = null;

                _allowSendRequest = false;

                // abort requests
                for (int i = 0; i < requests.Count; ++i)
                {
                    Request request = requests[i];
                    // Only unfinished requests are aborted. Requests already answered keep their
                    // reply and are still delivered by the next Update.
                    if (false == request.response.finished)
                    {
                        request.response = new Response()
                        {
                            finished = true,
                            connectionError = null,
                            errorID = kConnectionCloseErrorID,
                        };
                    }
                }
                // callback for connection close
                if (null != connectionCloseCallback)
                {
                    // Raised after the handlers are detached, so closing the socket above cannot
                    // also trigger onCloseCallback for the same close.
                    connectionCloseCallback(this, false, kConnectionCloseErrorID, null);
                }
            }
        }

        //! 发送请求
        public Request request(string serviceName, string message, RequestCallback callback)
        {
            // The text is encoded as UTF-8 before it is queued. A null message reaches
            // Encoding.UTF8.GetBytes, which throws.
            byte[] messageData = Encoding.UTF8.GetBytes(message);
            return sendRequest(serviceName, messageData, callback);
        }

        //! 发送请求
        public Request sendRequest(string serviceName, byte[] message, RequestCallback callback, int requestIndex = -1)
        {
            // The request only joins the queue here. Nothing is sent until Update finds the gate
            // open and this request at the head.
            Request request = new Request()
            {
                serviceName = serviceName,
                message = message,
                messageID = NetworkPushManager.kUnknownMessageID,
                callback = callback,
                response = new Response()
                {
                    finished = false,
                },
            };
            // -1 appends. Any other index inserts at that position, so 0 makes it the next request
            // to be sent, ahead of older queued ones.
            if (-1 == requestIndex)
                requests.Add(request);
            else
                requests.Insert(requestIndex, request);

            return request;
        }

        /// <summary>
        /// Sends only requests[0], the oldest remaining request. Update has already removed
        /// finished requests by the time this runs.
        /// </summary>
        protected bool sendNextRequest()
        {
            // check connection
            if (null == connection || false == connection.isReady)
                return false;

            // send request
            if (requests.Count > 0)
            {
                Request request = requests[0];
                request.sendTime = DateTime.UtcNow;
                request.messageID = connection.sendMessage(request.serviceName, request.message);
                // A rejected send finishes the request at once with an InvalidMessageException, so
                // its callback runs on the next Update without waiting for the server.
                if (request.messageID == NetworkPushManager.kInvalidMessageID)
                {
                    Debug.Log("<NetworkPushManager> send request invalid!");
                    request.response = new Response()
                    {
                        finished = true,
                        connectionError = new InvalidMessageException("send request invalid"),
                        errorID = NetworkPushManager.kInvalidMessageID,
                    };
                }
                else
                {
                    Debug.Log("<NetworkPushManager> send request with message id:" + request.messageID);
                }
                // Returns true whenever a head request was handed to the connection, whether or
                // not the send was accepted; Update closes the gate on either result.
                return true;
            }

            return false;
        }

        //! 心跳检查
        protected void connectionHeartBeat()
        {
            // check connection
            if (null == connection || false == connection.isReady)
                return;
            // send heart beat ping
            Debug.Log("<NetworkPushManager> heart beat ping");
            connection.sendHeartBeatPing();
            // The interval restarts at each ping, so with no timeout check the next ping waits a
            // full interval. A pong resets both timers.
            _heartBeatTimer = 0.0f;
            // With the defaults (frequency 25 s, timeout 5 s), a ping goes out after 25 s of ready
            // connection and Update then waits 5 s for a pong. A timeout of 0 leaves this at 0, so
            // no timeout check runs.
            _heartBeatTimeoutRemain = heartBeatTimeout;
        }

        //! 心跳超时
        protected void connectionHeartBeatTimeout()
        {
            Debug.Log("<NetworkPushManager> heart beat time out!");
            // One exception object is shared by every request aborted here and by the error event.
            HeartBeatTimeoutException connectionError = new HeartBeatTimeoutException("heart beat time out");
            // abort requests
            for (int i = 0; i < requests.Count; ++i)
            {
                Request request = requests[i];
                if (false == request.response.finished)
                {
                    request.response = new Response()
                    {
                        finished = true,
                        connectionError = connectionError,
                        errorID = NetworkPushManager.kInvalidMessageID,
                    };
                }
            }
            // callback for connection error
            if (null != connectionErrorCallback)
            {
                connectionErrorCallback(this, connectionError);
            }

            // auto reconnect if needed
            if (autoReconnect && _currentAutoReconnectRetryCount < autoReconnectRetryCount)
            {
                needReconnect();
            }
            else
            {
                reconnectFail();
            }
        }

        //! 重连
        protected void needReconnect()
        {
            // close if needed
            if (null != connection)
            {
                // Handlers are detached before closing, so no close or error events from this
                // socket reach the manager and no close event is raised.
                connection.connectedCallback -= onConnectedCallback;
                connection.messageReceivedCallback -= onMessageReceivedCallback;
                connection.notificationReceivedCallback -= onMessagePushCallback;
                connection.heartBeatPongReceivedCallback -= onHeartBeatPongReceivedCallback;
                connection.closeCallback -= onCloseCallback;
                connection.errorCallback -= onErrorCallback;

                // close connection, no callback
                connection.close();
                connection = null;
            }

            // Requests stay queued and unfinished during the wait, to be sent after the next
            // connect.
            _allowSendRequest = false;
            _needReconnect = true;
            // Update counts this down in unscaled time. If autoReconnectFrequency is 0 or less the
            // countdown never starts, so no reconnect is made while _needReconnect stays set.
            _autoReconnectTimer = autoReconnectFrequency;
        }

        /// <summary>
        /// Called from Update when the reconnect countdown ends. Without a remembered serverUri it
        /// goes straight to reconnectFail.
        /// </summary>
        protected bool reconnect()
        {
            // close() finds no connection after needReconnect, so normally it raises no close
            // event here.
            if (null != serverUri)
            {
                // close if needed
                close();
                // connect
                _currentAutoReconnectRetryCount++;
                Debug.Log("<NetworkPushManager> try reconnect " + _currentAutoReconnectRetryCount + " times");

                connection = new JZWebSocket(serverUri, connectTimeout, requestTimeout);
                // callback for connections
                connection.connectedCallback += onConnectedCallback;
                connection.messageReceivedCallback += onMessageReceivedCallback;
                connection.notificationReceivedCallback += onMessagePushCallback;
                connection.heartBeatPongReceivedCallback += onHeartBeatPongReceivedCallback;
                connection.closeCallback += onCloseCallback;
                connection.errorCallback += onErrorCallback;

                if (connection.connect())
                {
                    // connect() returning true only starts the connection; success is confirmed
                    // later in onConnectedCallback, which clears this flag and the attempt count.
                    _reconnecting = true;
                    return true;
                }
                else
                {
                    // connection failed, clear up resources
                    connection.connectedCallback -= onConnectedCallback;
                    connection.messageReceivedCallback -= onMessageReceivedCallback;
                    connection.notificationReceivedCallback -= onMessagePushCallback;
                    connection.heartBeatPongReceivedCallback -= onHeartBeatPongReceivedCallback;
                    connection.closeCallback -= onCloseCallback;
                    connection.errorCallback -= onErrorCallback;

                    connection = null;
                    // An immediate connect() failure goes through the same retry check as a
                    // heartbeat timeout or error, counting the attempt made above.
                    if (autoReconnect && _currentAutoReconnectRetryCount < autoReconnectRetryCount)
                    {
                        needReconnect();
                    }
                    else
                    {
                        reconnectFail();
                    }
                    return false;
                }
            }
            else
            {
                reconnectFail();
                return false;
            }
        }

        //! 重连失败
        protected void reconnectFail()
        {
            Debug.Log("<NetworkPushManager> reconnect fail!");
            // abort requests
            ReconnectFailedException connectionError = new ReconnectFailedException("reconnect fail");
            for (int i = 0; i < requests.Count; ++i)
            {
                Request request = requests[i];
                if (false == request.response.finished)
                {
                    request.response = new Response()
                    {
                        finished = true,
                        connectionError = connectionError,
                        errorID = NetworkPushManager.kInvalidMessageID,
                    };
                }
            }
            // callback for connection error
            if (null != connectionErrorCallback)
            {
                connectionErrorCallback(this, connectionError);
            }

            // Clearing the count lets a later timeout or error start a fresh round of retries.
            _reconnecting = false;
            _currentAutoReconnectRetryCount = 0;
        }

        //! 响应连接成功
        protected void onConnectedCallback(JZWebSocket ws)
        {
            // The same socket event becomes either connectionOpenCallback or reconnectCallback,
            // depending on whether reconnect started this connection.
            if (false == _reconnecting)
            {
                Debug.Log("<NetworkPushManager> connected");
                // callback for connected
                if (null != connectionOpenCallback)
                    connectionOpenCallback(this, serverUri);
            }
            else
            {
                Debug.Log("<NetworkPushManager> reconnected");
                _reconnecting = false;
                _currentAutoReconnectRetryCount = 0;
                // callback for reconnected
                if (null != reconnectCallback)
                {
                    reconnectCallback(this);
                }
            }

            // Opens the gate so that queued requests, including those kept through a reconnect,
            // are sent one per Update cycle.
            _allowSendRequest = true;
        }

        //! 响应消息
        protected void onMessageReceivedCallback(JZWebSocket ws, uint messageID, uint errorID, string message)
        {
            // Both branches find every request whose messageID equals the reply's ID and overwrite
            // its response. They differ only in whether errorID is stored as 0 or as the server's
            // code.
            if (0 == errorID)
            {
                bool duplicated = false;
                for (int i = 0; i < requests.Count; ++i)
                {
                    Request request = requests[i];
                    if (request.messageID == messageID)
                    {
                        // Set after the first match, so a warning marks each further request
                        // sharing the same ID; every match still receives the reply.
                        if (duplicated)
                        {
                            Debug.LogWarning("<NetworkPushManager> request [" + request.messageID + "] duplicated!");
                        }
                        // A request already finished, for example aborted or answered before, is
                        // still overwritten with this reply.
                        if (request.response.finished)
                        {
                            // this request has already finished
                            Debug.LogWarning("<NetworkPushManager> request [" + request.messageID + "] has already finished!");
                        }

                        request.response = new Response()
                        {
                            finished = true,
                            connectionError = null,
                            errorID = 0,
                            message = message,
                            receiveTime = DateTime.UtcNow,
                        };

                        duplicated = true;
                    }
                }

                // Any success reply ends the in-flight request, so the gate reopens and the next
                // queued request can go.
                _allowSendRequest = true;
            }
            else
            {
                bool duplicated = false;
                for (int i = 0; i < requests.Count; ++i)
                {
                    Request request = requests[i];
                    if (request.messageID == messageID)
                    {
                        if (duplicated)
                        {
                            Debug.LogWarning("<NetworkPushManager> request [" + request.messageID + "] duplicated!");
                        }
                        if (request.response.finished)
                        {
                            // this request has already finished
                            Debug.LogWarning("<NetworkPushManager> request [" + request.messageID + "] has already finished!");
                        }

                        request.response = new Response()
                        {
                            finished = true,
                            connectionError = null,
                            errorID = errorID,
                            message = message,
                            receiveTime = DateTime.UtcNow,
                        };

                        duplicated = true;
                    }
                }

                // An error reply also ends the request in flight, so the next one may go.
                _allowSendRequest = true;
            }
        }

        //! 消息推送响应
        protected void onMessagePushCallback(JZWebSocket ws, string message)
        {
            Debug.Log("<NetworkPushManager> Push success");
            // Pushes are not matched to requests; the raw text is passed to Util.CallMethod with
            // the names "Network" and "Push".
            Util.CallMethod("Network", "Push", message);
        }

        //! 心跳响应
        protected void onHeartBeatPongReceivedCallback(JZWebSocket ws)
        {
            Debug.Log("<NetworkPushManager> heart beat pong");
            // A pong clears the pending timeout and restarts the ping interval, so the next ping
            // is a full heartBeatFrequency away.
            _heartBeatTimeoutRemain = 0.0f;
            _heartBeatTimer = 0.0f;
            // callback for heart beat
            if (null != heartBeatCallback)
            {
                heartBeatCallback(this);
            }
        }

        //! 响应连接被服务器关闭
        protected void onCloseCallback(JZWebSocket ws, ushort code, string message)
        {
            Debug.Log("<NetworkPushManager> connection close form server");
            // The socket has already closed, so the reference is dropped without calling close()
            // on it.
            connection = null;

            _allowSendRequest = false;

            // abort requests
            for (int i = 0; i < requests.Count; ++i)
            {
                // Aborted requests carry the server's close message but the fixed
                // kConnectionCloseErrorID, not the server's code.
                Request request = requests[i];
                if (false == request.response.finished)
                {
                    request.response = new Response()
                    {
                        finished = true,
                        connectionError = null,
                        errorID = kConnectionCloseErrorID,
                        message = message,
                    };
                }
            }

            // callback for connection close
            if (null != connectionCloseCallback)
            {
                // Unlike onErrorCallback, this path schedules no reconnect; reconnecting must be
                // started by the caller.
                connectionCloseCallback(this, true, code, message);
            }
        }

        //! 响应连接失败
        protected void onErrorCallback(JZWebSocket ws, Exception ex)
        {
            Debug.Log("<NetworkPushManager> connection error:" + (null != ex ? ex.Message : string.Empty));

            // abort requests
            for (int i = 0; i < requests.Count; ++i)
            {
                Request request = requests[i];
                if (false == request.response.finished)
                {
                    // The socket's exception is stored on each aborted request, so
                    // isConnectionError reports them; a null exception is passed on as is.
                    request.response = new Response()
                    {
                        finished = true,
                        connectionError = ex,
                        errorID = kInvalidMessageID,
                    };
                }
            }

            // callback for connection error
            if (null != connectionErrorCallback)
            {
                connectionErrorCallback(this, ex);
            }

            // auto reconnect if needed
            if (autoReconnect && _currentAutoReconnectRetryCount < autoReconnectRetryCount)
            {
                needReconnect();
            }
            else
            {
                reconnectFail();
            }
        }

        /// <summary>
        /// Unity calls this once before the first Update. Callers that change these settings must
        /// do so after it runs, or the defaults will overwrite them.
        /// </summary>
        void Start()
        {
            // defaults
            connectTimeout = TimeSpan.FromSeconds(10);
            requestTimeout = TimeSpan.FromSeconds(10);
            heartBeatStart = true;
            heartBeatFrequency = 25f;
            heartBeatTimeout = 5f;
            // Automatic reconnect is off by default, so timeouts and errors abort requests without
            // retrying.
            autoReconnect = false;
            autoReconnectFrequency = 3f;
            autoReconnectRetryCount = 2;

            // Replaces any existing list, dropping requests queued before Start ran.
            requests = new List<Request>();
        }

        /// <summary>
        /// Each frame runs three steps in order: the reconnect countdown, heartbeat timing, then
        /// delivery of finished requests and at most one new send.
        /// </summary>
        void Update()
        {
            // auto reconnect
            if (_needReconnect && _autoReconnectTimer > 0.0f)
            {
                // Unscaled time keeps the countdown running when Time.timeScale is 0 or slowed.
                _autoReconnectTimer -= Time.unscaledDeltaTime;
                if (_autoReconnectTimer <= 0.0f)
                {
                    _needReconnect = false;
                    // The flag is cleared first, so the countdown fires once. reconnect() may set
                    // it again through needReconnect after a failed attempt.
                    reconnect();
                }
            }

            // send heart beat if needed
            if (null != connection && connection.isReady && !_needReconnect && !_reconnecting && heartBeatStart)
            {
                // While a ping awaits its pong, only the timeout is counted down; the ping
                // interval is frozen until the pong or the timeout.
                if (_heartBeatTimeoutRemain > 0.0f)
                {
                    _heartBeatTimeoutRemain -= Time.unscaledDeltaTime;
                    if (_heartBeatTimeoutRemain <= 0.0f)
                    {
                        connectionHeartBeatTimeout();
                    }
                }
                else
                {
                    _heartBeatTimer += Time.unscaledDeltaTime;
                    // A heartBeatFrequency of 0 or less disables pings, and then no timeout check
                    // runs either.
                    if (heartBeatFrequency > 0.0f && _heartBeatTimer >= heartBeatFrequency)
                    {
                        connectionHeartBeat();
                    }
                }
            }

            // update requests
            for (int i = 0; i < requests.Count; ++i)
            {
                // Callbacks run on the main thread here, one frame or more after the socket event
                // finished the response.
                Request request = requests[i];
                // remove finished requests
                if (request.response.finished)
                {
                    if (null != request.callback)
                    {
                        // The callback gets the response's message, errorID and exception. Its
                        // Request object can also be queried with the isConnection helpers.
                        request.callback(request, request.response.message, request.response.errorID, request.response.connectionError);
                    }

                    // The callback may have queued a request ahead of this one, so it is found
                    // again. Stepping back keeps the element that moved into slot i from being skipped.
                    i = requests.IndexOf(request);
                    requests.RemoveAt(i);
                    --i;

                    // stats
                    ++_requestTotalCount;
                    // Aborted responses are rebuilt without receiveTime, so it stays DateTime.MinValue.
                    // Such requests still raise _requestTotalCount but add no time to
                    // _requestSumTime.
                    if (DateTime.MinValue != request.sendTime && DateTime.MinValue != request.response.receiveTime)
                    {
                        _requestSumTime += (float)(request.response.receiveTime - request.sendTime).TotalSeconds;
                    }
                }
            }
            // send next requests
            if (_allowSendRequest && false == _needReconnect && false == _reconnecting && sendNextRequest())
            {
                // Only one request is in flight at a time. The gate reopens on connect or on a
                // reply.
                _allowSendRequest = false;
            }
        }

        /// <summary>
        /// Unity calls this when the application is paused and resumed; Update does not run while
        /// paused, so heartbeat timers alone would not see the gap.
        /// </summary>
        void OnApplicationPause(bool pauseStatus)
        {
            if (pauseStatus)
            {
                _lastConnectionActiveTime = DateTime.UtcNow;
            }
            else
            {
                // if paused longer than the heart beat frequency, treat it as a heart beat timeout
                if (null != connection && autoReconnect)
                {
                    // Example: with heartBeatFrequency 25, a 30 s pause counts as a heartbeat
                    // timeout and goes through the abort and reconnect path; a 10 s pause does
                    // nothing.
                    if ((DateTime.UtcNow - _lastConnectionActiveTime).TotalSeconds >= heartBeatFrequency)
                    {
                        connectionHeartBeatTimeout();
                    }
                }
                _lastConnectionActiveTime = DateTime.UtcNow;
            }
        }

        //! 获取尚未完成的请求的个数
        public int getNoFinishedRequestCount()
        {
            // Counts queued requests not yet finished. Finished ones still waiting for Update to
            // deliver them are left out.
            int count = 0;
            for (int i = 0; i < requests.Count; ++i)
            {
                if (false == requests[i].response.finished)
                {
                    ++count;
                }
            }
            return count;
        }

        //! 获取请求的平均响应时间
        public float getRequestAvgRTT()
        {
            // Example: three delivered requests, two with round trips of 0.2 s and 0.4 s and one
            // aborted, give 0.6 / 3 = 0.2 s, since aborted requests add to the count but not to
            // the time.
            if (_requestTotalCount > 0)
            {
                return _requestSumTime / _requestTotalCount;
            }
            else
            {
                return 0.0f;
            }
        }

        //! 获取已经响应请求的总数
        public int getFinishedRequestTotalCount()
        {
            // Grows by one for each request Update delivered and removed, whatever its outcome.
            return _requestTotalCount;
        }

        /// <summary>
        /// message is null for requests aborted locally. errorID is 0, a server code, or
        /// kConnectionCloseErrorID, and connectionError is set only for local failures.
        /// </summary>
        public delegate void RequestCallback(Request request, string message, uint errorID, Exception connectionError);

        /// <summary>
        /// One queued call. It stays in the queue from sendRequest until Update delivers its
        /// finished response.
        /// </summary>
        public class Request
        {
            public string serviceName;
            public byte[] message;
            public uint messageID;//消息ID可能为 kUnknownMessageID(请求尚未发送) 或 kInvalidMessageID(请求发送失败) 或 其他合法消息ID
            public RequestCallback callback;
            public Response response;
            /// <summary>
            /// Left at DateTime.MinValue until the request is sent, so requests aborted before
            /// sending add no round-trip time.
            /// </summary>
            public DateTime sendTime;

            /// <summary>
            /// A send that failed finishes with errorID 0 and an InvalidMessageException.
            /// </summary>
            public bool isConnectionSuccess()
            {
                if (response.finished)
                {
                    // Success needs both a zero server code and no local exception.
                    if (0 == response.errorID && null == response.connectionError)
                        return true;
                    else
                        return false;
                }
                return false;
            }

            public bool isConnectionFatal()
            {
                if (response.finished)
                {
                    // True for a server-reported error code. Closes are excluded, and local
                    // failures with errorID 0 are not fatal.
                    if (0 != response.errorID && kConnectionCloseErrorID != response.errorID)
                        return true;
                    else
                        return false;
                }
                return false;
            }

            public bool isConnectionError()
            {
                if (response.finished)
                {
                    // True for any local failure: socket errors, heartbeat timeouts, rejected
                    // sends and final reconnect failure.
                    if (null != response.connectionError)
                        return true;
                    else
                        return false;
                }
                return false;
            }

            public bool isConnectionAbort()
            {
                if (response.finished)
                {
                    // True when the connection was closed by either side or when reconnecting gave
                    // up. A heartbeat timeout that leads to a retry is not an abort.
                    if (kConnectionCloseErrorID == response.errorID
                        || response.connectionError is ReconnectFailedException)
                        return true;
                    else
                        return false;
                }
                return false;
            }
        }

        /// <summary>
        /// A struct, so the socket handlers and abort paths replace the whole value on a Request
        /// instead of editing fields. receiveTime stays DateTime.MinValue on every locally built
        /// response.
        /// </summary>
        public struct Response
        {
            public bool finished;//change to true when request finished
            public Exception connectionError;//connection error
            public uint errorID;//message error
            public string message;//response message
            public DateTime receiveTime;
        }
    }
}
