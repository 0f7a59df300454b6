using Lanrovel.Engineering;

namespace Lanrovel.Model.TCI.TPF
{
    /// <summary>
    /// A device of a subsystem in a TPF file.
    /// </summary>
    public interface ITpfDeviceItem : ITpfSelectableItem
    {
        ITpfSubsystemItem SubsystemItem { get; }

        ReadOnlyCollection<ITpfModuleItem> Modules { get; }

        ReadOnlyCollection<ITpfParameterItem> Parameters { get; }

        string DeviceReference { get; }

        string DeviceCommReference { get; }
    }
}
