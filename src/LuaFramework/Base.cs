using UnityEngine;

namespace LuaFramework
{
    /// <summary>
    /// Base of managers and views: reaches the LuaManager registered with the facade.
    /// </summary>
    public class Base : MonoBehaviour
    {
        private LuaManager m_LuaMgr;

        /// <summary>
        /// Fetched again when the cached one is destroyed; null when none is registered.
        /// </summary>
        protected LuaManager LuaManager
        {
            get
            {
                if (m_LuaMgr == null)
                {
                    m_LuaMgr = AppFacade.Instance.GetManager<LuaManager>("LuaManager");
                }
                return m_LuaMgr;
            }
        }
    }
}
