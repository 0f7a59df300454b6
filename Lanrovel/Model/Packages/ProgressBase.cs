namespace Lanrovel.Model.Packages
{
    /// <summary>
    /// A progress report of a package operation.
    /// </summary>
    public abstract class ProgressBase
    {
    }
}
