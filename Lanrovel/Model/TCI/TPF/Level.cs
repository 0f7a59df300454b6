namespace Lanrovel.Model.TCI.TPF
{
    /// <summary>
    /// The level of a selectable item of a TPF file.
    /// </summary>
    public enum Level
    {
        Device,
        Module,
        SubModule
    }
}
