/*
 * Reads WiX-style attributes from an XElement. A null element or a missing attribute is tolerated:
 * flags are true only for "yes" in any case, and numbers fall back to 0 when absent or unparsable.
 */
using System;
using System.Xml.Linq;

namespace Lanrovel.Setup.Frame.Engine.Controller.WiX.Readers {
    public static class XmlExtensions {
        private const string YesValue = "yes";

        public static bool GetAttributeAsBit(this XElement e, string attributeName) => (e?.Attribute(attributeName)?.Value ?? "").Equals(YesValue, StringComparison.InvariantCultureIgnoreCase);

        public static int GetAttributeAsInt(this XElement e, string attributeName) => Int32.TryParse(e?.Attribute(attributeName)?.Value, out int ret) ? ret : 0;


        public static long GetAttributeAsLong(this XElement e, string attributeName) => Int64.TryParse(e?.Attribute(attributeName)?.Value, out long ret) ? ret : 0;

    }
}
