using Lanrovel.Engineering;

namespace Lanrovel.Model.TCI.TPF
{
    /// <summary>
    /// A subsystem (a bus) of a TPF file with its devices.
    /// </summary>
    public interface ITpfSubsystemItem
    {
        string Id { get; }

        string Name { get; }

        string BusCategory { get; }

        ReadOnlyCollection<ITpfDeviceItem> Devices { get; }
    }
}
