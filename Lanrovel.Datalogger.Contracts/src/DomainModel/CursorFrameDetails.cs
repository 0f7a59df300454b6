/*
 * Settable record of what a cursor reports for one channel: a timestamp, horizontal and vertical
 * readings, their deltas, an error flag and a line value.
 */
namespace Lanrovel.Datalogger.Contracts.Model.DomainModel
{
    using System;

    public class CursorFrameDetails
    {
        #region Constructor

        public CursorFrameDetails()
        {
        }

        #endregion

        #region Properties

        public short ChannelNumber
        {
            get;
            set;
        }

        public DateTime Timestamp
        {
            get;
            set;
        }

        /// <summary>
        /// Nullable, unlike HorizontalValue, so a frame can carry a horizontal position with no
        /// vertical reading; null means no value was set.
        /// </summary>
        public double? VerticalValue
        {
            get;
            set;
        }

        public double HorizontalValue
        {
            get;
            set;
        }

        public double HorizontalDelta
        {
            get;
            set;
        }

        public double VerticalDelta
        {
            get;
            set;
        }

        public TimeSpan DeltaTimeSpan
        {
            get;
            set;
        }

        /// <summary>
        /// Starts false, just as the non-nullable numbers start at zero, until a caller assigns it.
        /// </summary>
        public bool HasError
        {
            get;
            set;
        }

        public double? VerticalLineValue
        {
            get;
            set;
        }

        #endregion
    }
}
