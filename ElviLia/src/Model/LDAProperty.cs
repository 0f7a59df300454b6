/*
 * Models one named value as an LDA "Property" element. Its Name and Value are both attribute
 * strings, read and written through GetAttribute and SetAttribute, and LDASupplement looks
 * properties up by Name.
 */
namespace ElviLia.Model
{
    /// <summary>
    /// A named value.
    /// </summary>
    public class LDAProperty : LDAElement
    {
        public const string PropertyElementName = "Property";

        public const string NameAttributeName = "Name";

        public const string ValueAttributeName = "Value";

        public LDAProperty(LDAElement parentLdaElement)
            : base(parentLdaElement, PropertyElementName)
        {
        }

        public LDAProperty(LDAElement parentLdaElement, string elementName)
            : base(parentLdaElement, elementName)
        {
        }

        public string Name
        {
            get { return GetAttribute(NameAttributeName); }
            set { SetAttribute(NameAttributeName, value); }
        }

        public string Value
        {
            get { return GetAttribute(ValueAttributeName); }
            set { SetAttribute(ValueAttributeName, value); }
        }
    }
}
