using Lanrovel.Engineering;

namespace Lanrovel.Model.TCI.TPF
{
    /// <summary>
    /// A module of a device in a TPF file.
    /// </summary>
    public interface ITpfModuleItem : ITpfSelectableItem
    {
        string ModuleReference { get; }

        ReadOnlyCollection<ITpfSubmoduleItem> SubModules { get; }

        ITpfDeviceItem Device { get; }

        ReadOnlyCollection<ITpfParameterItem> Parameters { get; }
    }
}
