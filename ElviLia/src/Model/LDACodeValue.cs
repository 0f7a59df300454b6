/*
 * Stores one code parameter value as an LDA element whose Code and SubCode attributes hold
 * invariant-culture integers. The attribute names are taken from LDACodeValuePattern, so values
 * and patterns share them.
 */
using System;
using System.Globalization;

namespace ElviLia.Model
{
    /// <summary>
    /// A stored value of a code parameter.
    /// </summary>
    public class LDACodeValue : LDAParameterValueBase
    {
        public const string CodeValueElementName = "CodeValue";

        public LDACodeValue(LDAElement parentLdaElement)
            : base(parentLdaElement, CodeValueElementName)
        {
        }

        public LDACodeValue(LDAElement parentLdaElement, string elementName)
            : base(parentLdaElement, elementName)
        {
        }

        public Int32 Code
        {
            // Parses on every read, and Int32.Parse throws when the attribute text is not an
            // integer, so both attributes must be set before they are read.
            get { return Int32.Parse(GetAttribute(LDACodeValuePattern.CodeAttributeName), CultureInfo.InvariantCulture); }
            set { SetAttribute(LDACodeValuePattern.CodeAttributeName, value.ToString(CultureInfo.InvariantCulture)); }
        }

        public Int32 SubCode
        {
            get { return Int32.Parse(GetAttribute(LDACodeValuePattern.SubCodeAttributeName), CultureInfo.InvariantCulture); }
            set { SetAttribute(LDACodeValuePattern.SubCodeAttributeName, value.ToString(CultureInfo.InvariantCulture)); }
        }
    }
}
