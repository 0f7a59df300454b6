namespace Lanrovel.Model.GciManager
{
    /// <summary>
    /// Result of a GCI service request.
    /// </summary>
    public interface IReadDirStartResult
    {
        uint DirectoryHandle { get; }
        string DirLine { get; }
    }
}
