#pragma warning disable CS1591

namespace Lanrovel.Gui.Wpf.DeviceInsertionDialogs {
    /// <summary>
    /// The dialog that hosts the file selection and inserts the chosen files. The view models are handed
    /// it and call none of its members.
    /// </summary>
    public interface IDeviceInsertionController {
    }
}
