/*
 * Stores one index (object) parameter value as an LDA element whose Index and SubIndex attributes
 * hold invariant-culture integers. The attribute names come from LDAObjectValuePattern, so values
 * and patterns share them.
 */
using System;
using System.Globalization;

namespace ElviLia.Model
{
    /// <summary>
    /// A stored value of an index (object) parameter.
    /// </summary>
    public class LDAObjectValue : LDAParameterValueBase
    {
        public const string ObjectValueElementName = "ObjectValue";

        public LDAObjectValue(LDAElement parentLdaElement)
            : base(parentLdaElement, ObjectValueElementName)
        {
        }

        public LDAObjectValue(LDAElement parentLdaElement, string elementName)
            : base(parentLdaElement, elementName)
        {
        }

        public Int32 Index
        {
            // Parses on every read, and Int32.Parse throws when the text is not an integer, so
            // both attributes must be set before they are read.
            get { return Int32.Parse(GetAttribute(LDAObjectValuePattern.IndexAttributeName), CultureInfo.InvariantCulture); }
            set { SetAttribute(LDAObjectValuePattern.IndexAttributeName, value.ToString(CultureInfo.InvariantCulture)); }
        }

        public Int32 SubIndex
        {
            get { return Int32.Parse(GetAttribute(LDAObjectValuePattern.SubIndexAttributeName), CultureInfo.InvariantCulture); }
            set { SetAttribute(LDAObjectValuePattern.SubIndexAttributeName, value.ToString(CultureInfo.InvariantCulture)); }
        }
    }
}
