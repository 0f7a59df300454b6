/*
 * Timing settings for a recording: time base and sample rate in microseconds, each with its own
 * change event, plus the current record data; clipboard support comes from the base interface.
 */
using System;

namespace Lanrovel.Datalogger.Contracts.Model.Specification
{
    public interface ITimingSpecifications : Lanrovel.Datalogger.Contracts.Model.Application.IClipboardData
    {
        event EventHandler<PropertyChangedEventArgs> SampleRateChanged;
        event EventHandler<PropertyChangedEventArgs> TimeBaseChanged;
        double TimeBaseMicroseconds { get; set; }
        double SampleRateMicroseconds { get; set; }
        Lanrovel.Datalogger.Contracts.Model.Application.IRecordData CurrentRecordData { get; }

        /// <summary>
        /// Returns the time base values that are allowed between the given minimum and maximum,
        /// both in microseconds.
        /// </summary>
        double[] GetTimeBaseValidEntries(double timeBaseMinMicroseconds, double timeBaseMaxMicroseconds);
    }
}
