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
        // The status view's names: a password protects the device, or it does not.
        Active = PasswordActive,
        Inactive = Unlocked,
    }
}
