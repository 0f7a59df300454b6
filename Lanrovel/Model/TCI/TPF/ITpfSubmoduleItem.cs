using Lanrovel.Engineering;

namespace Lanrovel.Model.TCI.TPF
{
    /// <summary>
    /// A submodule of a module in a TPF file.
    /// </summary>
    public interface ITpfSubmoduleItem : ITpfSelectableItem
    {
        string SubModuleReference { get; }

        ITpfModuleItem Module { get; }

        ReadOnlyCollection<ITpfParameterItem> Parameters { get; }
    }
}
