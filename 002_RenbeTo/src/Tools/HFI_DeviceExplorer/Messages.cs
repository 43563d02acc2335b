using System;
using System.Collections;

namespace RenbeTo.Tools.HFI_DeviceExplorer
{
    /// <summary>
    /// Enthält die verschiedenen Zustände des Einlese- (bzw. Satz ab.) Vorgangs.
    /// </summary>
    public enum ServiceState
    {
        /// <summary>
        /// The numbers are set explicitly, so code that stores or compares a state as an int stays
        /// valid only while each value stays fixed.
        /// </summary>
        Idle                                =   0,
        Start                               =   1,
        PlugPlayMode                        =   2,
        PlugPlayModeOld                     =   3,
        ExpertMode                          =   4,
        ExpertModeOld                       =   5,
        AlarmStop                           =   6,
        CreateConfiguration                 =   7,
        StartDataTransfer                   =   8,
        CompleteReadConfiguration           =   9,
        /// <summary>
        /// The Write states pair up like the read states, each mode with an Old form.
        /// </summary>
        WritePlugPlayMode                   =  10,
        WritePlugPlayModeOld                =  11,
        WriteExpertMode                     =  12,
        WriteExpertModeOld                  =  13,
        WriteProcessDataWatchdogTime        =  14,
        WriteProcessDataWatchdogTimeOld     =  15,
        Error                               =  16,
        Disconnect                          =  17
    };

    /// <summary>
    /// Delegate, die angibt welche Methode beim erreichen des Zustands ausgeführt wird.
    /// Diese Methode muss in jeder parent class vorhanden sein.
    /// </summary>
    public delegate void NewConfigurationHandler(ArrayList newConfiguration);

    /// <summary>
    /// Delgate, die angibt welche Methode beim erreichen des Zustands ausgeführt wird.
    /// Diese Methode muss in jeder parent class vorhanden sein.
    /// </summary>
    public delegate void ServiceReadyHandler();
}
