using LuaFramework;

namespace Game.Tests
{
    // A NetworkPushManager whose replies come from the test instead of the socket.
    public class RepliedPushManager : NetworkPushManager
    {
        public void CutReplies() { connection.messageReceivedCallback -= onMessageReceivedCallback; }

        public void Reply(uint messageID, uint errorID, string message) { onMessageReceivedCallback(connection, messageID, errorID, message); }
    }
}
