/*
 * Device description element. The one-argument constructor names it Device, and it inherits the
 * description file attribute and the identification child from its base.
 */
using System;

namespace ElviLia.Model
{
    public class LDADescriptionDevice : LDADescriptionBase
    {
        public const String DeviceElementName = "Device";

        public LDADescriptionDevice(LDAElement parentLdaElement) : base(parentLdaElement)
        {
            ElementName = DeviceElementName;
        }

        public LDADescriptionDevice(LDAElement parentLdaElement, String elementName) : base(parentLdaElement, elementName)
        {
        }
    }
}
