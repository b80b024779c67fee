using System.Threading.Tasks;
using UnityEngine;

namespace Game.Tests
{
    // A clean world with the stand-in server running on 127.0.0.1.
    public abstract class ServerWorld : World
    {
        protected readonly GameServer.GameServer Server = GameServer.GameServer.Start();

        public override void Dispose()
        {
            Server.DisposeAsync().AsTask().GetAwaiter().GetResult();
            base.Dispose();
        }

        protected static void Wait(AsyncOperation op) { Engine.RunUntil(() => op.isDone, 10f); }
    }
}
