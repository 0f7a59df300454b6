namespace Lanrovel.Model.GciManager
{
    /// <summary>
    /// Result of a GCI service request.
    /// </summary>
    public interface IGetFileSizeResult
    {
        uint FileSize { get; }
    }
}
