namespace Lanrovel.Model.LflManagement
{
    /// <summary>
    /// The passwords a device's loader file carries: the device's own, and the safety module's
    /// loader (as its hash) and edit passwords. A password that is not set is null.
    /// </summary>
    public interface ILoaderPasswords
    {
        string DevicePassword { get; set; }

        byte[] SafetyLoaderPassword { get; set; }

        string SafetyEditPassword { get; set; }
    }
}
