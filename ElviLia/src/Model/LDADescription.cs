/*
 * Models the description part of an LDA document. The description element accepts a device, device
 * modules and a program as children, CreateChild turns their element names into these types, and
 * the properties read them back from the child list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElviLia.Model
{
    /// <summary>
    /// What the package is for: the device, its modules and the program.
    /// </summary>
    public class LDADescription : LDAElement
    {
        public const string DescriptionElementName = "Description";

        public LDADescription(LDAElement parentLdaElement)
            : base(parentLdaElement, DescriptionElementName)
        {
        }

        public LDADescription(LDAElement parentLdaElement, string elementName)
            : base(parentLdaElement, elementName)
        {
        }

        protected override bool IsAllowedChildType(Type typeOfChild)
        {
            return typeOfChild == typeof(LDADescriptionDevice) || typeOfChild == typeof(LDADescriptionDeviceModule) ||
                   typeOfChild == typeof(LDADescriptionProgram);
        }

        internal override LDAElement CreateChild(string childElementName)
        {
            // Names not listed here fall through to the base CreateChild.
            switch (childElementName)
            {
                case LDADescriptionDevice.DeviceElementName:
                    return new LDADescriptionDevice(this);
                case LDADescriptionDeviceModule.DeviceModuleElementName:
                    return new LDADescriptionDeviceModule(this);
                case LDADescriptionProgram.ProgramElementName:
                    return new LDADescriptionProgram(this);
                default:
                    return base.CreateChild(childElementName);
            }
        }

        public LDADescriptionDevice Device
        {
            // Takes only the first Device child, so further device elements stay in the child list
            // but are not returned. The as cast gives null when no child is found or the child is
            // not a device.
            get { return GetFirstChildWith(LDADescriptionDevice.DeviceElementName) as LDADescriptionDevice; }
        }

        public ICollection<LDADescriptionDeviceModule> DeviceModules
        {
            // Builds a fresh list on each call, in child order; changing it does not change the
            // description.
            get { return ChildList.OfType<LDADescriptionDeviceModule>().ToList(); }
        }

        public LDADescriptionProgram Program
        {
            get { return GetFirstChildWith(LDADescriptionProgram.ProgramElementName) as LDADescriptionProgram; }
        }
    }
}
