namespace Lanrovel.Model.GciManager
{
    /// <summary>
    /// Result of a GCI service request.
    /// </summary>
    public interface IOpenFileResult
    {
        uint FileHandle { get; }
    }
}
