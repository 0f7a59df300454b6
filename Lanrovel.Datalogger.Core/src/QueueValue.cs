/*
 * One recorded sample: the value read, its timestamp and its offset from the channel's recording
 * start in microseconds. Only the offset is writable, so a sample buffered before its start is
 * known can have the offset recomputed later.
 */
using System;

namespace Lanrovel.Datalogger.Core
{
    public class QueueValue
    {
        object value;
        DateTime timestamp;
        long spanFromStartTimeMicroseconds;

        public QueueValue(object value, DateTime timestamp, long spanFromStartTimeMicroseconds)
        {
            this.value = value;
            this.timestamp = timestamp;
            this.spanFromStartTimeMicroseconds = spanFromStartTimeMicroseconds;
        }

        public object Value => value;

        public DateTime Timestamp => timestamp;

        public long SpanFromStartTimeMicroseconds
        {
            get
            {
                return spanFromStartTimeMicroseconds;
            }
            set
            {
                spanFromStartTimeMicroseconds = value;
            }
        }

    }
}
