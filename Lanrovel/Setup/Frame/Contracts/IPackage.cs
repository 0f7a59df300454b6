namespace Lanrovel.Setup.Frame.Contracts
{
    /// <summary>
    /// A package of the setup.
    /// </summary>
    public interface IPackage
    {
    }
}
