/*
 * Abstract base for description elements that adds a DescriptionFile string attribute and accepts
 * only LanrovelSoftwareIdentification children. CreateChild maps that child's element name to its
 * type and leaves every other name to LDAElement. The LanrovelSoftwareIdentification property
 * returns the first such child, or null.
 */
using System;

namespace ElviLia.Model
{
    public abstract class LDADescriptionBase : LDAElement
    {
        public const String DescriptionFileAttributeName = "DescriptionFile";

        protected LDADescriptionBase()
        {
        }

        protected LDADescriptionBase(LDAElement parentLdaElement)
            : base(parentLdaElement)
        {
        }

        protected LDADescriptionBase(LDAElement parentLdaElement, String elementName)
            : base(parentLdaElement, elementName)
        {
        }

        /// <summary>
        /// Every other child type is refused, and subclasses inherit this rule.
        /// </summary>
        protected override bool IsAllowedChildType(Type typeOfChild)
        {
            if (typeOfChild == typeof(LDALanrovelSoftwareIdentification))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        internal override LDAElement CreateChild(string childElementName)
        {
            LDAElement child;
            if (childElementName == LDALanrovelSoftwareIdentification.LanrovelSoftwareIdentificationElementName)
            {
                child = new LDALanrovelSoftwareIdentification(this);
            }
            else
            {
                child = base.CreateChild(childElementName);
            }

            return child;
        }

        public String DescriptionFile
        {
            get { return GetAttribute(DescriptionFileAttributeName); }
            set { SetAttribute(DescriptionFileAttributeName, value); }
        }

        public LDALanrovelSoftwareIdentification LanrovelSoftwareIdentification
        {
            get { return GetFirstChildWith(LDALanrovelSoftwareIdentification.LanrovelSoftwareIdentificationElementName) as LDALanrovelSoftwareIdentification; }
        }
    }
}
