#pragma warning disable CS1591

namespace Lanrovel.Gui.Wpf.DeviceInsertionDialogs.Files.ViewModel {
    /// <summary>
    /// Whether a file shows a warning the user has to answer, such as a choice of device descriptions.
    /// </summary>
    public enum WarningState {
        None,
        HasWarning,
        WarningSolved,
    }
}
