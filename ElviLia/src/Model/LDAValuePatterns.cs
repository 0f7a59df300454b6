/*
 * Models the two value patterns of a software identification: one addresses an entry by code and
 * subcode, the other an object by index and subindex, and each carries a Pattern string. Both keep
 * their numbers as invariant-culture integer text in attributes. Their attribute-name constants
 * are also used by LDACodeValue and LDAObjectValue, so renaming one renames the other.
 */
using System;
using System.Globalization;

namespace ElviLia.Model
{
    /// <summary>
    /// A value pattern of a software identification: the entry given by code and subcode must
    /// match Pattern.
    /// </summary>
    public class LDACodeValuePattern : LDAElement
    {
        public const string CodeValuePatternElementName = "CodeValuePattern";

        public const string CodeAttributeName = "Code";

        public const string SubCodeAttributeName = "SubCode";

        public const string PatternAttributeName = "Pattern";

        public LDACodeValuePattern(LDAElement parentLdaElement)
            : base(parentLdaElement, CodeValuePatternElementName)
        {
        }

        public LDACodeValuePattern(LDAElement parentLdaElement, string elementName)
            : base(parentLdaElement, elementName)
        {
        }

        public Int32 Code
        {
            // Parses the attribute with the invariant culture on each read; text that is not an
            // integer makes Int32.Parse throw, so set Code before reading it.
            get { return Int32.Parse(GetAttribute(CodeAttributeName), CultureInfo.InvariantCulture); }
            set { SetAttribute(CodeAttributeName, value.ToString(CultureInfo.InvariantCulture)); }
        }

        public Int32 SubCode
        {
            get { return Int32.Parse(GetAttribute(SubCodeAttributeName), CultureInfo.InvariantCulture); }
            set { SetAttribute(SubCodeAttributeName, value.ToString(CultureInfo.InvariantCulture)); }
        }

        public string Pattern
        {
            // Stored and returned as given; nothing here compiles or checks the pattern.
            get { return GetAttribute(PatternAttributeName); }
            set { SetAttribute(PatternAttributeName, value); }
        }
    }

    /// <summary>
    /// A value pattern of a software identification: the object given by index and subindex must
    /// match Pattern.
    /// </summary>
    public class LDAObjectValuePattern : LDAElement
    {
        public const string ObjectValuePatternElementName = "ObjectValuePattern";

        public const string IndexAttributeName = "Index";

        public const string SubIndexAttributeName = "SubIndex";

        public const string PatternAttributeName = "Pattern";

        public LDAObjectValuePattern(LDAElement parentLdaElement)
            : base(parentLdaElement, ObjectValuePatternElementName)
        {
        }

        public LDAObjectValuePattern(LDAElement parentLdaElement, string elementName)
            : base(parentLdaElement, elementName)
        {
        }

        public Int32 Index
        {
            // Same parsing rules as Code. Using the invariant culture on both sides keeps the
            // written text free of culture-specific signs, so -1 is always written as "-1".
            get { return Int32.Parse(GetAttribute(IndexAttributeName), CultureInfo.InvariantCulture); }
            set { SetAttribute(IndexAttributeName, value.ToString(CultureInfo.InvariantCulture)); }
        }

        public Int32 SubIndex
        {
            get { return Int32.Parse(GetAttribute(SubIndexAttributeName), CultureInfo.InvariantCulture); }
            set { SetAttribute(SubIndexAttributeName, value.ToString(CultureInfo.InvariantCulture)); }
        }

        public string Pattern
        {
            get { return GetAttribute(PatternAttributeName); }
            set { SetAttribute(PatternAttributeName, value); }
        }
    }
}
