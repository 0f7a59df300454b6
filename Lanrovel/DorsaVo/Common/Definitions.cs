using System.Globalization;

namespace DorsaVo.Common
{
    /// <summary>
    /// Helpers shared by the description converters.
    /// </summary>
    public static class Definitions
    {
        /// <summary>
        /// A message text with its placeholders filled, in the current culture.
        /// </summary>
        public static string GetFormattedString(string format, params object[] args)
        {
            return string.Format(CultureInfo.CurrentCulture, format, args);
        }
    }
}
