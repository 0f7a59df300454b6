namespace Lanrovel.Services.HelpManager
{
    /// <summary>
    /// Which help file counts when asking whether help exists.
    /// </summary>
    public enum HelpFileSearchPrecision
    {
        Help,
        ProductName,
        DeviceOnly,
        ModuleAndDevice,

        /// <summary>The device's own help file.</summary>
        Device = DeviceOnly,

        /// <summary>A help file of the item's category is enough.</summary>
        Category
    }
}
