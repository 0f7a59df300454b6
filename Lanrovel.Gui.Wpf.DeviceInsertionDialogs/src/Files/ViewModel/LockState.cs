#pragma warning disable CS1591

namespace Lanrovel.Gui.Wpf.DeviceInsertionDialogs.Files.ViewModel {
    /// <summary>
    /// Whether a password-protected file still waits for its password.
    /// </summary>
    public enum LockState {
        None,
        Locked,
        Unlocked,
    }
}
