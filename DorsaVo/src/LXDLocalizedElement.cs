using System.Collections.Generic;
using System.Globalization;

namespace DorsaVo
{
    /// <summary>
    /// An element with a text in several languages: <see cref="CDATA"/> is the text in the
    /// document's own culture, the resource id <see cref="RID"/> keys the texts of the other
    /// cultures in the document's string tables.
    /// </summary>
    public class LXDLocalizedElement : LXDElement
    {
        public LXDLocalizedElement(LXDElement parentLXDElement, string elementName)
            : base(parentLXDElement, elementName)
        {
        }

        /// <summary>The resource id of the text.</summary>
        public string RID
        {
            get => this.GetAttributeValue("RID");
            set => this.AddAttribute("RID", value);
        }

        /// <summary>The help topic id of the element.</summary>
        public string TID => this.GetAttributeValue("TID");

        /// <summary>
        /// The text in a culture: that culture's string-table text, and where the culture has
        /// none, the text in the document's own culture.
        /// </summary>
        public string GetLocalizedCDATA(CultureInfo culture)
        {
            LXD lxd = this.EnclosingLXD;
            string text = lxd?.GetLocalizedStringFromDictionary(this.RID, culture);
            return text ?? this.CDATA;
        }

        internal override string GetText(CultureInfo culture) => this.GetLocalizedCDATA(culture);
    }

    /// <summary>A localized element with a name attribute, e.g. an encoder's text items.</summary>
    public class LXDNamedLocalizedElement : LXDLocalizedElement
    {
        public LXDNamedLocalizedElement(LXDElement parentLXDElement, string elementName)
            : base(parentLXDElement, elementName)
        {
        }

        public string Name
        {
            get => this.GetAttributeValue("Name");
            set => this.AddAttribute("Name", value);
        }
    }

    /// <summary>The string table of a string-table document: the texts of one culture by resource id.</summary>
    public class LXDStringTable : LXDElement
    {
        public LXDStringTable(LXDElement parentLXDElement)
            : base(parentLXDElement, "StringTable")
        {
        }

        public IList<LXDStringTableEntry> StringTableEntries => this.GetChildren<LXDStringTableEntry>();
    }

    /// <summary>One text of a string table.</summary>
    public class LXDStringTableEntry : LXDElement
    {
        public LXDStringTableEntry(LXDElement parentLXDElement)
            : base(parentLXDElement, "String")
        {
        }

        public string RID
        {
            get => this.GetAttributeValue("RID");
            set => this.AddAttribute("RID", value);
        }
    }
}
