namespace Lanrovel.Model.TCI.TPF
{
    /// <summary>
    /// A device, module or submodule of a TPF file that the engineering system can select.
    /// </summary>
    public interface ITpfSelectableItem
    {
        bool IsSelected { get; }

        Level Level { get; }

        string Name { get; }
    }
}
