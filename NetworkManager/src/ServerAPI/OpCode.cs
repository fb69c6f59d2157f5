namespace NetworkManager.ServerAPI
{
    /// <summary>
    /// Message numbers come from declaration order starting at zero after INVALID, so the service
    /// depends on it.
    /// </summary>
    public enum OpCode
    {
        INVALID=-1,

        // Network (NetworkManager.exe)
        CMsg_Ping,                  // Client Hello
        SMsg_Hello,                 // Network (protocol version)
        CMsg_Version,               // Client (protocol version)
        CMsg_RegisterDeviceStat,    // Client <-> Network (status display)
        CMsg_UnRegisterDeviceStat,
        SMsg_DeviceStat,
        SMsg_NewEvent,

        // BWC
        CMsg_RegisterBwcStats,      // Client <-> BWC (bandwidth monitor)
        CMsg_UnRegisterBwcStats,
        SMsg_BwcStats,
        CMsg_RegisterBwcApps,
        CMsg_UnRegisterBwcApps,
        SMsg_BwcAppList,
        SMsg_BwcAddApp,
        SMsg_BwcDelApp,
        SMsg_BwcModApp,
        SMsg_BwcAppStats,
        CMsg_BwcSetGlobalStats,
        CMsg_BwcSetAppStats,
        SMsg_Top5Apps,              // BWC -> Client (get top 5 apps.)
        CMsg_ResetAppData,         // Client -> BWc (reset app data.)

        // WiFiMan
        SMsg_ApClearList,
        SMsg_ApAdd,
        SMsg_ApUpdate,
        CMsg_ApRemove,
        CMsg_ApRename,
        CMsg_ApTouch,

        // Priority Port Support
        CMsg_SetPriorityPort,
        SMsg_SetPriorityPort,
    };

}
