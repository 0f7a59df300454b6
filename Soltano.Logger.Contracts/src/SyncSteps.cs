using System;

namespace Soltano.Logger.Contracts
{
    /// <summary>
    /// List of Synchronisation State-steps within Driverhandler when requesting a channel-Read.
    /// </summary>
    /// <remarks>
    /// The Steps are refindable during Execution Flow
    /// </remarks>
    [Flags]
    public enum SyncSteps : uint
    {
        //157 Kan nicht gesperrt werden
        LkWt = 0x00010001, //157->1
        /// <summary>
        /// The high word gives the step group (1 for locking, 2 for events) and the low word gives
        /// the step bit, so each group is tested on its own low bits.
        /// </summary>
        LkRx = 0x00010002, //157->
        LkRl = 0x00010008, //157->
        
        //158 Fehler im Event-ReturnCode  
        EvWt = 0x00020001, //158->1
        EvRx = 0x00020002, //158->2
        /// <summary>
        /// EvTo is 0x00020004, and Or-ing it with EvWt gives 0x00020005, a value that still decodes
        /// as group 2.
        /// </summary>
        EvTo = 0x00020004, //158->3
        EvTx = 0x00020008, //158->4

        // The names the logger, drivers and protocols use for these steps.
        Request = LkWt,
        PREP_W = LkWt,
        BeforeCriticalSection = LkWt,
        Enter = LkRx,
        POST_W = LkRx,
        BeginCriticalSection = LkRx,
        Release = LkRl,
        EXIT = LkRl,
        AfterCriticalSection = LkRl,
        BeforeEvent = EvWt,
        Wait = EvRx,
        AfterEvent = EvRx,
        Timeout = EvTo,
        SetEvent = EvTx,
    }
}
