/*
 * Builds the Lua module tree on a new state; LuaManager.Setup calls Bind right after creating the
 * LuaState and before any file runs. Each BeginModule opens a module nested in the current one,
 * and its EndModule closes it, so the wraps registered between a pair land in that module.
 */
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
        EventTriggerAdapterWrap.Register(L);
        EventTriggerListenerWrap.Register(L);
        ImageEmotionWrap.Register(L);
        JZLuaWrap.Register(L);
        LocalNotificationWrapWrap.Register(L);
        LoginWrapWrap.Register(L);
        PurchaseWrapWrap.Register(L);
        UIEnhancedMultiScrollIndexWrap.Register(L);
        UIMultiScrollerWrap.Register(L);
        UIScrollIndexWrap.Register(L);
        UIScrollerWrap.Register(L);
        L.BeginModule("LocalNotificationWrap");
        LocalNotificationWrap_RepeatTypeWrap.Register(L);
        L.EndModule();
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
        // The dotted namespace takes one BeginModule per part, and the three EndModule calls that
        // follow close them innermost first; an unbalanced pair would put every later wrap in the
        // wrong module.
        L.BeginModule("System");
        L.BeginModule("Net");
        L.BeginModule("NetworkInformation");
        System_Net_NetworkInformation_NetworkInterfaceWrap.Register(L);
        L.EndModule();
        L.EndModule();
        L.EndModule();
        L.BeginModule("uTools");
        uTools_uTween_floatWrap.Register(L);
        uTools_uTween_UnityEngine_Vector3Wrap.Register(L);
        uTools_uTween_UnityEngine_ColorWrap.Register(L);
        L.EndModule();
        // Closes the outer module opened with null at the start.
        L.EndModule();
    }
}
