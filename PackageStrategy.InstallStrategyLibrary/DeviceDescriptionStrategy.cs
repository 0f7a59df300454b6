namespace Lanrovel.PackageStrategy.InstallStrategyLibrary
{
    /// <summary>
    /// Installs the description packages (.ldp) of devices and device modules, where the device
    /// services find them by content type.
    /// </summary>
    public class DeviceDescriptionStrategy : StandardStrategy
    {
        public override string Name => "DeviceDescriptionStrategy";
    }
}
