namespace Lanrovel.Services.CustomTabs
{
    using Lanrovel.Engineering;
    using Lanrovel.Model.CustomTabs;
    using Lanrovel.Model.Device;

    /// <summary>
    /// The custom-tab UI descriptions (the XML files of the program's Custom folder) that fit a device.
    /// </summary>
    [Service]
    public interface IUIConfigurationManager
    {
        /// <summary>
        /// The tab numbers of all description files, each once, in order.
        /// </summary>
        ReadOnlyCollection<int> DistinctTabCollection { get; }

        /// <summary>
        /// The UI descriptions of the device's tabs; null when the files could not be read.
        /// </summary>
        ReadOnlyCollection<CustomTabUI> GetCustomTabConfigurationCollection(IDevice context);
    }
}
