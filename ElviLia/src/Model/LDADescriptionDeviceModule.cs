/*
 * Description element for a device module that adds a SlotName string attribute to its base. The
 * one-argument constructor names the element DeviceModule, while the other passes the given name
 * to the base.
 */
using System;

namespace ElviLia.Model
{
    public class LDADescriptionDeviceModule : LDADescriptionBase
    {
        public const String DeviceModuleElementName = "DeviceModule";

        public const String SlotNameAttributeName = "SlotName";

        public LDADescriptionDeviceModule(LDAElement parentLdaElement) : base(parentLdaElement)
        {
            ElementName = DeviceModuleElementName;
        }

        public LDADescriptionDeviceModule(LDAElement parentLdaElement, String elementName) : base(parentLdaElement, elementName)
        {
        }

        public String SlotName
        {
            get { return GetAttribute(SlotNameAttributeName); }
            set { SetAttribute(SlotNameAttributeName, value); }
        }
    }
}
