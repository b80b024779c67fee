/*
 * Wires up the application's managers on a single shared facade and tears them down again. StartUp
 * registers eight managers under string keys. ShutDown looks the same keys up to close
 * connections, the Lua side and resources and to exit the game, then removes every key and clears
 * the shared references.
 */
using UnityEngine;
using LuaFramework;

public class AppFacade : Facade
{
    /// <summary>
    /// Built lazily by Instance and set back to null at the end of ShutDown, so the next access
    /// builds a fresh facade.
    /// </summary>
    private static AppFacade _instance;
    public AppFacade() { }

    public static AppFacade Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new AppFacade();
            }
            return _instance;
        }
    }

    public void StartUp()
    {
        // The same key strings are used by GetManager and RemoveManager in ShutDown, so a rename
        // must change both places; TimerManager is registered under "TimeManager".
        AddManager<LuaManager>("LuaManager");
        AddManager<AudioManager>("AudioManager");
        AddManager<TimerManager>("TimeManager");
        AddManager<NetworkManager>("NetworkManager");
        AddManager<NetworkPushManager>("NetworkPushManager");
        AddManager<ResourceManager>("ResourceManager");
        AddManager<GameManager>("GameManager");
        AddManager<ObjectPoolManager>("ObjectPoolManager");
        // Keeps this object alive across scene loads.
        Object.DontDestroyOnLoad(AppGameManager);
    }

    public void ShutDown()
    {
        // Each lookup is null-checked, so a manager that is absent is skipped rather than
        // throwing.
        NetworkManager net = GetManager<NetworkManager>("NetworkManager");
        if (net != null)
        {
            net.close();
        }
        NetworkPushManager netPush = GetManager<NetworkPushManager>("NetworkPushManager");
        if (netPush != null)
        {
            netPush.close();
        }
        LuaManager luaMgr = GetManager<LuaManager>("LuaManager");
        if (luaMgr != null)
        {
            luaMgr.Close();
        }
        ResourceManager resMgr = GetManager<ResourceManager>("ResourceManager");
        if (resMgr != null)
        {
            resMgr.Shutdown();
        }
        GameManager gameMgr = GetManager<GameManager>("GameManager");
        if (gameMgr != null)
        {
            gameMgr.ExitGame();
        }
        // Removal runs after every close call, so the managers are still registered while they
        // shut down.
        RemoveManager("LuaManager");
        RemoveManager("AudioManager");
        RemoveManager("TimeManager");
        RemoveManager("NetworkManager");
        RemoveManager("NetworkPushManager");
        RemoveManager("ResourceManager");
        RemoveManager("GameManager");
        RemoveManager("ObjectPoolManager");
        m_controller = null;
        Facade.m_GameManager = null;
        _instance = null;
    }
}
