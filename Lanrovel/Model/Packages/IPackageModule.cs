namespace Lanrovel.Model.Packages
{
    /// <summary>
    /// A module file of a package.
    /// </summary>
    public interface IPackageModule
    {
        string Name { get; }
    }
}
