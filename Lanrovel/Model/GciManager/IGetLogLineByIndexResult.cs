namespace Lanrovel.Model.GciManager
{
    /// <summary>
    /// Result of a GCI service request.
    /// </summary>
    public interface IGetLogLineByIndexResult
    {
        uint ErrorCode { get; }
        uint PowerUpTime { get; }
        uint RtcTimestampS { get; }
        ushort RtcTimestampMS { get; }
        byte EventTypeCounter { get; }
    }
}
