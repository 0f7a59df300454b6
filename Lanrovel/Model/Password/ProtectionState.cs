namespace Lanrovel.Model.Password
{
    /// <summary>
    /// The password protection state of a device.
    /// </summary>
    public enum ProtectionState
    {
        Unlocked,
        Locked,
        PasswordActive,
        Error,
        Enabled,
        Disabled,
        Mixed,
    }
}
