using System;

namespace Lanrovel.Model.Parameter
{
    /// <summary>
    /// The access and download attributes of a parameter.
    /// </summary>
    [Flags]
    public enum ParameterAttributes
    {
        none = 0,
        AccessRead = 1,
        AccessWrite = 2,
        CinhDependend = 4,
        Invisible = 8,
        ExcludeFromDownload = 16,
        ParameterSet2 = 32,
        PlcStopDependend = 64,
        ReferencedByCommunicationParameterGroup = 128,
        ReferencedByMotorParameterGroup = 256,
        RECIEVE_PDO = 512,
        SEND_PDO = 1024,

        // The names the index parameters give the same attributes.
        NONE = none,
        READ_ACCESS = AccessRead,
        WRITE_ACCESS = AccessWrite,
        CONTROLINHIBIT_DEPENDEND = CinhDependend,
        INVISIBLE = Invisible,
        DONT_DOWNLOAD = ExcludeFromDownload,
        TOLERANT_IN_CONNECT_CHECK = ReferencedByCommunicationParameterGroup,
        MOTOR_PARAMETER = ReferencedByMotorParameterGroup,
        Read = AccessRead,
        Writable = AccessWrite,
        Online = AccessWrite,
        ReadWrite = AccessRead | AccessWrite,

        // The names the IoT-gateway page gives them (as ParameterAccess).
        ReadAccess = AccessRead,
        WriteAccess = AccessWrite,
        RequiresCInhibitBeforeWrite = CinhDependend,
        PdoMapping = RECIEVE_PDO | SEND_PDO,

        // The names the fieldbus mapping table gives them.
        RxPdo = RECIEVE_PDO,
        TxPdo = SEND_PDO,

        // The Modbus pages' names of the parameters that can be mapped, to the device and from it.
        ConfigurablePDO = RECIEVE_PDO,
        ConfigurableGlobalPDO = SEND_PDO,
        AppToDev = RECIEVE_PDO,
        DevToApp = SEND_PDO,
    }
}
