using System.Collections.Generic;
using UnityEngine;

namespace LuaFramework
{
    /// <summary>
    /// Keeps the managers by name, as components of the one "GameManager" object.
    /// </summary>
    public class Facade
    {
        protected object m_controller;
        protected static GameObject m_GameManager;
        private Dictionary<string, Component> m_Managers = new Dictionary<string, Component>();

        protected Facade() { }

        /// <summary>
        /// The scene's "GameManager" object, made when the scene has none.
        /// </summary>
        protected GameObject AppGameManager
        {
            get
            {
                if (m_GameManager == null)
                {
                    m_GameManager = GameObject.Find("GameManager");
                    if (m_GameManager == null)
                    {
                        m_GameManager = new GameObject("GameManager");
                    }
                }
                return m_GameManager;
            }
        }

        /// <summary>
        /// Adds T to the GameManager object under the name; a name already registered keeps its manager.
        /// </summary>
        public T AddManager<T>(string typeName) where T : Component
        {
            Component result;
            if (m_Managers.TryGetValue(typeName, out result))
            {
                return result as T;
            }
            T c = AppGameManager.AddComponent<T>();
            m_Managers.Add(typeName, c);
            return c;
        }

        public T GetManager<T>(string typeName) where T : class
        {
            Component manager;
            if (!m_Managers.TryGetValue(typeName, out manager))
            {
                return null;
            }
            return manager as T;
        }

        public void RemoveManager(string typeName)
        {
            Component manager;
            if (!m_Managers.TryGetValue(typeName, out manager))
            {
                return;
            }
            m_Managers.Remove(typeName);
            Object.Destroy(manager);
        }
    }
}
