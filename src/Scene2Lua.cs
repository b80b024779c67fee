using UnityEngine;
using LuaFramework;

public class Scene2Lua : Manager
{


    //指定UI View
    public string viewName;

    void Awake()
    {

    }

    // Use this for initialization
    void Start()
    {
        // The file is run before every call so "_view" is defined before it is invoked.
        LuaManager.DoFile("View/_view");
        Util.CallMethod("_view", this.viewName, gameObject);
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnDestroy()
    {
        // Only ResView gets a destroy call; the LuaManager check skips it once the manager itself
        // is destroyed.
        if (viewName == "ResView" && LuaManager)
        {
            LuaManager.DoFile("View/_view");
            Util.CallMethod("_view", "ResDestroy", gameObject);
        }
    }
}
