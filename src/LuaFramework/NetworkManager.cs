/*
 * Keeps one websocket connection to a server and runs a queue of text requests over it, one
 * request in flight at a time, driven by Unity's per-frame Update. connect and reconnect build a
 * JZWebSocket and attach its six event handlers. Those handlers mark queued requests finished with
 * an answer, a server error ID or a connection failure. Update then invokes request callbacks,
 * removes finished entries, sends the head request when the send gate is open, and hands out one
 * queued notification. A heartbeat ping/pong timer and the error handlers share the reconnect
 * state: a failure schedules a delayed reconnect until the retry limit is reached, after which all
 * requests fail and the close event fires. Start must run before anything is queued, because it
 * creates the lists.
 */
using UnityEngine;
using System.Collections.Generic;
using LuaFramework;
using System.Text;

namespace LuaFramework {
    /// <summary>
    /// A Unity component: Start sets defaults and creates the lists, Update drives the timers and
    /// queues, and OnApplicationPause checks how long the app was away.
    /// </summary>
    public class NetworkManager : Manager {
        /// <summary>
        /// kUnknownMessageID and kNoErrorID are both 0. A local failure therefore also carries
        /// errorID 0, and only connectionError tells it apart from a success in Request's checks.
        /// </summary>
        public const uint kUnknownMessageID = 0;
        public const uint kNoErrorID = 0;
        /// <summary>
        /// Server error IDs below this value keep the send gate shut in onMessageReceivedCallback,
        /// while IDs at or above it reopen the gate.
        /// </summary>
        public const uint kFatalErrorID = 1000;
        /// <summary>
        /// uint.MaxValue marks requests ended by a close rather than by a server answer;
        /// isConnectionFatal excludes it and isConnectionAbort matches it.
        /// </summary>
        public const uint kConnectionCloseErrorID = uint.MaxValue;

        /// <summary>
        /// Gate that keeps at most one request in flight. It is opened by a connect and by answers,
        /// closed as soon as Update sends, and closed by every close or reconnect path.
        /// </summary>
        protected bool _allowSendRequest;

        /// <summary>
        /// _heartBeatTimer counts up toward heartBeatFrequency while no ping is pending.
        /// _heartBeatTimeoutRemain counts down from heartBeatTimeout after a ping, and zero means
        /// no ping is awaiting its pong.
        /// </summary>
        protected float _heartBeatTimer;
        protected float _heartBeatTimeoutRemain;
        protected bool _heartBeatStart;

        /// <summary>
        /// Running totals behind getRequestAvgRTT and getFinishedRequestTotalCount. Nothing resets
        /// them, so they cover the whole life of the component.
        /// </summary>
        protected int _requestTotalCount;
        protected float _requestSumTime;

        /// <summary>
        /// Counts notifications handed out by Update, whether or not a handler was subscribed.
        /// </summary>
        protected int _receivedNotificationCount;

        /// <summary>
        /// _needReconnect means a reconnect is scheduled and waiting on _autoReconnectTimer.
        /// _reconnecting means connect() was started and the connected event is still awaited.
        /// Either flag keeps isConnected true and pauses heartbeat and sending in Update.
        /// </summary>
        protected bool _needReconnect = false;
        protected bool _reconnecting = false;
        protected float _autoReconnectTimer;
        /// <summary>
        /// Attempts made since the last success or final failure. reconnect increments it, and
        /// onConnectedCallback and reconnectFail reset it to 0.
        /// </summary>
        protected int _currentAutoReconnectRetryCount = 0;

        /// <summary>
        /// Stamped on pause and again on resume; the gap between the two decides whether
        /// OnApplicationPause treats the link as dead.
        /// </summary>
        protected System.DateTime _lastConnectionActiveTime;

        /**
        Events
        */
        public delegate void ConnectionOpenCallback(NetworkManager manager, System.Uri uri);
        /// <summary>
        /// Raised only for a first connect; a successful reconnect raises reconnectCallback
        /// instead.
        /// </summary>
        public event ConnectionOpenCallback connectionOpenCallback;

        public delegate void ConnectionCloseCallback(NetworkManager manager, bool closeFromServer, uint code, string message, System.Exception error);
        /// <summary>
        /// close raises this with closeFromServer false and code kConnectionCloseErrorID, and
        /// reconnectFail does the same but adds a ReconnectFailedException. onCloseCallback raises
        /// it with true plus the server's own code and message.
        /// </summary>
        public event ConnectionCloseCallback connectionCloseCallback;

        public delegate void HeartBeatCallback(NetworkManager manager);
        /// <summary>
        /// Raised on every pong.
        /// </summary>
        public event HeartBeatCallback heartBeatCallback;

        public delegate void ReconnectCallback(NetworkManager manager);
        public event ReconnectCallback reconnectCallback;

        public delegate void ConnectionErrorCallback(NetworkManager manager, System.Exception connectionError);
        /// <summary>
        /// Raised for socket errors and heartbeat timeouts, after unfinished requests are failed
        /// and before the reconnect decision.
        /// </summary>
        public event ConnectionErrorCallback connectionErrorCallback;

        /**
        Properties
        */
        public System.Uri serverUri { get; protected set; }
        /// <summary>
        /// Null when no socket is held. Every path that drops the socket first detaches the six
        /// handlers, so events from an old socket do not reach this manager.
        /// </summary>
        public JZWebSocket connection { get; protected set; }

        /// <summary>
        /// Kept in send order. An entry stays in the list while it awaits its answer, and Update
        /// removes it only after its callback has run.
        /// </summary>
        public List<Request> requests { get; protected set; }
        public List<Notification> notifications { get; protected set; }
        /// <summary>
        /// Holds notification objects that were already dispatched, so
        /// onNotificationReceivedCallback can reuse them instead of allocating a new one per
        /// message.
        /// </summary>
        protected List<Notification> notificationPool { get; set; }

        /// <summary>
        /// connectTimeout and requestTimeout are handed to JZWebSocket when it is built, so a
        /// change takes effect at the next connect or reconnect.
        /// </summary>
        public System.TimeSpan connectTimeout { get; set; }

        public System.TimeSpan requestTimeout { get; set; }

        /// <summary>
        /// Seconds of quiet before a ping is sent; 0 or less turns pinging off in Update.
        /// </summary>
        public float heartBeatFrequency { get; set; }

        public float heartBeatTimeout { get; set; }

        /// <summary>
        /// Changing the value clears both timers, so re-enabling starts a full interval with no
        /// pending timeout. Assigning the same value keeps the timers as they are.
        /// </summary>
        public bool heartBeatStart {
            get { return _heartBeatStart; }
            set {
                if (_heartBeatStart != value) {
                    _heartBeatTimer = 0f;
                    _heartBeatTimeoutRemain = 0f;
                }
                _heartBeatStart = value;
            }
        }

        /// <summary>
        /// With the Start defaults (frequency 3, retry count 2), a failure waits 3 s and tries once
        /// (count 1). If that fails, it waits 3 s and tries again (count 2). If that fails too, 2
        /// &lt; 2 is false and reconnectFail runs.
        /// </summary>
        public bool autoReconnect { get; set; }

        /// <summary>
        /// Must be above 0. Update only counts the reconnect timer down while it is positive, so
        /// with 0 a scheduled reconnect never starts.
        /// </summary>
        public float autoReconnectFrequency { get; set; }

        public int autoReconnectRetryCount { get; set; }

        /**
        Public Methods
        */
        public bool connect (System.Uri uri) {
            // close previous connection and reset
            close();

            // save uri for reconnect use
            serverUri = uri;

            // create connection
            connection = new JZWebSocket(uri, connectTimeout, requestTimeout);

            // register callbacks
            connection.connectedCallback += onConnectedCallback;
            // All six handlers are attached before connect() so that any event raised during the
            // attempt reaches this manager.
            connection.messageReceivedCallback += onMessageReceivedCallback;
            connection.heartBeatPongReceivedCallback += onHeartBeatPongReceivedCallback;
            connection.notificationReceivedCallback += onNotificationReceivedCallback;
            connection.closeCallback += onCloseCallback;
            connection.errorCallback += onErrorCallback;
            
            // try connect
            if (connection.connect()) {
                // True only means connect() accepted the attempt; sending starts once
                // onConnectedCallback opens the gate. serverUri stays set either way, so a later
                // reconnect can reuse it.
                return true;
            } else {
                // unregister callbacks
                connection.connectedCallback -= onConnectedCallback;
                // When the start is refused, the handlers are removed and the socket is dropped
                // without calling its close. No close or error event is raised, and queued
                // requests keep waiting.
                connection.messageReceivedCallback -= onMessageReceivedCallback;
                connection.heartBeatPongReceivedCallback -= onHeartBeatPongReceivedCallback;
                connection.notificationReceivedCallback -= onNotificationReceivedCallback;
                connection.closeCallback -= onCloseCallback;
                connection.errorCallback -= onErrorCallback;
                // close and reset connection
                connection = null;
                return false;
            }
        }

        /// <summary>
        /// Does nothing without a socket. Otherwise it detaches the handlers before closing, so any
        /// close event the socket raises does not reach onCloseCallback. It then fails unfinished
        /// requests with kConnectionCloseErrorID and no exception, and raises the close event with
        /// closeFromServer false. The callbacks of those requests run on the next Update.
        /// </summary>
        public void close () {
            if (connection != null) {
                Debug.Log("<NetworkManager> connection close form client");
                
                connection.connectedCallback -= onConnectedCallback;
                connection.messageReceivedCallback -= onMessageReceivedCallback;
                connection.heartBeatPongReceivedCallback -= onHeartBeatPongReceivedCallback;
                connection.notificationReceivedCallback -= onNotificationReceivedCallback;
                connection.closeCallback -= onCloseCallback;
                connection.errorCallback -= onErrorCallback;
                
                connection.close();
                connection = null;

                _allowSendRequest = false;

                // set all request failed, connection closed by user
                for (int i=0; i<requests.Count; ++i) {
                    Request r = requests[i];
                    if (!r.response.finished) {
                        r.response = new Response {
                            finished = true,
                            connectionError = null,
                            errorID = kConnectionCloseErrorID,
                            message = null
                        };

                    }
                }

                if (connectionCloseCallback != null) {
                    connectionCloseCallback(this, false, kConnectionCloseErrorID, null, null);
                }
            }
        }

        public bool isConnected () {
            // Also true while a reconnect is scheduled or running, so a short outage still reads
            // as connected. It is false only when no socket is ready and neither reconnect flag is
            // set.
            return (connection != null && connection.isReady) || _needReconnect || _reconnecting;
        }

        public Request request (string serviceName, string message, RequestCallback callback) {
            // Encodes the text as UTF-8 and queues it; nothing is sent here.
            byte[] buf = System.Text.Encoding.UTF8.GetBytes(message);
            return sendRequest(serviceName, buf, callback);
        }
        
        /// <summary>
        /// Only queues the request. requestIndex -1 appends. Any other value goes through
        /// List.Insert, so 0 makes the request the next one sent, and a value outside 0..Count
        /// throws ArgumentOutOfRangeException. messageID stays kUnknownMessageID until the send.
        /// </summary>
        public Request sendRequest (string serviceName, byte[] message, RequestCallback callback, int requestIndex = -1) {
            Request r = new Request {
                serviceName = serviceName,
                message = message,
                messageID = kUnknownMessageID,
                callback = callback,
                response = new Response { finished = false, receiveTime = System.DateTime.MinValue },
                sendTime = System.DateTime.MinValue
            };

            if (requestIndex == -1) {
                requests.Add(r);
                return r;
            } else {
                requests.Insert(requestIndex, r);
                return r;
            }
        }

        protected bool sendNextRequest () {
            // Update removes finished entries before calling this, so requests[0] is normally the
            // oldest request not yet answered.
            if (connection != null && connection.isReady && requests.Count > 0) {
                Request r = requests[0];
                // The send time is stamped here. Together with the response's receiveTime it gives the
                // round trip used by getRequestAvgRTT.
                r.sendTime = System.DateTime.UtcNow;
                r.messageID = connection.sendMessage(r.serviceName, r.message, false); // non-binary message
                // A zero ID means the socket refused the message. The request is finished at once
                // with an InvalidMessageException and errorID 0, and true is still returned, so
                // Update closes the gate.
                if (r.messageID == kUnknownMessageID) {
                    Debug.Log("<NetworkManager> send request invalid!");

                    r.response = new Response {
                        finished = true,
                        connectionError = new InvalidMessageException("send request invalid"),
                        errorID = kUnknownMessageID,
                        message = null
                    };
                } else {
                    Debug.Log("<NetworkManager> send request with message id:" + r.messageID);
                }
                return true;
            }
            return false;
        }

        protected void connectionHeartBeat () {
            if (connection != null && connection.isReady) {
                Debug.Log("<NetworkManager> heart beat ping");
                connection.sendHeartBeatPing();
                // The interval restarts at each ping, and the pong resets it again. With the
                // defaults, a ping goes out after 25 s, and the link is declared dead if no pong
                // arrives within the following 5 s.
                _heartBeatTimer = 0f;
                _heartBeatTimeoutRemain = heartBeatTimeout;
            }
        }

        /// <summary>
        /// Handled like a socket error: unfinished requests fail with a HeartBeatTimeoutException
        /// and errorID 0, the error event fires, and the retry limit then picks needReconnect or
        /// reconnectFail. The socket itself is closed by whichever of those two runs.
        /// </summary>
        protected void connectionHeartBeatTimeout () {
            Debug.Log("<NetworkManager> heart beat time out!");

            HeartBeatTimeoutException ex = new HeartBeatTimeoutException("heart beat time out");

            // set all no-finished request error
            for (int i=0; i<requests.Count; ++i) {
                Request r = requests[i];
                if (!r.response.finished) {
                    r.response = new Response {
                        finished = true,
                        connectionError = ex,
                        errorID = kUnknownMessageID,
                        message = null
                    };
                }
            }

            if (connectionErrorCallback != null) {
                connectionErrorCallback(this, ex);
            }

            // try reconnect
            if (autoReconnect && _currentAutoReconnectRetryCount < autoReconnectRetryCount) {
                needReconnect();
            } else {
                reconnectFail();
            }
        }
        
        /// <summary>
        /// Drops the socket without raising any close event and arms the delay. Update then counts
        /// _autoReconnectTimer down and calls reconnect, while heartbeat and sending stay paused.
        /// </summary>
        protected void needReconnect () {
            if (connection != null) {
                // unregister connection callbacks
                connection.connectedCallback -= onConnectedCallback;
                connection.messageReceivedCallback -= onMessageReceivedCallback;
                connection.heartBeatPongReceivedCallback -= onHeartBeatPongReceivedCallback;
                connection.notificationReceivedCallback -= onNotificationReceivedCallback;
                connection.closeCallback -= onCloseCallback;
                connection.errorCallback -= onErrorCallback;
                
                // close current connection
                connection.close();
                connection = null;
            }

            _allowSendRequest = false;
            _needReconnect = true;
            _autoReconnectTimer = autoReconnectFrequency;
        }

        /// <summary>
        /// Returns false and ends in reconnectFail when no URI was ever given. When reached from
        /// Update, needReconnect has already dropped the socket, so the close call below finds none
        /// and raises no event.
        /// </summary>
        protected bool reconnect () {
            if (serverUri != null) {
                // close previous connection
                close();

                // The attempt is counted before connecting, so a refused start is measured against
                // the limit just below.
                _currentAutoReconnectRetryCount++;

                Debug.Log("<NetworkManager> try reconnect " + _currentAutoReconnectRetryCount + " times");

                // recreate connection
                connection = new JZWebSocket(serverUri, connectTimeout, requestTimeout);
                // register callbacks
                connection.connectedCallback += onConnectedCallback;
                connection.messageReceivedCallback += onMessageReceivedCallback;
                connection.heartBeatPongReceivedCallback += onHeartBeatPongReceivedCallback;
                connection.notificationReceivedCallback += onNotificationReceivedCallback;
                connection.closeCallback += onCloseCallback;
                connection.errorCallback += onErrorCallback;
                
                // try connect
                if (connection.connect()) {
                    // _reconnecting makes onConnectedCallback raise reconnectCallback instead of
                    // connectionOpenCallback, and reset the counter.
                    _reconnecting = true;
                    return true;
                } else {
                    // unregister callbacks
                    connection.connectedCallback -= onConnectedCallback;
                    connection.messageReceivedCallback -= onMessageReceivedCallback;
                    connection.heartBeatPongReceivedCallback -= onHeartBeatPongReceivedCallback;
                    connection.notificationReceivedCallback -= onNotificationReceivedCallback;
                    connection.closeCallback -= onCloseCallback;
                    connection.errorCallback -= onErrorCallback;
                    // close connection
                    connection = null;

                    // A refused start schedules the next attempt directly, in the same way an
                    // error event would.
                    if (autoReconnect && _currentAutoReconnectRetryCount < autoReconnectRetryCount) {
                        needReconnect();
                    } else {
                        reconnectFail();
                    }
                    return false;
                }
            } else {
                reconnectFail();
                return false;
            }
        }

        /// <summary>
        /// Final failure. It closes any socket and fails unfinished requests with
        /// kConnectionCloseErrorID plus a ReconnectFailedException, so isConnectionAbort and
        /// isConnectionError both report true for them. It then raises the close event and clears
        /// _reconnecting and the counter, so a later error starts with a fresh retry count.
        /// </summary>
        protected void reconnectFail () {
            if (connection != null) {
                // unregister callbacks
                connection.connectedCallback -= onConnectedCallback;
                connection.messageReceivedCallback -= onMessageReceivedCallback;
                connection.heartBeatPongReceivedCallback -= onHeartBeatPongReceivedCallback;
                connection.notificationReceivedCallback -= onNotificationReceivedCallback;
                connection.closeCallback -= onCloseCallback;
                connection.errorCallback -= onErrorCallback;
                
                // close current connection
                connection.close();
                connection = null;
            }

            Debug.Log("<NetworkManager> reconnect fail!");

            ReconnectFailedException ex = new ReconnectFailedException("reconnect fail");

            // set all request failed
            for (int i=0; i<requests.Count; ++i) {
                Request r = requests[i];
                if (!r.response.finished) {
                    r.response = new Response {
                        finished = true,
                        connectionError = ex,
                        errorID = kConnectionCloseErrorID,
                        message = null
                    };
                }
            }

            if (connectionCloseCallback != null) {
                connectionCloseCallback(this, false, kConnectionCloseErrorID, null, ex);
            }

            _reconnecting = false;
            _currentAutoReconnectRetryCount = 0;
        }

        /**
        Callbacks
        */
        protected void onConnectedCallback (JZWebSocket ws) {
            // Both branches open the gate, so the head of the queue goes out on the next Update.
            if (!_reconnecting) { // not reconnect, first connect
                Debug.Log("<NetworkManager> connected");

                if (connectionOpenCallback != null) {
                    connectionOpenCallback(this, serverUri);
                }
            } else {
                Debug.Log("<NetworkManager> reconnected");
                _reconnecting = false;
                _currentAutoReconnectRetryCount = 0;

                if (reconnectCallback != null) {
                    reconnectCallback(this);
                }
            }

            _allowSendRequest = true;
        }

        /// <summary>
        /// Marks every queued request with this messageID as answered, logging a second match or a
        /// request that was already finished; the answer overwrites any earlier result. receiveTime
        /// is set only here, which lets Update add this request's round trip.
        /// </summary>
        protected void onMessageReceivedCallback (JZWebSocket ws, uint messageID, uint errorID, string message) {
            if (errorID == kNoErrorID) {
                bool found = false;
                for (int i=0; i<requests.Count; ++i) {
                    Request r = requests[i];
                    if (r.messageID == messageID) {
                        if (found) {
                            Debug.LogWarning("<NetworkManager> request [" + r.messageID + "] duplicated!");
                        }
                        if (r.response.finished) {
                            Debug.LogWarning("<NetworkManager> request [" + r.messageID + "] has already finished!");
                        }
                        r.response = new Response {
                            finished = true,
                            connectionError = null,
                            errorID = kNoErrorID,
                            message = message,
                            receiveTime = System.DateTime.UtcNow
                        };
                        found = true;
                    }
                }
                // A successful answer opens the gate even when no request matched.
                _allowSendRequest = true;
            } else {
                bool found = false;
                for (int i=0; i<requests.Count; ++i) {
                    Request r = requests[i];
                    if (r.messageID == messageID) {
                        if (found) {
                            Debug.LogWarning("<NetworkManager> request [" + r.messageID + "] duplicated!");
                        }
                        if (r.response.finished) {
                            Debug.LogWarning("<NetworkManager> request [" + r.messageID + "] has already finished!");
                        }
                        r.response = new Response {
                            finished = true,
                            connectionError = null,
                            errorID = errorID,
                            message = message,
                            receiveTime = System.DateTime.UtcNow
                        };
                        found = true;
                    }
                }
                // With the constant at 1000, an errorID of 5 keeps the gate shut so Update sends
                // nothing further, while 1200 lets the next request go.
                if (errorID < kFatalErrorID) { // fatal error
                    _allowSendRequest = false;
                } else {
                    _allowSendRequest = true;
                }
            }
        }

        /// <summary>
        /// Clearing both timers cancels the pending timeout and restarts the interval, so the next
        /// ping follows heartBeatFrequency seconds after this pong.
        /// </summary>
        protected void onHeartBeatPongReceivedCallback (JZWebSocket ws) {
            Debug.Log("<NetworkManager> heart beat pong");
            _heartBeatTimeoutRemain = 0f;
            _heartBeatTimer = 0f;

            if (heartBeatCallback != null) {
                heartBeatCallback(this);
            }
        }
        /// <summary>
        /// Only queues the text; notificationCallback runs later from Update. Pooled objects are
        /// reused, so a handler that keeps a Notification will see its message replaced once the
        /// object is recycled.
        /// </summary>
        protected void onNotificationReceivedCallback (JZWebSocket ws, string message) {
            Debug.Log("<NetworkManager> notification received");

            Notification n;
            if (notificationPool.Count > 0) {
                n = notificationPool[0];
                notificationPool.RemoveAt(0);
                n.message = message;
            } else {
                n = new Notification {
                    message = message
                };
            }
            notifications.Add(n);
        }

        /// <summary>
        /// A server close fails unfinished requests the same way close does, but no reconnect is
        /// scheduled here. The ushort close code is passed on widened to uint.
        /// </summary>
        protected void onCloseCallback (JZWebSocket ws, ushort code, string message) {
            Debug.Log("<NetworkManager> connection close form server");

            connection.connectedCallback -= onConnectedCallback;
            connection.messageReceivedCallback -= onMessageReceivedCallback;
            connection.heartBeatPongReceivedCallback -= onHeartBeatPongReceivedCallback;
            connection.notificationReceivedCallback -= onNotificationReceivedCallback;
            connection.closeCallback -= onCloseCallback;
            connection.errorCallback -= onErrorCallback;
            
            connection = null;

            _allowSendRequest = false;

            // set all request failed, connection closed by server
            for (int i=0; i<requests.Count; ++i) {
                Request r = requests[i];
                if (!r.response.finished) {
                    r.response = new Response {
                        finished = true,
                        connectionError = null,
                        errorID = kConnectionCloseErrorID,
                        message = null
                    };

                }
            }
            
            if (connectionCloseCallback != null) {
                connectionCloseCallback(this, true, code, message, null);
            }
        }

        /// <summary>
        /// Unfinished requests keep errorID 0 and carry the socket's exception, so
        /// isConnectionError is true and isConnectionSuccess is false for them. The retry limit
        /// then decides between a delayed reconnect and reconnectFail.
        /// </summary>
        protected void onErrorCallback (JZWebSocket ws, System.Exception ex) {
            Debug.Log("<NetworkManager> connection error:" + (ex != null ? ex.Message : string.Empty));

            // set all no-finished request error
            for (int i=0; i<requests.Count; ++i) {
                Request r = requests[i];
                if (!r.response.finished) {
                    r.response = new Response {
                        finished = true,
                        connectionError = ex,
                        errorID = kUnknownMessageID,
                        message = null
                    };
                }
            }

            if (connectionErrorCallback != null) {
                connectionErrorCallback(this, ex);
            }

            // try reconnect
            if (autoReconnect && _currentAutoReconnectRetryCount < autoReconnectRetryCount) {
                needReconnect();
            } else {
                reconnectFail();
            }
        }

        /**
        Tools
        */
        void Start () {
            // The lists are created at the end of Start, so queueing a request before Start runs
            // would hit a null list. Setting heartBeatStart to true here also clears the heartbeat
            // timers.
            connectTimeout = System.TimeSpan.FromSeconds(10f);
            requestTimeout = System.TimeSpan.FromSeconds(10f);

            heartBeatStart = true;
            heartBeatFrequency = 25f;
            heartBeatTimeout = 5f;

            autoReconnect = true;
            autoReconnectFrequency = 3f;
            autoReconnectRetryCount = 2;

            requests = new List<Request>();

            notifications = new List<Notification>();
            notificationPool = new List<Notification>();
        }

        /// <summary>
        /// Order within a frame matters: first the reconnect timer, then the heartbeat, then
        /// callbacks and removal of finished requests, then at most one send, then at most one
        /// notification.
        /// </summary>
        void Update () {

            // auto reconnect
            if (_needReconnect && _autoReconnectTimer > 0f) {
                // Unscaled time keeps reconnect and heartbeat timing independent of
                // Time.timeScale, so a game paused with a time scale of 0 still counts down.
                _autoReconnectTimer -= Time.unscaledDeltaTime;
                if (_autoReconnectTimer <= 0f) {
                    _needReconnect = false;
                    reconnect();
                }
            }

            // heart beat
            if (connection != null && connection.isReady && !_needReconnect && !_reconnecting && heartBeatStart) {
                // A positive remainder means a ping is awaiting its pong; otherwise the ping
                // interval runs.
                if (_heartBeatTimeoutRemain > 0f) {
                    _heartBeatTimeoutRemain -= Time.unscaledDeltaTime;
                    if (_heartBeatTimeoutRemain <= 0f) {
                        connectionHeartBeatTimeout();
                    }
                } else {
                    _heartBeatTimer += Time.unscaledDeltaTime;
                    if (heartBeatFrequency > 0f && _heartBeatTimer >= heartBeatFrequency) {
                        connectionHeartBeat();
                    }
                }
            }

            // requests
            for (int i=0; i<requests.Count; ++i) {
                Request r = requests[i];

                // this one response finished
                if (r.response.finished) {
                    // Callbacks run here rather than in the socket handlers, so every result,
                    // including those from the close and error paths, is delivered from Update.
                    if (r.callback != null) {
                        r.callback(r, r.response.message, r.response.errorID, r.response.connectionError);
                    }

                    // The callback may have queued a request ahead of this one, so it is found again.
                    i = requests.IndexOf(r);
                    requests.RemoveAt(i);
                    // Stepping back keeps the entry that moved into this slot from being skipped.
                    i--;

                    // Every finished request is counted, but only those with both timestamps add
                    // time. Failure responses keep receiveTime at its default of DateTime.MinValue. For
                    // example, one 0.2 s answer plus one failed request gives an average of 0.1 s.
                    _requestTotalCount ++;
                    if (r.sendTime != System.DateTime.MinValue && r.response.receiveTime != System.DateTime.MinValue) {
                        _requestSumTime += (float)(r.response.receiveTime - r.sendTime).TotalSeconds;
                    }
                }
            }

            // try send next request
            if (_allowSendRequest && !_needReconnect && !_reconnecting) {
                // The gate closes only when something was sent. With an empty queue or no ready
                // socket it stays open for a later frame.
                if (sendNextRequest()) {
                    _allowSendRequest = false;
                }
            }
            
            // notification
            if (notifications.Count > 0) {
                // One notification per frame: with 3 queued, the last one is handed out two frames
                // after the first.
                Notification n = notifications[0];
                if (notificationCallback != null) {
                    notificationCallback(this, n);
                }
                // The object goes back to the pool right after the handler returns.
                notificationPool.Add(n);
                notifications.RemoveAt(0);

                _receivedNotificationCount ++;
            }
        }

        /// <summary>
        /// On resume, a gap of at least heartBeatFrequency seconds (25 by default) counts as a
        /// heartbeat timeout, as long as a socket exists and autoReconnect is on. For example, a 30
        /// s pause fails unfinished requests, and the retry limit then picks a reconnect or
        /// reconnectFail.
        /// </summary>
        void OnApplicationPause (bool pauseStatus) {
            if (pauseStatus) {
                _lastConnectionActiveTime = System.DateTime.UtcNow;
            } else {
                if (connection != null && autoReconnect) {
                    double duration = (System.DateTime.UtcNow - _lastConnectionActiveTime).TotalSeconds;
                    // not active for more than heartBeatFrequency, means connection is down
                    if (duration >= heartBeatFrequency) {
                        // if disabled heartBeat, means we cannot receive ping from server, will never know connection down without make a request
                        // if disabled heartBeat, we need to assume connection is down here, and need reconnect
                        connectionHeartBeatTimeout();
                    }
                }

                _lastConnectionActiveTime = System.DateTime.UtcNow;
            }
        }

        /// <summary>
        /// Finished requests that Update has not yet removed are left out of the count.
        /// </summary>
        public int getNoFinishedRequestCount () {
            int count = 0;
            for (int i=0; i<requests.Count; ++i) {
                if (!requests[i].response.finished) {
                    count ++;
                }
            }
            return count;
        }

        /// <summary>
        /// Mean seconds per finished request. Failed requests count in the divisor with no time
        /// added, and 0 is returned before any request has finished.
        /// </summary>
        public float getRequestAvgRTT () {
            if (_requestTotalCount > 0) {
                return _requestSumTime / _requestTotalCount;
            }
            return 0f;
        }

        public int getFinishedRequestTotalCount () {
            return _requestTotalCount;
        }

        public int getReceivedNotificationCount () {
            return _receivedNotificationCount;
        }

        /**
        Objects
        */
        public class Request {
            public string serviceName;
            public byte[] message;
            public uint messageID;
            public RequestCallback callback;
            public Response response;
            public System.DateTime sendTime;

            /// <summary>
            /// All four checks return false while the response is unfinished. A success needs
            /// errorID 0 and no exception.
            /// </summary>
            public bool isConnectionSuccess () {
                if (response.finished) {
                    if (response.errorID == kNoErrorID && response.connectionError == null) {
                        return true;
                    }
                    return false;
                }
                return false;
            }
            /// <summary>
            /// True for any server error ID, including those at or above kFatalErrorID. Local
            /// failures carry 0 and close failures carry kConnectionCloseErrorID, so neither
            /// counts.
            /// </summary>
            public bool isConnectionFatal () {
                if (response.finished) {
                    if (response.errorID != kNoErrorID && response.errorID != kConnectionCloseErrorID) {
                        return true;
                    }
                    return false;
                }
                return false;
            }
            /// <summary>
            /// True for socket errors, heartbeat timeouts, refused sends and a final reconnect
            /// failure. Plain client or server closes carry no exception, so they give false.
            /// </summary>
            public bool isConnectionError () {
                if (response.finished) {
                    if (response.connectionError != null) {
                        return true;
                    }
                    return false;
                }
                return false;
            }
            /// <summary>
            /// A client close, a server close or reconnectFail counts; a socket error or heartbeat
            /// timeout alone does not.
            /// </summary>
            public bool isConnectionAbort () {
                if (response.finished) {
                    if (response.errorID == kConnectionCloseErrorID || response.connectionError is ReconnectFailedException) {
                        return true;
                    }
                    return false;
                }
                return false;
            }
        }
        /// <summary>
        /// Gets the response's message, errorID and connectionError as separate arguments, and is
        /// invoked once per request from Update just before the request leaves the queue.
        /// </summary>
        public delegate void RequestCallback (Request request, string message, uint errorID, System.Exception connectionError);

        /// <summary>
        /// receiveTime is the arrival time, set only for answers from the server.
        /// </summary>
        public struct Response {
            public bool finished;
            public System.Exception connectionError;
            public uint errorID;
            public string message;
            public System.DateTime receiveTime;
        }

        /// <summary>
        /// Instances are pooled and reused for later messages.
        /// </summary>
        public class Notification {
            public string message;
        }
        public delegate void NotificationCallback (NetworkManager manager, Notification notification);
        /// <summary>
        /// Raised from Update. Without a subscriber, notifications are still removed from the queue
        /// and counted.
        /// </summary>
        public event NotificationCallback notificationCallback;
    }
}
