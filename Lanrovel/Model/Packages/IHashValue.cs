namespace Lanrovel.Model.Packages
{
    /// <summary>
    /// The hash of the installed packages of one content; its text form tells whether they changed.
    /// </summary>
    public interface IHashValue
    {
    }
}
