using System;
using System.Globalization;

namespace Lanrovel.Engineering
{
    /// <summary>
    /// The parts' name for the program's cultures, which <see cref="CultureManager"/> keeps.
    /// </summary>
    public static class CultureSettings
    {
        public static CultureInfo Language => CultureManager.Language;

        public static CultureInfo RegionalSettings => CultureManager.RegionalSettings;

        public static CultureInfo InvariantSettings => CultureManager.InvariantSettings;

        public static event EventHandler LanguageChanged
        {
            add { CultureManager.LanguageChanged += value; }
            remove { CultureManager.LanguageChanged -= value; }
        }
    }
}
