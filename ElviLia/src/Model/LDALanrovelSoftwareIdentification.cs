/*
 * Identification element with EncodedType and Version string attributes that accepts code value
 * patterns, object value patterns and properties as children. CreateChild maps each of those three
 * element names to its type and passes any other name to the base, matching IsAllowedChildType.
 * The three collection properties each filter ChildList by type into a fresh list, so they are
 * snapshots, not live views.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElviLia.Model
{
    public class LDALanrovelSoftwareIdentification : LDAElement
    {
        public const String LanrovelSoftwareIdentificationElementName = "LanrovelSoftwareIdentification";

        public const String EncodedTypeAttributeName = "EncodedType";

        public const String VersionAttributeName = "Version";

        public LDALanrovelSoftwareIdentification(LDAElement parentLdaElement) : base(parentLdaElement)
        {
            ElementName = LanrovelSoftwareIdentificationElementName;
        }

        public LDALanrovelSoftwareIdentification(LDAElement parentLdaElement, String elementName) : base(parentLdaElement, elementName)
        {
        }

        /// <summary>
        /// Any child type other than the two pattern types and the property type is refused.
        /// </summary>
        protected override bool IsAllowedChildType(Type typeOfChild)
        {
            if (typeOfChild == typeof(LDACodeValuePattern) || typeOfChild == typeof(LDAObjectValuePattern) ||
                typeOfChild == typeof(LDAProperty))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The order of the name checks does not matter, since each name maps to exactly one type.
        /// </summary>
        internal override LDAElement CreateChild(string childElementName)
        {
            LDAElement child;
            if (childElementName == LDACodeValuePattern.CodeValuePatternElementName)
            {
                child = new LDACodeValuePattern(this);
            }
            else if (childElementName == LDAObjectValuePattern.ObjectValuePatternElementName)
            {
                child = new LDAObjectValuePattern(this);
            }
            else if (childElementName == LDAProperty.PropertyElementName)
            {
                child = new LDAProperty(this);
            }
            else
            {
                child = base.CreateChild(childElementName);
            }

            return child;
        }

        public String EncodedType
        {
            get { return GetAttribute(EncodedTypeAttributeName); }
            set { SetAttribute(EncodedTypeAttributeName, value); }
        }

        /// <summary>
        /// Version is kept as free text and never parsed, so any string is accepted and returned as
        /// stored.
        /// </summary>
        public String Version
        {
            get { return GetAttribute(VersionAttributeName); }
            set { SetAttribute(VersionAttributeName, value); }
        }

        /// <summary>
        /// Preserves ChildList order and skips children of other types; an element without such
        /// children gives an empty list.
        /// </summary>
        public ICollection<LDACodeValuePattern> CodeValuePatterns
        {
            get
            {
                var properties = new List<LDACodeValuePattern>();

                foreach (var element in ChildList)
                {
                    var codeValuePattern = element as LDACodeValuePattern;
                    if (codeValuePattern != null)
                    {
                        properties.Add(codeValuePattern);
                    }
                }

                return properties;
            }
        }

        public ICollection<LDAObjectValuePattern> ObjectValuePatterns
        {
            get
            {
                var properties = new List<LDAObjectValuePattern>();

                foreach (var element in ChildList)
                {
                    var objectValuePattern = element as LDAObjectValuePattern;
                    if (objectValuePattern != null)
                    {
                        properties.Add(objectValuePattern);
                    }
                }

                return properties;
            }
        }

        public ICollection<LDAProperty> Properties
        {
            // Behaves like the two properties above, a fresh list in child order, but is written
            // with OfType.
            get { return ChildList.OfType<LDAProperty>().ToList(); }
        }
    }
}
