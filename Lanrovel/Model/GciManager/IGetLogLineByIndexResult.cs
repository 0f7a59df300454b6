namespace Lanrovel.Model.GciManager
{
    /// <summary>
    /// One line of a device's logbook read over GCI.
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
