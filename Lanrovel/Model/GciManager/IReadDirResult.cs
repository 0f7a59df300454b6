namespace Lanrovel.Model.GciManager
{
    /// <summary>
    /// Result of a GCI service request.
    /// </summary>
    public interface IReadDirResult
    {
        string DirText { get; }
    }
}
