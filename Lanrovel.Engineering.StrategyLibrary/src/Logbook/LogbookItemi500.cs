/*
 * Extends an EtherCAT logbook entry with a message count, taken from the last parameter of the
 * diagnosis message. The count is exposed under the "Count" column key and appended to Values and
 * ToString. The timestamp is formatted as elapsed days, hours, minutes and seconds. Initialize
 * runs the base parsing first, because the count is read from the parameters that parsing
 * provides.
 */
using Lanrovel.Model.Device;
using Lanrovel.Model.ServiceDataUpload;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Lanrovel.Engineering.StrategyLibrary.Logbook
{
    internal class LogbookItemi500 : LogbookItemEtherCAT
    {

        public LogbookItemi500(LogbookReaderEtherCAT logbookReader, byte[] diagnosisMessage, IDevice context, CultureInfo culture)
            : base(logbookReader, diagnosisMessage, context, culture)
        {
        }
        #region Public Properties
        public Byte MessageCount
        {
            get;
            private set;
        }
        #endregion
        #region protected Methods
        protected override void Initialize()
        {
            base.Initialize();
            // With no parameters, MessageCount keeps its default of 0.
            if (NumberOfParameters == 0)
            {
                return;
            }
            try
            {
                // The count is the last parameter. If reading or converting it throws, for example
                // for a value above 255, the count falls back to 1.
                MessageParameter parameter = this.GetParameter(NumberOfParameters - 1);
                MessageCount = Convert.ToByte(parameter.Value);
            }
            catch
            {
                MessageCount = 1;
            }
        }
        #endregion
        #region Public Methods
        /// <summary>
        /// Gets the detail of a column.
        /// </summary>
        /// <param name="columnName">The column name.</param>
        /// <returns>The value of the column.</returns>
        public override string GetValue(string columnName)
        {
            string s = base.GetValue(columnName);
            // Base columns take precedence; the count is consulted only when the base class has no
            // value for the key.
            if (s == null)
            {
                if (columnName == "Count")
                {
                    s = MessageCount.ToString(CultureInfo.InvariantCulture);
                }
            }

            return s;
        }

        protected override string CalculateDateTime(ulong nanoseconds)
        {
            // Integer division drops the fractional second, and Convert.ToUInt32 throws
            // OverflowException if the seconds exceed UInt32.MaxValue.
            UInt32 seconds = Convert.ToUInt32(nanoseconds / 1000 / 1000 / 1000);

            /*seconds in day*/
            UInt32 days = seconds / (24 * 60 * 60);
            UInt32 secondsInDay = seconds - (days * 24 * 60 * 60);
            /*seconds in hours*/
            UInt32 hours = secondsInDay / (60 * 60);
            UInt32 secondsInHours = secondsInDay - (hours * 60 * 60);
            /*seconds in minutes*/
            UInt32 minutes = secondsInHours / 60;
            UInt32 secondsInMinutes = secondsInHours - (minutes * 60);
            /*remaining seconds in minute*/
            UInt32 remainingSeconds = secondsInMinutes;

            // Example: 90,061,000,000,000 ns gives 90061 s, which is 1 day, 1 h, 1 min and 1 s,
            // formatted as "1:01:01:01"; days are not padded.
            return String.Format(CultureSettings.RegionalSettings, "{0}:{1:D2}:{2:D2}:{3:D2}", days, hours, minutes, remainingSeconds);
        }
        public override string ToString()
        {
            // Invariant culture keeps the count digits independent of the user's locale, giving
            // for example "...;3".
            return string.Format(CultureInfo.InvariantCulture, "{0};{1}", base.ToString(),
                                                                           MessageCount);
        }
        #endregion

        #region Public Properties

        public override ReadOnlyCollection<string> Values
        {
            get
            {
                // The count is added last, matching the position of the Count column in
                // Logbooki500.
                return new ReadOnlyCollection<string>(
                                                      new List<string>(base.Values) {MessageCount.ToString(CultureInfo.InvariantCulture)
}); 
            }
        }
        #endregion
    }
}
