namespace LuaFramework
{
    public static class Util
    {
        /// <summary>
        /// Calls the Lua function module.func with the arguments and returns its results; null
        /// when there is no LuaManager or no such function.
        /// </summary>
        public static object[] CallMethod(string module, string func, params object[] args)
        {
            LuaManager luaMgr = AppFacade.Instance.GetManager<LuaManager>("LuaManager");
            if (luaMgr == null)
            {
                return null;
            }
            return luaMgr.CallFunction(module + "." + func, args);
        }
    }
}
