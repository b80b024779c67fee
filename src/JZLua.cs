using LuaFramework;
using UnityEngine;

public class JZLua : Manager
{
    public string ctrlName;

    // Use this for initialization
    void Start()
    {
        LuaManager.DoFile("Controller/_ctrl");
        // With ctrlName "Shop", this calls _ctrl's ShopCtrl with this GameObject.
        Util.CallMethod("_ctrl", ctrlName + "Ctrl", gameObject);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
