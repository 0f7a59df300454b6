namespace Lanrovel.Model.Packages
{
    /// <summary>
    /// The file of a package in a repository: name, size, hash and content folder.
    /// </summary>
    public interface IPackageFileInfo
    {
        string Name { get; set; }

        long Size { get; set; }

        IHashValue Hash { get; set; }

        string ContentFolder { get; set; }
    }
}
