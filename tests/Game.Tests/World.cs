using System;
using System.IO;
using LuaFramework;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world per process: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    // Base of the tests that use the engine: each starts from a clean world in its own data folder.
    public abstract class World : IDisposable
    {
        protected World()
        {
            Engine.Reset(Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N")));
            // The project's own statics: the facade's registry and the settings.
            AppFacade.Instance.ShutDown();
            AppConst.Reset();
        }

        public virtual void Dispose() { Engine.Reset(); }

        protected static void Frames(int count, float seconds = 1f / 60f)
        {
            for (int i = 0; i < count; i++) Engine.Tick(seconds);
        }
    }
}
