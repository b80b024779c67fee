using LuaInterface;
using UnityEngine;

namespace LuaFramework
{
    /// <summary>
    /// Owns the Lua state; its files are read by the LuaLoader from the Lua bundle.
    /// </summary>
    public class LuaManager : Manager
    {
        private LuaState lua;
        private LuaLoader loader;

        void Awake()
        {
            // The loader comes first: it is the file reader of everything the state runs.
            loader = new LuaLoader();
        }

        public void AddBundle(ResourceManager.BundleInfo bundleInfo)
        {
            loader.AddBundle(bundleInfo);
        }

        /// <summary>
        /// Starts the Lua state with the bindings; call after AddBundle and before DoFile.
        /// </summary>
        public void Setup()
        {
            lua = new LuaState();
            LuaBinder.Bind(lua);
        }

        public void DoFile(string filename)
        {
            lua.DoFile(filename);
        }

        /// <summary>
        /// Calls a global Lua function ("module.func"); null when it does not exist or the state
        /// is not set up.
        /// </summary>
        public object[] CallFunction(string funcName, params object[] args)
        {
            LuaFunction func = lua == null ? null : lua.GetFunction(funcName);
            if (func == null)
            {
                return null;
            }
            try
            {
                return func.Call(args);
            }
            finally
            {
                func.Dispose();
            }
        }

        public void Close()
        {
            if (lua != null)
            {
                lua.Dispose();
                lua = null;
            }
            if (loader != null)
            {
                loader.Dispose();
                loader = null;
            }
        }
    }
}
