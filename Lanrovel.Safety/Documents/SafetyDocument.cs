/*
 * Defines the XmlSerializer object model of a safety document and a wrapper that pairs the main
 * document with resource documents keyed by culture name. Attributes, text content and repeated
 * child elements map straight onto string properties. Only the version numbers are parsed, in
 * computed XmlIgnore properties. Localized text is resolved by walking a culture up its parent
 * chain to the first resource document present. The element's text id is then matched there,
 * falling back to the element's own text.
 */
namespace Lanrovel.Safety.Documents.LanrovelSafetyDocument
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Xml.Serialization;
    using Lanrovel.Safety.Documents.LanrovelSafetyDocument.ParameterGroups;
    using Lanrovel.Safety.Documents.LanrovelSafetyDocument.ParameterMapping;
    using Lanrovel.Safety.Documents.LanrovelSafetyDocument.Parameters;
    using Lanrovel.Safety.Documents.LanrovelSafetyDocument.Relations;
    using Lanrovel.Safety.Documents.LanrovelSafetyDocument.Strategies;

    /// <summary>
    /// The safety document of a package: the main document and its resource documents, which hold
    /// the texts of one culture each.
    /// </summary>
    public class SafetyDocument
    {
        /// <summary>
        /// Keys are culture names such as "de-DE" or "de", compared with the dictionary's own
        /// comparer.
        /// </summary>
        private readonly IDictionary<string, SafetyDocumentElement> resourceDocuments;

        /// <summary>
        /// Neither argument is checked; a null dictionary fails only at the first lookup.
        /// </summary>
        public SafetyDocument(SafetyDocumentElement mainDocument, IDictionary<string, SafetyDocumentElement> resourceDocuments)
        {
            this.MainDocument = mainDocument;
            this.resourceDocuments = resourceDocuments;
        }

        public SafetyDocumentElement MainDocument { get; private set; }

        /// <summary>The resource document of the culture or of its neutral culture; null when there is none.</summary>
        public SafetyDocumentElement GetResourceDocument(CultureInfo culture)
        {
            // Walks from specific to neutral: de-DE, then de. The walk stops at the invariant
            // culture, whose Name is empty, so a null or invariant culture returns null at once.
            for (var c = culture; c != null && !string.IsNullOrEmpty(c.Name); c = c.Parent)
            {
                if (this.resourceDocuments.TryGetValue(c.Name, out SafetyDocumentElement document))
                {
                    return document;
                }
            }

            return null;
        }

        /// <summary>The text of the culture's resource document with the element's text id, else the element's own text.</summary>
        public string GetLocalizedText(TextElement text, CultureInfo culture)
        {
            // A missing text element yields null rather than an exception.
            if (text == null)
            {
                return null;
            }

            // Resource entries without a TextId never match, and neither does an element whose own
            // TextId is null. A matching entry with null text returns null instead of the
            // fallback.
            var localized = this.GetResourceDocument(culture)?.Texts.FirstOrDefault(t => t.TextId != null && t.TextId == text.TextId);
            return localized != null ? localized.Text : text.Text;
        }

        /// <summary>
        /// The culture is ignored here and in GetImageCrc, so every culture gets the same file name
        /// and CRC. The image must not be null.
        /// </summary>
        public string GetImageFileName(ImageElement image, CultureInfo culture) => image.FileName;

        public string GetImageCrc(ImageElement image, CultureInfo culture) => image.Crc;
    }

    /// <summary>The root element of a safety document or of a resource document.</summary>
    [XmlRoot("SafetyDocument")]
    public class SafetyDocumentElement
    {
        /// <summary>
        /// XmlSerializer leaves this null when the element is absent from the XML.
        /// </summary>
        public SafetyOptionElement SafetyOption { get; set; }

        public ChecksumListElement ChecksumList { get; set; }

        /// <summary>The localized texts of a resource document.</summary>
        [XmlArrayItem("Text")]
        public List<TextElement> Texts { get; set; } = new List<TextElement>();
    }

    /// <summary>A text, identified for localization by its text id.</summary>
    public class TextElement
    {
        /// <summary>
        /// The id is an attribute and the text is the element content, as in &lt;ParameterName
        /// TextId="n1"&gt;Speed&lt;/ParameterName&gt;.
        /// </summary>
        [XmlAttribute]
        public string TextId { get; set; }

        [XmlText]
        public string Text { get; set; }
    }

    public class ChecksumElement
    {
        [XmlAttribute]
        public string Crc { get; set; }
    }

    public class ChecksumListElement
    {
        /// <summary>
        /// Each checksum sits in its own child element and stays the unparsed Crc attribute text.
        /// </summary>
        public ChecksumElement ChecksumParameters { get; set; }

        public ChecksumElement ChecksumParameterDefaultValues { get; set; }

        public ChecksumElement ChecksumParameterNames { get; set; }
    }

    /// <summary>
    /// Holds raw attribute text, such as a data type or default value, with no conversion.
    /// </summary>
    public class ValueElement
    {
        [XmlAttribute]
        public string Value { get; set; }
    }

    public class ImageElement
    {
        [XmlAttribute]
        public string FileName { get; set; }

        [XmlAttribute]
        public string Crc { get; set; }
    }

    public class HelpElement
    {
        [XmlAttribute]
        public string TopicId { get; set; }
    }

    public class SoftwareIdentificationElement
    {
        [XmlAttribute]
        public string EncodedType { get; set; }

        /// <summary>
        /// The XML attribute is named Version while this property holds the text, leaving the name
        /// Version free for the parsed value.
        /// </summary>
        [XmlAttribute("Version")]
        public string VersionText { get; set; }

        [XmlAttribute("InternalVersion")]
        public string InternalVersionText { get; set; }

        /// <summary>
        /// Parses anew on every read: "1.2.3" gives a Version of 1.2.3. Text that Version cannot
        /// parse throws each time the property is read.
        /// </summary>
        [XmlIgnore]
        public Version Version => VersionText == null ? null : new Version(VersionText);

        [XmlIgnore]
        public Version InternalVersion => InternalVersionText == null ? null : new Version(InternalVersionText);
    }

    public class IdentityElement
    {
        public TextElement ProductName { get; set; }

        public SoftwareIdentificationElement LanrovelSoftwareIdentification { get; set; }
    }

    /// <summary>The safety option: identity, strategies, parameters, groups, relations and mappings.</summary>
    public class SafetyOptionElement
    {
        public IdentityElement Identity { get; set; }

        public StrategyListElement StrategyList { get; set; }

        public ParameterListElement ParameterList { get; set; }

        public ParameterGroupListElement ParameterGroupList { get; set; }

        public RelationListElement RelationList { get; set; }

        public ParameterMappingListElement ParameterMappingList { get; set; }
    }
}

namespace Lanrovel.Safety.Documents.LanrovelSafetyDocument.Strategies
{
    using System.Collections.Generic;
    using System.Xml.Serialization;

    public class StrategyListElement
    {
        /// <summary>
        /// XmlElement on a list makes each Strategy a direct child of StrategyList with no wrapper.
        /// Texts above instead uses XmlArrayItem, which wraps its items in a Texts element.
        /// </summary>
        [XmlElement("Strategy")]
        public List<StrategyElement> Strategies { get; set; } = new List<StrategyElement>();
    }

    public class StrategyElement
    {
        [XmlAttribute]
        public string StrategyName { get; set; }

        [XmlAttribute]
        public string Implementation { get; set; }

        /// <summary>
        /// Properties appear as Property children directly inside the Strategy element.
        /// </summary>
        [XmlElement("Property")]
        public List<PropertyElement> StrategyProperties { get; set; } = new List<PropertyElement>();
    }

    public class PropertyElement
    {
        [XmlAttribute]
        public string PropertyName { get; set; }

        [XmlAttribute]
        public string PropertyValue { get; set; }
    }
}

namespace Lanrovel.Safety.Documents.LanrovelSafetyDocument.Parameters
{
    using System.Collections.Generic;
    using System.Xml.Serialization;

    public class ParameterListElement
    {
        [XmlElement("SafetyParameter")]
        public List<SafetyParameterElement> SafetyParameters { get; set; } = new List<SafetyParameterElement>();
    }

    /// <summary>A safety parameter, or a reference to one by its id alone.</summary>
    public class SafetyParameterElement
    {
        [XmlAttribute]
        public string Id { get; set; }

        /// <summary>
        /// Kept as the attribute's text; no conversion to bool happens in this model.
        /// </summary>
        [XmlAttribute]
        public string IsVisible { get; set; }

        public TextElement ParameterName { get; set; }

        public TextElement ParameterDescription { get; set; }

        public TextElement Unit { get; set; }

        public ValueElement DataType { get; set; }

        public ValueElement DefaultValue { get; set; }

        public LimitsElement Limits { get; set; }

        public SelectListElement SelectList { get; set; }
    }

    public class LimitsElement
    {
        /// <summary>
        /// The limits and the step stay text, and any of them is null when its attribute is
        /// missing.
        /// </summary>
        [XmlAttribute]
        public string LowLimit { get; set; }

        [XmlAttribute]
        public string HighLimit { get; set; }

        [XmlAttribute]
        public string Step { get; set; }
    }

    public class SelectListElement
    {
        [XmlElement("SelectText")]
        public List<SelectTextElement> SelectTexts { get; set; } = new List<SelectTextElement>();
    }

    /// <summary>A value of a select list and its text.</summary>
    public class SelectTextElement : TextElement
    {
        /// <summary>
        /// Together with the inherited TextId and text content, this reads &lt;SelectText Value="1"
        /// TextId="t1"&gt;On&lt;/SelectText&gt;.
        /// </summary>
        [XmlAttribute]
        public string Value { get; set; }
    }
}

namespace Lanrovel.Safety.Documents.LanrovelSafetyDocument.ParameterGroups
{
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using Lanrovel.Safety.Documents.LanrovelSafetyDocument.Parameters;

    public class ParameterGroupListElement
    {
        [XmlElement("ParameterGroup")]
        public List<ParameterGroupElement> ParameterGroups { get; set; } = new List<ParameterGroupElement>();
    }

    public class ParameterGroupElement
    {
        public TextElement GroupName { get; set; }

        public HelpElement Help { get; set; }

        public ImageElement Image { get; set; }

        /// <summary>Present when the group shows all parameters.</summary>
        [XmlElement("All")]
        public AllElement AllElement { get; set; }

        /// <summary>
        /// Subgroups nest as ParameterGroup children of the same type, so a group tree of any depth
        /// deserializes recursively.
        /// </summary>
        [XmlElement("ParameterGroup")]
        public List<ParameterGroupElement> ParameterGroups { get; set; } = new List<ParameterGroupElement>();

        /// <summary>
        /// Reuses SafetyParameterElement, so a group can list parameters by Id alone.
        /// </summary>
        [XmlElement("SafetyParameter")]
        public List<SafetyParameterElement> Parameters { get; set; } = new List<SafetyParameterElement>();
    }

    /// <summary>
    /// Has no members, because only whether the element is present carries meaning.
    /// </summary>
    public class AllElement
    {
    }
}

namespace Lanrovel.Safety.Documents.LanrovelSafetyDocument.Relations
{
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using Lanrovel.Safety.Documents.LanrovelSafetyDocument.Parameters;

    public class RelationListElement
    {
        [XmlElement("Relation")]
        public List<RelationElement> Relations { get; set; } = new List<RelationElement>();
    }

    /// <summary>Values of a parameter that disable other parameters.</summary>
    public class RelationElement
    {
        /// <summary>
        /// Names the controlling parameter; each ParameterValue child then lists the parameters it
        /// disables for that value.
        /// </summary>
        public SafetyParameterElement SafetyParameter { get; set; }

        [XmlElement("ParameterValue")]
        public List<ParameterValueElement> SafetyParameterValues { get; set; } = new List<ParameterValueElement>();
    }

    public class ParameterValueElement
    {
        [XmlAttribute]
        public string Value { get; set; }

        [XmlElement("Disable")]
        public List<DisableElement> Disables { get; set; } = new List<DisableElement>();
    }

    public class DisableElement
    {
        public SafetyParameterElement SafetyParameter { get; set; }
    }
}

namespace Lanrovel.Safety.Documents.LanrovelSafetyDocument.ParameterMapping
{
    using System.Collections.Generic;
    using System.Xml.Serialization;

    public class ParameterMappingListElement
    {
        [XmlElement("CodeParameter")]
        public List<CodeParameterElement> CodeParameters { get; set; } = new List<CodeParameterElement>();
    }

    /// <summary>A code parameter ("C12.3") with its length in bits and the safety parameters packed into it.</summary>
    public class CodeParameterElement
    {
        [XmlAttribute]
        public string Id { get; set; }

        /// <summary>
        /// The code parameter's total bit length is kept as text, like each referenced parameter's
        /// Length.
        /// </summary>
        [XmlAttribute]
        public string Length { get; set; }

        [XmlElement("SafetyParameter")]
        public List<ParameterReferenceElement> SafetyParameters { get; set; } = new List<ParameterReferenceElement>();
    }

    /// <summary>
    /// A parameter reference inside a code parameter, with its own bit length as text.
    /// </summary>
    public class ParameterReferenceElement
    {
        [XmlAttribute]
        public string Id { get; set; }

        [XmlAttribute]
        public string Length { get; set; }
    }
}
