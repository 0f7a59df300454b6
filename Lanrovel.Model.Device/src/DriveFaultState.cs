using System;

namespace Lanrovel.Model.Device
{
    /// <summary>
    /// Dieser Enum-Typ legt die zulässigen Antriebsfehlerstatuszustände fest.
    /// </summary>
    public enum DriveFaultState
    {
        /// <summary>
        /// Zero is the default, so an uninitialised value reads as Unknown.
        /// </summary>
        Unknown = 0,
        Fault = 1,
        NoFault = 2,
        // The i700 add-in's names.
        Undefined = Unknown,
        Not_Ready = Fault,
        Ready = NoFault,
        NoIssue = 3,
        NoFaultRepresented = 4,
        Disabled = 5,
        Enabled = 6,
        // The status view's name for a fault that is present.
        Active = Fault,
        // The i500/i400 add-ins' names.
        Unknown_Init = Unknown,
        DriveFaulted = Fault,
        DriveNotFaulted = NoFault,
        NoError = NoFault,
        UndefinedState = Fault,
        Verified = NoFault,
        // The i900 add-in's names.
        DriveFault = Fault,
        NoDriveFault = NoFault,
    }
}
