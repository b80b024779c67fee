/*
 * Drives NetworkManager, NetworkPushManager and JZWebSocket against the game WebSocket of the test
 * server. It covers request order, answers and statistics, heartbeats, pushed notifications,
 * reconnects, closing, and the Lua bindings of both managers. Push and Drop post to the server's
 * HTTP endpoints to send a notification or cut the socket, and StartNetwork registers a manager
 * and lets one frame pass. Each wait goes through Engine.RunUntil with a time limit, so a missed
 * expectation shows up as a false result rather than a hang.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using LuaFramework;
using LuaInterface;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The network managers against the stand-in server's WS /game (an echo, pings, pushes).
    public class NetworkTests : ServerWorld
    {
        public NetworkTests() : base(true) { }

        /// <summary>
        /// Blocks on the POST and throws on a non-success status, so the notification is queued on
        /// the server before the test goes on.
        /// </summary>
        void Push(string text)
        {
            using (HttpClient http = new HttpClient())
                http.PostAsync(Server.Url + "push", new StringContent(text)).Result.EnsureSuccessStatusCode();
        }

        /// <summary>
        /// Makes the server cut the current socket, which the reconnect test uses to force a
        /// reconnect.
        /// </summary>
        void Drop()
        {
            using (HttpClient http = new HttpClient())
                http.PostAsync(Server.Url + "drop", null).Result.EnsureSuccessStatusCode();
        }

        NetworkManager StartNetwork()
        {
            NetworkManager net = AppFacade.Instance.AddManager<NetworkManager>("NetworkManager");
            Frames(1);
            return net;
        }

        [Fact]
        public void RequestsGoOneAtATimeAndComeBackWithTheAnswer()
        {
            NetworkManager net = StartNetwork();
            Uri opened = null;
            net.connectionOpenCallback += (m, uri) => opened = uri;
            // connect returns true as soon as the attempt starts; the open callback comes later,
            // so the test waits for it.
            Assert.True(net.connect(Server.GameUri));
            Assert.True(Engine.RunUntil(() => opened != null, 10f));

            List<string> answers = new List<string>();
            // The server echoes each payload back as the answer. A sendRequest with 0 as its last
            // argument goes ahead of the queued requests, so the answers arrive as carol, alice,
            // bob even though carol was sent last. All three count as unfinished until they are
            // answered.
            NetworkManager.Request first = net.request("user.login", "alice", (r, message, errorID, error) => answers.Add(message));
            net.request("user.info", "bob", (r, message, errorID, error) => answers.Add(message));
            net.sendRequest("user.first", Encoding.UTF8.GetBytes("carol"), (r, message, errorID, error) => answers.Add(message), 0);
            Assert.Equal(3, net.getNoFinishedRequestCount());
            Assert.True(Engine.RunUntil(() => answers.Count == 3, 10f));
            Assert.Equal(new[] { "carol", "alice", "bob" }, answers);
            Assert.True(first.isConnectionSuccess());
            Assert.Equal(3, net.getFinishedRequestTotalCount());
            // With three requests finished, the average round trip time is above zero.
            Assert.True(net.getRequestAvgRTT() > 0);

            // A callback that queues a request ahead of the queue: both are answered, each once.
            int reported = 0;
            string ahead = null;
            // A request queued from inside the callback is answered as well, while the outer
            // callback still runs only once, so reported ends at 1.
            net.request("user.next", "dave", (r, message, errorID, error) =>
            {
                if (reported++ == 0) net.sendRequest("user.ahead", Encoding.UTF8.GetBytes("erin"), (r2, m2, e2, x2) => ahead = m2, 0);
            });
            Assert.True(Engine.RunUntil(() => ahead != null, 10f));
            Assert.Equal("erin", ahead);
            Assert.Equal(1, reported);

            int beats = 0;
            net.heartBeatCallback += m => beats++;
            // An interval of 0.2 seconds sends pings often enough for two beats to arrive within
            // the wait.
            net.heartBeatFrequency = 0.2f;
            Assert.True(Engine.RunUntil(() => beats == 2, 10f));

            List<string> notes = new List<string>();
            net.notificationCallback += (m, n) => notes.Add(n.message);
            Push("news 1");
            Push("news 2");
            Assert.True(Engine.RunUntil(() => notes.Count > 0, 10f));
            // The two pushes are delivered one per frame: only one has arrived after the first
            // wait, and the second arrives after one more frame.
            Assert.Single(notes);
            Frames(1);
            Assert.Equal(new[] { "news 1", "news 2" }, notes);
            Assert.Equal(2, net.getReceivedNotificationCount());

            uint closeCode = 0;
            net.connectionCloseCallback += (m, fromServer, code, message, error) => closeCode = code;
            // A request still pending at close is aborted, and the close callback receives
            // kConnectionCloseErrorID as its code.
            NetworkManager.Request pending = net.request("user.slow", "x", null);
            net.close();
            Assert.Equal(NetworkManager.kConnectionCloseErrorID, closeCode);
            Assert.True(pending.isConnectionAbort());
            Assert.False(net.isConnected());
        }

        [Fact]
        public void ALostConnectionReconnectsThenGivesUpAfterTheRetries()
        {
            NetworkManager net = StartNetwork();
            bool opened = false;
            int errors = 0, reconnects = 0;
            Exception closedWith = null;
            net.connectionOpenCallback += (m, uri) => opened = true;
            net.connectionErrorCallback += (m, e) => errors++;
            net.reconnectCallback += m => reconnects++;
            net.connectionCloseCallback += (m, fromServer, code, message, error) => closedWith = error;
            net.connect(Server.GameUri);
            Assert.True(Engine.RunUntil(() => opened, 10f));

            Drop();
            // After the drop the manager reports one error and one reconnect, and the echo below
            // shows that the new connection carries requests.
            Assert.True(Engine.RunUntil(() => reconnects == 1, 20f));
            Assert.Equal(1, errors);
            Assert.True(net.isConnected());
            string answer = null;
            net.request("user.again", "hi", (r, message, errorID, error) => answer = message);
            Assert.True(Engine.RunUntil(() => answer != null, 10f));
            Assert.Equal("hi", answer);

            // With the server gone, the reconnect attempts fail and errors climbs from 1 to 4. The
            // close callback then receives a ReconnectFailedException and the manager reports
            // itself disconnected.
            Server.DisposeAsync().AsTask().Wait();
            Assert.True(Engine.RunUntil(() => closedWith != null, 30f));
            Assert.IsType<ReconnectFailedException>(closedWith);
            Assert.Equal(4, errors);
            Assert.False(net.isConnected());
        }

        [Fact]
        public void APushReachesLuaThroughTheNetworkPushManager()
        {
            ResourceManager res;
            StartLua(out res).DoFile("Network");
            NetworkPushManager push = AppFacade.Instance.AddManager<NetworkPushManager>("NetworkPushManager");
            Frames(1);
            bool opened = false;
            push.connectionOpenCallback += (m, uri) => opened = true;
            push.connect(Server.GameUri);
            Assert.True(Engine.RunUntil(() => opened, 10f));

            string answer = null, ahead = null;
            int reported = 0;
            // This checks the same rule as the NetworkManager test: the request sent ahead from
            // inside the callback is answered too, and the finished total counts both requests.
            push.request("chat.send", "hello", (r, message, errorID, error) =>
            {
                answer = message;
                if (reported++ == 0) push.sendRequest("chat.ahead", Encoding.UTF8.GetBytes("again"), (r2, m2, e2, x2) => ahead = m2, 0);
            });
            Assert.True(Engine.RunUntil(() => ahead != null, 10f));
            Assert.Equal("hello", answer);
            Assert.Equal("again", ahead);
            Assert.Equal(1, reported);
            Assert.Equal(2, push.getFinishedRequestTotalCount());

            Push("gift");
            Assert.True(Engine.RunUntil(() => (string)Util.CallMethod("Network", "Pushed")[0] == "gift", 10f));
            push.close();
        }

        [Fact]
        public void AnErrorReplyLetsTheNextRequestGo()
        {
            RepliedPushManager push = AppFacade.Instance.AddManager<RepliedPushManager>("NetworkPushManager");
            Frames(1);
            bool opened = false;
            push.connectionOpenCallback += (m, uri) => opened = true;
            push.connect(Server.GameUri);
            Assert.True(Engine.RunUntil(() => opened, 10f));
            // After CutReplies the server's answers stop reaching the manager, and the test
            // supplies replies itself through Reply.
            push.CutReplies();

            uint failedWith = 0;
            NetworkPushManager.Request first = push.request("shop.buy", "sword", (r, message, errorID, error) => failedWith = errorID);
            NetworkPushManager.Request second = push.request("shop.list", "all", null);
            Frames(1);
            // The error reply with id 7 reaches the callback as errorID 7 and marks the request
            // fatal. The second request, queued behind it, then gets a message id, which shows it
            // has been sent.
            push.Reply(first.messageID, 7, "no gold");
            Frames(1);
            Assert.Equal(7u, failedWith);
            Assert.True(first.isConnectionFatal());
            Assert.NotEqual(NetworkPushManager.kUnknownMessageID, second.messageID);
            push.close();
        }

        [Fact]
        public void NoHeartBeatAtFrequencyZeroAndOnePerIntervalWithNoTimeoutCheck()
        {
            NetworkPushManager push = AppFacade.Instance.AddManager<NetworkPushManager>("NetworkPushManager");
            Frames(1);
            bool opened = false;
            int beats = 0;
            push.connectionOpenCallback += (m, uri) => opened = true;
            push.heartBeatCallback += m => beats++;
            push.heartBeatFrequency = 0f;
            push.connect(Server.GameUri);
            Assert.True(Engine.RunUntil(() => opened, 10f));
            // At frequency 0 no ping goes out: RunUntil returns false after 0.3 seconds with no
            // beat.
            Assert.False(Engine.RunUntil(() => beats > 0, 0.3f));

            // One frame of a whole interval sends a ping; frames of no game time, until its pong
            // and a while after, send no other.
            push.heartBeatTimeout = 0f;
            push.heartBeatFrequency = 0.5f;
            Engine.Tick(0.5f);
            DateTime end = DateTime.UtcNow.AddSeconds(10);
            // Ticks with zero delta until 30 more ticks have passed after the first beat, or until
            // 10 seconds are up; quiet only advances once beats is above zero.
            for (int quiet = 0; quiet < 30 && DateTime.UtcNow < end; quiet += beats > 0 ? 1 : 0)
            {
                Engine.Tick(0f);
                System.Threading.Thread.Sleep(10);
            }
            Assert.Equal(1, beats);
            push.close();
        }

        [Fact]
        public void JZWebSocketNumbersMessagesFromOnePerConnection()
        {
            JZByteBuffer buffer = JZByteBuffer.Allocate(4);
            // WriteUint writes big-endian, so 1 becomes 0, 0, 0, 1.
            buffer.WriteUint(1);
            Assert.Equal(new byte[] { 0, 0, 0, 1 }, buffer.ToArray());

            JZWebSocket ws = new JZWebSocket(Server.GameUri);
            List<string> got = new List<string>();
            bool pong = false, connected = false;
            ws.connectedCallback += s => connected = true;
            ws.messageReceivedCallback += (s, id, errorID, message) => got.Add(id + ":" + errorID + ":" + message);
            ws.heartBeatPongReceivedCallback += s => pong = true;
            ws.connect();
            Assert.True(Engine.RunUntil(() => connected, 10f));
            // sendMessage returns the message id, counting from 1 on each socket. The 5000-byte
            // payload checks that a large message comes back whole, and once isReady is false,
            // sendMessage returns 0.
            Assert.Equal(1u, ws.sendMessage("a", Encoding.UTF8.GetBytes("one")));
            Assert.Equal(2u, ws.sendMessage("b", Encoding.UTF8.GetBytes(new string('x', 5000))));
            ws.sendHeartBeatPing();
            Assert.True(Engine.RunUntil(() => got.Count == 2 && pong, 10f));
            Assert.Equal("1:0:one", got[0]);
            Assert.Equal("2:0:" + new string('x', 5000), got[1]);
            ws.close();
            Assert.True(Engine.RunUntil(() => !ws.isReady, 10f));
            Assert.Equal(0u, ws.sendMessage("c", new byte[] { 1 }));

            JZWebSocket again = new JZWebSocket(Server.GameUri);
            connected = false;
            again.connectedCallback += s => connected = true;
            again.connect();
            Assert.True(Engine.RunUntil(() => connected, 10f));
            // A new socket starts numbering at 1 again.
            Assert.Equal(1u, again.sendMessage("a", Encoding.UTF8.GetBytes("one")));
            again.close();
        }

        [Fact]
        public void TheManagerBindingsConnectRequestAndSubscribeFromLua()
        {
            NetworkManager net = StartNetwork();
            NetworkPushManager push = AppFacade.Instance.AddManager<NetworkPushManager>("NetworkPushManager");
            Frames(1);
            using (LuaState lua = new LuaState())
            {
                LuaBinder.Bind(lua);
                // One bound state drives both managers with the same Lua code. run adds an open
                // handler and connects, ask sends an echo request, and state, keyed by manager,
                // holds what each callback saw.
                lua.DoString(@"state = {}
                function run(net, uri)
                    net.connectionOpenCallback = net.connectionOpenCallback + function(m) state[m] = 'open' end
                    net:connect(uri)
                end
                function ask(net)
                    net:request('echo', 'from lua', function(r, message, errorID) state[net] = message end)
                end
                function get(net) return state[net] end");
                foreach (object manager in new object[] { net, push })
                {
                    lua.GetFunction("run").Call(manager, Server.GameUri);
                    Assert.True(Engine.RunUntil(() => "open".Equals(lua.GetFunction("get").Call(manager)[0]), 10f));
                    lua.GetFunction("ask").Call(manager);
                    Assert.True(Engine.RunUntil(() => "from lua".Equals(lua.GetFunction("get").Call(manager)[0]), 10f));
                }
                net.close();
                push.close();
            }
        }
    }
}
