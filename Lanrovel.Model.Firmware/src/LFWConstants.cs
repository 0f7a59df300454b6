using System;

namespace Lanrovel.Model.Firmware
{
    /// <summary>
    /// Internal command values which are defined with parameters in model, can be used in install handler and test manager, e.g. software update service for programming technique
    /// </summary>
    public enum InternalProgrammingParameter : int
    {
        /// <summary>
        /// The numbers are fixed explicitly because they are shared with parameters defined in the
        /// model; renumbering would break that mapping.
        /// </summary>
        StartTrackProgramming = 0,

        Status = 1,

        /// <summary>
        /// Restart comes after Status in the programming sequence numbering; new commands must take
        /// new numbers, not reuse these.
        /// </summary>
        Restart = 2,
    }

    /// <summary>
    /// after refactoring of multipelfilecurrentsocket e.g. in ix510.lfw: count of the values here is "new_soc_multi_infofs_count" (pseudo code in software) kind of a specification for ctrltec x700 or x900
    /// </summary>
    public enum IxSubType
    {
        /// <summary>
        /// no sub type available
        /// </summary>
        None,

        /// <summary>
        /// This file for ctrltec x700
        /// </summary>
        I700,

        /// <summary>
        /// This file is for ctrltec x900
        /// </summary>
        I900,

        NotSupported,

        Consoles,

        Http,

        ix20,
    }

    /// <summary>
    /// possible message quality
    /// </summary>
    [Flags]
    public enum MessageQualityTypes
    {
        /// <summary>
        /// unknown
        /// </summary>
        None = 0,

        /// <summary>
        /// value = 0x02
        /// </summary>
        Warning = 0x02,

        /// <summary>
        /// value = 0x04
        /// </summary>
        Error = 0x04,

        /// <summary>
        /// value = 0x08
        /// </summary>
        Debug = 0x08,

        /// <summary>
        /// value = 0x10
        /// </summary>
        Info = 0x10,

        /// <summary>The name the OS loader's strategies use for <see cref="Info"/>.</summary>
        Information16 = Info,

        /// <summary>The names the firmware downloads use for <see cref="Info"/> and <see cref="Warning"/>.</summary>
        Information = Info,
        FinalMessage = Info,
        WarningMessage = Warning,

        /// <summary>
        /// value = 0x20
        /// </summary>
        Remedy = 0x20,

        /// <summary>
        /// value = 0x8000
        /// Should be set for information which has been already printed or "displayed" 
        /// </summary>
        DisplayInfo = 0x8000
    };

    /// <summary>
    /// Types of how to authenticate the SFTP server
    /// </summary>
    public enum SftpAuthenticationType
    {
        /// <summary>
        /// No Authentication, e.g. for Usb connection
        /// </summary>
        None,
        /// <summary>
        /// Password and login user name
        /// </summary>
        UserPassword,
        /// <summary>
        /// Private Key depending on the public key deposited and stored at the server
        /// </summary>
        PrivateKeyPassphrase,

        /// <summary>The OS loader's names for the two above.</summary>
        PlainPassword = UserPassword,
        PrivateKey = PrivateKeyPassphrase
    }

}
