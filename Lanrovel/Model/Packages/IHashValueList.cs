namespace Lanrovel.Model.Packages
{
    /// <summary>
    /// The hashes of the installed packages by content.
    /// </summary>
    public interface IHashValueList
    {
        IHashValue this[string content] { get; }

        bool Contains(string content);
    }
}
