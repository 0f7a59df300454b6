namespace Lanrovel.Model.GciManager
{
    /// <summary>
    /// Result of a GCI service request.
    /// </summary>
    public interface IGetSegmentSizeResult
    {
        uint SegmentSize { get; }
    }
}
