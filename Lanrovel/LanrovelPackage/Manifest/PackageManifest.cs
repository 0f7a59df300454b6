/*
 * Reads and writes the manifest XML of a package. Read parses the stream, requires a
 * PackageManifest root with a parseable Id, and fills the plain fields with defaults where values
 * are missing. It hands the localized texts, module properties, package properties and history to
 * their own classes. Write builds the same element names in the same order. Modules is the live
 * list, and LPK adds to and removes from it directly.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using Lanrovel;

namespace LanrovelPackage.Manifest
{
    /// <summary>
    /// The manifest of an LPK package, the ".manifest" XML file in the package: Id, Version,
    /// Content, ContentForView, InstallStrategyName and ReleaseCode elements, the localized Name,
    /// ContentText and DisplayNodes (nodes joined by '@'), Modules with a Module element per module
    /// (Name and Version attributes, Property elements), Properties and History.
    /// </summary>
    public class PackageManifest
    {
        private const string RootElementName = "PackageManifest";
        private const char DisplayNodeSeparator = '@';

        private readonly List<PackageModule> modules = new List<PackageModule>();

        /// <summary>
        /// Each new manifest gets a fresh Id; Read replaces it with the stored one.
        /// </summary>
        public Guid Id { get; set; } = Guid.NewGuid();

        /// <summary>
        /// The "B" format wraps the Guid in braces, unlike the plain form that Write stores.
        /// </summary>
        public string IdString => this.Id.ToString("B", CultureInfo.InvariantCulture);

        /// <summary>
        /// 1.0 is also what Read falls back to when Version is missing or unparsable.
        /// </summary>
        public Version Version { get; set; } = new Version(1, 0);

        public string Content { get; set; } = string.Empty;

        public string ContentForView { get; set; } = string.Empty;

        public string InstallStrategyName { get; set; } = string.Empty;

        public int ReleaseCode { get; set; }

        public LocalizedText PackageName { get; } = new LocalizedText();

        public LocalizedText ContentText { get; } = new LocalizedText();

        public LocalizedText DisplayNodesText { get; } = new LocalizedText();

        public PropertyCollection Properties { get; } = new PropertyCollection();

        public PackageHistory PackageHistory { get; } = new PackageHistory();

        public IList<PackageModule> Modules => this.modules;

        public static IEnumerable<string> SplitDisplayNodes(string displayNodesText)
        {
            // Null or empty gives no nodes, "a@b" gives "a" and "b", and "@" gives two empty
            // strings.
            return string.IsNullOrEmpty(displayNodesText) ? new string[0] : displayNodesText.Split(DisplayNodeSeparator);
        }

        public static string JoinDisplayNodes(string[] displayNodes)
        {
            // A node that itself contains '@' splits apart when read: ["A", "B@C"] joins to
            // "A@B@C" and splits back into three nodes.
            return string.Join(DisplayNodeSeparator.ToString(), displayNodes);
        }

        public void SetDisplayNodes(string[] displayNodes)
        {
            this.DisplayNodesText.Text = JoinDisplayNodes(displayNodes);
        }

        public void SetDisplayNodes(string[] displayNodes, CultureInfo culture)
        {
            // Null and the invariant culture both set the default text, not a translation.
            if (culture == null || Equals(culture, CultureInfo.InvariantCulture))
            {
                this.SetDisplayNodes(displayNodes);
            }
            else
            {
                this.DisplayNodesText.SetLocalizedText(culture, JoinDisplayNodes(displayNodes));
            }
        }

        public void Read(Stream stream)
        {
            // With no resolver, loading fetches no external DTD or entity.
            var document = new XmlDocument { XmlResolver = null };
            try
            {
                document.Load(stream);
            }
            catch (XmlException exception)
            {
                throw new PackageReadException("The package manifest is no XML document.", exception);
            }
            var root = document.DocumentElement;
            // The indexer returns the first child element of that name, so the Id must be a direct
            // child of the root.
            if (root == null || root.Name != RootElementName || !Guid.TryParse(root["Id"]?.InnerText, out var id))
            {
                throw new PackageReadException("The package manifest has no " + RootElementName + " with an Id.");
            }
            this.Id = id;
            this.Version = Version.TryParse(root["Version"]?.InnerText, out var version) ? version : new Version(1, 0);
            this.Content = root["Content"]?.InnerText ?? string.Empty;
            this.ContentForView = root["ContentForView"]?.InnerText ?? string.Empty;
            this.InstallStrategyName = root["InstallStrategyName"]?.InnerText ?? string.Empty;
            // A missing or non-integer ReleaseCode becomes 0.
            this.ReleaseCode = int.TryParse(root["ReleaseCode"]?.InnerText, NumberStyles.Integer, CultureInfo.InvariantCulture, out var code) ? code : 0;
            this.PackageName.ReadFromXml(root, "Name");
            this.ContentText.ReadFromXml(root, "ContentText");
            this.DisplayNodesText.ReadFromXml(root, "DisplayNodes");
            // Existing modules are replaced, not merged.
            this.modules.Clear();
            foreach (XmlElement element in root.SelectNodes("Modules/Module"))
            {
                // Name and Path both come from the Name attribute. GetAttribute returns "" when
                // the attribute is missing, and a missing or bad Version becomes null.
                var module = new PackageModule
                             {
                                 Name = element.GetAttribute("Name"),
                                 Path = element.GetAttribute("Name"),
                                 Version = Version.TryParse(element.GetAttribute("Version"), out version) ? version : null
                             };
                module.Properties.ReadFromXml(element);
                this.modules.Add(module);
            }
            // Properties are read only when the element exists.
            if (root["Properties"] != null)
            {
                this.Properties.ReadFromXml(root["Properties"]);
            }
            this.PackageHistory.ReadFromXml(root);
        }

        public void Write(Stream stream)
        {
            var document = new XmlDocument();
            var root = document.CreateElement(RootElementName);
            document.AppendChild(root);
            // Written in the plain hyphenated form; Guid.TryParse in Read accepts this form as
            // well as the braced one.
            AddElement(root, "Id", this.Id.ToString());
            // A null Version writes an empty element, which Read turns back into 1.0.
            AddElement(root, "Version", this.Version?.ToString());
            AddElement(root, "Content", this.Content);
            AddElement(root, "ContentForView", this.ContentForView);
            AddElement(root, "InstallStrategyName", this.InstallStrategyName);
            AddElement(root, "ReleaseCode", this.ReleaseCode.ToString(CultureInfo.InvariantCulture));
            this.PackageName.WriteToXml(root, "Name");
            this.ContentText.WriteToXml(root, "ContentText");
            this.DisplayNodesText.WriteToXml(root, "DisplayNodes");
            var modulesElement = AddElement(root, "Modules", null);
            foreach (var module in this.modules)
            {
                var element = document.CreateElement("Module");
                // Path is written in preference to Name, and Read sets both from this one
                // attribute.
                element.SetAttribute("Name", module.Path ?? module.Name);
                // Leaving the attribute out for a null Version makes Read give back null.
                if (module.Version != null)
                {
                    element.SetAttribute("Version", module.Version.ToString());
                }
                module.Properties.WriteToXml(element);
                modulesElement.AppendChild(element);
            }
            // The Properties element is always written, even when it is empty.
            this.Properties.WriteToXml(AddElement(root, "Properties", null));
            this.PackageHistory.WriteToXml(root);
            document.Save(stream);
        }

        /// <summary>
        /// A null text leaves the element empty, which is how the container elements Modules and
        /// Properties are made.
        /// </summary>
        private static XmlElement AddElement(XmlElement parent, string name, string text)
        {
            var element = parent.OwnerDocument.CreateElement(name);
            if (text != null)
            {
                element.InnerText = text;
            }
            parent.AppendChild(element);
            return element;
        }
    }
}
