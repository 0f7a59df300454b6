namespace Lanrovel.Model.Packages
{
    /// <summary>
    /// Arguments that a caller hands to an import strategy for one import.
    /// </summary>
    public class ModuleImportArgs
    {
    }
}
