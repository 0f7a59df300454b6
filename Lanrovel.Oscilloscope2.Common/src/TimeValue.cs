using System;

namespace Lanrovel.Oscilloscope2.Common
{
    /// <summary>
    ///     Object for enclosing a time value consisting of a time amount and a unit.
    /// </summary>
    public struct TimeValue
    {
        /// <summary>
        ///     Gets or sets the value of the time.
        /// </summary>
        /// <value>
        ///     The time.
        /// </value>
        public double Time { get; set; }

        /// <summary>
        ///     Gets or sets the time unit.
        /// </summary>
        /// <value>
        ///     The unit.
        /// </value>
        public string Unit { get; set; }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            // Null or any other type gives false.
            if (!(obj is TimeValue)) return false;

            return Equals((TimeValue) obj);
        }

        /// <summary>
        /// Equal only if Time matches exactly and Unit matches ordinally, so 1000 ms and 1 s are
        /// not equal.
        /// </summary>
        private bool Equals(TimeValue other)
        {
            if (Time != other.Time) return false;

            return Unit == other.Unit;
        }

        public static bool operator ==(TimeValue timeValue1, TimeValue timeValue2)
        {
            return timeValue1.Equals(timeValue2);
        }

        public static bool operator !=(TimeValue timeValue1, TimeValue timeValue2)
        {
            return !timeValue1.Equals(timeValue2);
        }
    }
}
