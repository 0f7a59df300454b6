/*
 * Holds the fields of one log line: an error code, power-up time, an RTC timestamp split into
 * seconds and milliseconds, and an event type counter. Each value is stored as given, and the
 * private setters keep it fixed after construction.
 */
using Lanrovel.Model.GciManager;

namespace Lanrovel.Implementations.GciManager.Results
{
    internal class GetLogLineByIndexResult : IGetLogLineByIndexResult
    {
        /// <summary>
        /// Arguments are taken in the same order as the properties below, so the two millisecond
        /// and second values must not be swapped.
        /// </summary>
        public GetLogLineByIndexResult(uint errorCode, uint powerupTime, uint rtcTimestampS, ushort rtcTimestampMS, byte eventTypeCounter)
        {
            ErrorCode = errorCode;
            PowerUpTime = powerupTime;
            RtcTimestampS = rtcTimestampS;
            RtcTimestampMS = rtcTimestampMS;
            EventTypeCounter = eventTypeCounter;
        }

        public uint ErrorCode { get; private set; }

        public uint PowerUpTime { get; private set; }

        public uint RtcTimestampS { get; private set; }

        public ushort RtcTimestampMS { get; private set; }

        public byte EventTypeCounter { get; private set; }
    }
}
