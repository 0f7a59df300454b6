using System;
using System.Globalization;

namespace Lanrovel.Engineering.Infrastructure.DateAndTime
{
    /// <summary>
    /// The name of a time zone as files and logbooks state it.
    /// </summary>
    public static class LocalizedTimeZoneName
    {
        /// <summary>
        /// Gets the name the system gives the time zone for the time of year now: its daylight
        /// saving name while daylight saving time is in effect, else its standard name.
        /// </summary>
        public static string GetLocalizedName(TimeZone timeZone, CultureInfo culture)
        {
            if (timeZone == null)
            {
                throw new ArgumentNullException(nameof(timeZone));
            }

            return timeZone.IsDaylightSavingTime(DateTime.Now) ? timeZone.DaylightName : timeZone.StandardName;
        }
    }
}
