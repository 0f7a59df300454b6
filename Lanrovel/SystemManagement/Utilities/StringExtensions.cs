using System.Globalization;

namespace Lanrovel.SystemManagement.Utilities
{
    /// <summary>
    /// Formatting of texts in the invariant culture.
    /// </summary>
    public static class StringExtensions
    {
        public static string FormatInvariant(this string format, params object[] args)
        {
            return string.Format(CultureInfo.InvariantCulture, format, args);
        }
    }
}
