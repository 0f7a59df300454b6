/*
 * Holds one slot of a parameter-based logbook: message text, power-on time and occurrence count.
 * The reader fills these fields through the internal setters after construction. Values, GetValue
 * and ToString expose the three fields in that order. CompareTo orders entries by the slot number
 * given to the constructor.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Lanrovel.Model.ServiceDataUpload;

namespace Lanrovel.Engineering.StrategyLibrary.Logbook
{
    internal class LogbookItemParameters : ILogbookItem, IComparable
    {
        public LogbookItemParameters(int subCode)
        {
            SubCode = subCode;
        }

        public string Text { get; internal set; }

        public uint? ErrorCode
        {
            // These entries carry no numeric error code.
            get { return null; }
        }

        public ReadOnlyCollection<string> Values
        {
            get
            {
                return new ReadOnlyCollection<string>(new List<string>() { Text, PowerOnTime, Quantity.ToString(CultureSettings.RegionalSettings) });
            }
        }

        public string GetValue(string columnName)
        {
            switch (columnName)
            {
                case ("PowerOnTime"):
                    return PowerOnTime;
                case ("Quantity"):
                    return Quantity.ToString(CultureSettings.RegionalSettings);
                case ("Text"):
                    return Text;
            }

            return null;
        }

        public override string ToString()
        {
            // The separators use the invariant format, but Quantity is formatted with regional
            // settings.
            return string.Format(CultureInfo.InvariantCulture, "{0};{1};{2}", Text, PowerOnTime, Quantity.ToString(CultureSettings.RegionalSettings));
        }

        public string PowerOnTime { get; internal set; }

        public uint Quantity { get; internal set; }

        private int SubCode { get; set; }

        #region IComparable Member

        /// <summary>
        /// Sorts ascending by slot; an argument that is not this type gives 1.
        /// </summary>
        public int CompareTo(object value)
        {
            LogbookItemParameters logbookItem = value as LogbookItemParameters;

            if (logbookItem == null)
            {
                return 1;
            }

            return SubCode.CompareTo(logbookItem.SubCode);
        }

        #endregion
    }
}
