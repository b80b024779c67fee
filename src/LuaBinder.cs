using LuaInterface;

/// <summary>
/// Registers every binding in the module of its C# namespace.
/// </summary>
public static class LuaBinder
{
    public static void Bind(LuaState L)
    {
        L.BeginModule(null);
        DownloadCacheWrap.Register(L);
        JZLuaWrap.Register(L);
        LocalNotificationWrapWrap.Register(L);
        PurchaseWrapWrap.Register(L);
        UIEnhancedMultiScrollIndexWrap.Register(L);
        L.BeginModule("LuaFramework");
        LuaFramework_GameManagerWrap.Register(L);
        LuaFramework_NetworkManagerWrap.Register(L);
        LuaFramework_NetworkPushManagerWrap.Register(L);
        L.EndModule();
        L.BeginModule("UnityEngine");
        UnityEngine_CursorWrap.Register(L);
        UnityEngine_CursorModeWrap.Register(L);
        L.EndModule();
        L.BeginModule("LitJson");
        LitJson_JsonDataWrap.Register(L);
        L.EndModule();
        L.BeginModule("System");
        L.BeginModule("Net");
        L.BeginModule("NetworkInformation");
        System_Net_NetworkInformation_NetworkInterfaceWrap.Register(L);
        L.EndModule();
        L.EndModule();
        L.EndModule();
        L.EndModule();
    }
}
