/*
 * Settable display and behaviour options: read-only mode, large icons and the language for device
 * descriptions.
 */
using System.Globalization;

namespace Lanrovel.SafetyParameterEditor
{
    public class SafetyEditorProperties
    {
        #region Properties

        public bool ReadOnly { get; set; }

        public bool UseLargeIcons { get; set; }

        public CultureInfo DeviceDescriptionLanguage { get; set; }

        #endregion
    }
}
