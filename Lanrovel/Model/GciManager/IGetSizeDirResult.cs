namespace Lanrovel.Model.GciManager
{
    /// <summary>
    /// Result of a GCI service request.
    /// </summary>
    public interface IGetSizeDirResult
    {
        uint DirectorySize { get; }
        uint FreeSpace { get; }
    }
}
