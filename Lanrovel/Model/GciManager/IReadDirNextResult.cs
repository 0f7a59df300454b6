namespace Lanrovel.Model.GciManager
{
    /// <summary>
    /// Result of a GCI service request.
    /// </summary>
    public interface IReadDirNextResult
    {
        string DirLine { get; }
    }
}
