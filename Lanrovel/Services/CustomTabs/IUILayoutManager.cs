namespace Lanrovel.Services.CustomTabs
{
    using Lanrovel.Engineering;
    using Lanrovel.Model.CustomTabs;
    using Lanrovel.Model.Device;

    /// <summary>
    /// Lays out a custom tab's UI elements as a control bound to the device.
    /// </summary>
    [Service]
    public interface IUILayoutManager
    {
        ILayoutControl CreateControl(ReadOnlyCollection<CustomTabUIElement> uiElements, IDevice device);
    }
}
