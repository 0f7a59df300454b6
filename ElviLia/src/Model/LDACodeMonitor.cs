/*
 * Monitor element holding integer Code and SubCode values, stored as attribute text. Both values
 * are written and parsed with the invariant culture, so 42 is stored as "42" whatever the thread
 * culture is.
 */
using System;
using System.Globalization;

namespace ElviLia.Model
{
    public class LDACodeMonitor : LDAMonitorBase
    {
        public const string CodeMonitorElementName = "CodeMonitor";

        public const string CodeAttributeName = "Code";

        public const string SubCodeAttributeName = "SubCode";

        public LDACodeMonitor(LDAElement parentLdaElement)
            : base(parentLdaElement)
        {
            ElementName = CodeMonitorElementName;
        }

        public LDACodeMonitor(LDAElement parentLdaElement, string name)
            : base(parentLdaElement, name)
        {
        }

        public Int32 Code
        {
            // Int32.Parse throws when the stored text is not a valid integer.
            get { return Int32.Parse(GetAttribute(CodeAttributeName), CultureInfo.InvariantCulture); }
            set { SetAttribute(CodeAttributeName, value.ToString(CultureInfo.InvariantCulture)); }
        }

        public Int32 SubCode
        {
            get { return Int32.Parse(GetAttribute(SubCodeAttributeName), CultureInfo.InvariantCulture); }
            set { SetAttribute(SubCodeAttributeName, value.ToString(CultureInfo.InvariantCulture)); }
        }

    }
}
