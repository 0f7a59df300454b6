/*
 * Holds a package's identity, per-culture texts, modules, properties, history, installation and
 * file information, and moves all of it to and from XML. Read loads a whole document and checks
 * its root element before handing that element to ReadFromXml. Write builds a fresh document whose
 * root WriteToXml fills, so the same pair of methods also works on a manifest element inside a
 * larger XML tree. Names, content texts and display nodes sit in three dictionaries keyed by
 * culture, and lookups fall back to the invariant culture. Display nodes are stored as one joined
 * string per culture and split again when read.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using Lanrovel.Engineering;
using Lanrovel.Model.Packages;

namespace Lanrovel.Implementations.Packages.Model
{
    /// <summary>
    /// The manifest of a package, read from and written to the package's ".manifest" XML file or a
    /// PackageInfo element of a package dictionary: identity, content type, localized name, content
    /// text and display nodes (joined by '@'), modules, properties, history, installation and file
    /// information. Two manifests are equal when id and version are.
    /// </summary>
    internal class PackageManifest : IPackageManifest
    {
        /// <summary>
        /// Read requires a document element with this name and Write creates one; ReadFromXml and
        /// WriteToXml work on whatever element they are given and do not check its name.
        /// </summary>
        private const string RootElementName = "PackageManifest";
        /// <summary>
        /// Joins the display nodes of one culture into the stored string and splits that string
        /// again, so a node that itself contains '@' comes back as separate nodes.
        /// </summary>
        private const string DisplayNodeSeparator = "@";

        /// <summary>
        /// Module names are unique in this list because AddModule first removes any module with the
        /// same name.
        /// </summary>
        private readonly List<IPackageModule> modules = new List<IPackageModule>();
        private readonly PropertyCollection properties = new PropertyCollection();
        /// <summary>
        /// A null culture is stored under the invariant culture, and a lookup of a culture that has
        /// no entry falls back to the invariant entry (see GetText).
        /// </summary>
        private readonly Dictionary<CultureInfo, string> names = new Dictionary<CultureInfo, string>();
        private readonly Dictionary<CultureInfo, string> contentTexts = new Dictionary<CultureInfo, string>();
        /// <summary>
        /// Each value holds the nodes of one culture joined with DisplayNodeSeparator.
        /// </summary>
        private readonly Dictionary<CultureInfo, string> displayNodes = new Dictionary<CultureInfo, string>();
        /// <summary>
        /// ReadFromXml replaces this object instead of updating it, so a reference taken from
        /// PackageHistory before a read still points to the old history.
        /// </summary>
        private PackageHistory packageHistory = new PackageHistory();
        /// <summary>
        /// ReadFromXml and SetFileInfo both replace this object, so references taken earlier keep
        /// the old values.
        /// </summary>
        private PackageFileInfo fileInfo = new PackageFileInfo();

        /// <summary>
        /// A new manifest gets a fresh random id and version 1.0, which is also the version
        /// ReadFromXml uses when none can be parsed.
        /// </summary>
        public PackageManifest()
            : this(Guid.NewGuid(), new Version(1, 0))
        {
        }

        public PackageManifest(Guid id, Version version)
        {
            this.Id = id;
            this.Version = version;
        }

        public Guid Id { get; set; }

        /// <summary>
        /// The "B" format wraps the hyphenated digits in braces, unlike the Id that WriteToXml
        /// writes, which has no braces.
        /// </summary>
        public string IdString => this.Id.ToString("B", CultureInfo.InvariantCulture);

        public Version Version { get; set; }

        public string Name
        {
            // Name is the invariant entry of the cultured names and reads as null when that entry
            // does not exist.
            get => this.GetCulturedName(CultureInfo.InvariantCulture);
            set => this.SetCulturedName(CultureInfo.InvariantCulture, value);
        }

        public string Content { get; set; }

        public string ContentForView { get; set; }

        public string InstallStrategyName { get; set; }

        public int ReleaseCode { get; set; }

        public bool IsPrivate { get; set; }

        public Lanrovel.Engineering.IReadOnlyCollection<IPackageModule> Modules => new ReadOnlyCollection<IPackageModule>(this.modules);

        public IPropertyCollection Properties => this.properties;

        public IPackageHistory PackageHistory => this.packageHistory;

        public IPackageInstallationInfo InstallationInfo { get; private set; }

        public IPackageFileInfo FileInfo => this.fileInfo;

        internal void SetFileInfo(IPackageFileInfo packageFileInfo)
        {
            // Copies the four values into a new object instead of keeping the caller's instance,
            // so later changes to the argument do not reach this manifest.
            this.fileInfo = new PackageFileInfo
                            {
                                Name = packageFileInfo.Name,
                                Size = packageFileInfo.Size,
                                Hash = packageFileInfo.Hash,
                                ContentFolder = packageFileInfo.ContentFolder
                            };
        }

        /// <summary>
        /// Lists every culture that has a name, content text or display nodes, each only once; the
        /// list is built anew on every call.
        /// </summary>
        public IEnumerable<CultureInfo> Cultures =>
            this.names.Keys.Concat(this.contentTexts.Keys).Concat(this.displayNodes.Keys).Distinct().ToList();

        /// <summary>
        /// Returns a copy, so adding to it does not change the manifest; only SetContentText does.
        /// </summary>
        public IDictionary<CultureInfo, string> ContentTexts => new Dictionary<CultureInfo, string>(this.contentTexts);

        public Lanrovel.Engineering.IReadOnlyCollection<string> InvariantDisplayNodes => this.GetDisplayNodes(CultureInfo.InvariantCulture);

        public void AddModule(IPackageModule packageModule)
        {
            // Modules are matched by name, so adding a module whose name is already present drops
            // the old one and the new one ends up last in the list.
            this.modules.RemoveAll(module => module.Name == packageModule.Name);
            this.modules.Add(packageModule);
        }

        public void RemoveModule(IPackageModule packageModule)
        {
            // Removes by name, not by reference, so every module with that name is removed.
            this.modules.RemoveAll(module => module.Name == packageModule.Name);
        }

        public void ClearModules()
        {
            this.modules.Clear();
        }

        public void SetInstallationInfo(DateTime installationTime, string installationSource, long sizeOfInstalledFiles)
        {
            // InstallationInfo stays null until this runs or a read sets it, and WriteToXml skips
            // it while it is null.
            this.InstallationInfo = new PackageInstallationInfo(installationTime, installationSource, sizeOfInstalledFiles);
        }

        public string GetCulturedName(CultureInfo culture) => GetText(this.names, culture);

        /// <summary>
        /// Because null is stored under the invariant culture, GetCulturedName(null) finds this
        /// entry again through the fallback in GetText.
        /// </summary>
        public void SetCulturedName(CultureInfo culture, string name) => this.names[culture ?? CultureInfo.InvariantCulture] = name;

        public string GetContentText(CultureInfo culture) => GetText(this.contentTexts, culture);

        public void SetContentText(string text, CultureInfo culture) => this.contentTexts[culture ?? CultureInfo.InvariantCulture] = text;

        public Lanrovel.Engineering.IReadOnlyCollection<string> GetDisplayNodes(CultureInfo culture)
        {
            var text = GetText(this.displayNodes, culture);
            // A missing or empty entry gives an empty collection. Splitting "A@B@C" gives A, B and
            // C, and "A@@B" keeps an empty middle node because None keeps empty entries.
            return new ReadOnlyCollection<string>(string.IsNullOrEmpty(text) ? new string[0] : text.Split(new[] { DisplayNodeSeparator }, StringSplitOptions.None));
        }

        public void SetDisplayNodes(string[] nodes, CultureInfo culture)
        {
            // Joining an empty array stores an empty string, which GetDisplayNodes reads back as
            // no nodes.
            this.displayNodes[culture ?? CultureInfo.InvariantCulture] = string.Join(DisplayNodeSeparator, nodes);
        }

        /// <summary>
        /// Copies identity, texts, properties and history; the modules are left for the caller.
        /// </summary>
        public void CopyTo(IPackageManifest packageManifest)
        {
            // The target keeps the cultures and property keys it already has that this manifest
            // lacks; only the entries this manifest has are overwritten.
            packageManifest.Id = this.Id;
            packageManifest.Version = this.Version;
            packageManifest.Content = this.Content;
            packageManifest.ContentForView = this.ContentForView;
            packageManifest.InstallStrategyName = this.InstallStrategyName;
            packageManifest.ReleaseCode = this.ReleaseCode;
            packageManifest.IsPrivate = this.IsPrivate;
            foreach (var name in this.names)
            {
                packageManifest.SetCulturedName(name.Key, name.Value);
            }
            foreach (var text in this.contentTexts)
            {
                packageManifest.SetContentText(text.Value, text.Key);
            }
            foreach (var nodes in this.displayNodes)
            {
                // The stored string is split here and joined again by SetDisplayNodes, so the
                // target ends up holding the same string.
                packageManifest.SetDisplayNodes(nodes.Value.Split(new[] { DisplayNodeSeparator }, StringSplitOptions.None), nodes.Key);
            }
            foreach (var property in this.properties)
            {
                packageManifest.Properties[property.Key] = property.Value;
            }
            // Only the two timestamps are copied, never the history object itself.
            packageManifest.PackageHistory.CreatedAt = this.PackageHistory.CreatedAt;
            packageManifest.PackageHistory.UpdatedAt = this.PackageHistory.UpdatedAt;
        }

        public void Read(Stream stream)
        {
            // With a null XmlResolver the loader does not fetch any external DTD or entity that
            // the stream refers to.
            var document = new XmlDocument { XmlResolver = null };
            document.Load(stream);
            // A document with a different root is refused before any field changes, so the
            // manifest keeps its earlier state.
            if (document.DocumentElement == null || document.DocumentElement.Name != RootElementName)
            {
                throw new PackageReadException("The manifest has no " + RootElementName + " element.");
            }
            this.ReadFromXml(document.DocumentElement);
        }

        public void Write(Stream stream)
        {
            var document = new XmlDocument();
            var root = document.CreateElement(RootElementName);
            document.AppendChild(root);
            this.WriteToXml(root);
            document.Save(stream);
        }

        public void Write(FileInfo file)
        {
            // FileInfo.Create creates the file or truncates an existing one, and the using block
            // closes it after the XML is saved.
            using (var stream = file.Create())
            {
                this.Write(stream);
            }
        }

        public void ReadFromXml(XmlNode node)
        {
            Guid id;
            // The id is the only required value, and it is checked before any field is assigned,
            // so a failed read leaves the manifest unchanged.
            if (!Guid.TryParse(PackageHelper.Read(node, "Id"), out id))
            {
                throw new PackageReadException("The manifest has no valid package id.");
            }
            this.Id = id;
            Version version;
            this.Version = Version.TryParse(PackageHelper.Read(node, "Version"), out version) ? version : new Version(1, 0);
            this.Content = PackageHelper.Read(node, "Content");
            this.ContentForView = PackageHelper.Read(node, "ContentForView");
            this.InstallStrategyName = PackageHelper.Read(node, "InstallStrategyName");
            int releaseCode;
            // Parsed with the invariant culture to match how WriteToXml writes it; any value that
            // does not parse becomes 0.
            this.ReleaseCode = int.TryParse(PackageHelper.Read(node, "ReleaseCode"), NumberStyles.Integer, CultureInfo.InvariantCulture, out releaseCode) ? releaseCode : 0;
            // Only the text "true", in any letter case, sets the flag. WriteToXml writes this
            // element only for true, so a missing element reads as false.
            this.IsPrivate = string.Equals(PackageHelper.Read(node, "IsPrivate"), "true", StringComparison.OrdinalIgnoreCase);
            // ReadTexts clears each dictionary first, so cultures that are absent from the XML do
            // not carry over from the earlier state.
            ReadTexts(node, "Name", this.names);
            ReadTexts(node, "ContentText", this.contentTexts);
            ReadTexts(node, "DisplayNodes", this.displayNodes);

            // Modules are rebuilt from the XML rather than merged. A module whose version does not
            // parse gets null, not 1.0.
            this.modules.Clear();
            var moduleNodes = node.SelectNodes("Modules/Module");
            if (moduleNodes != null)
            {
                foreach (XmlNode moduleNode in moduleNodes)
                {
                    var module = new PackageModule
                                 {
                                     Name = PackageHelper.GetAttributeValue(moduleNode, "Name"),
                                     Version = Version.TryParse(PackageHelper.GetAttributeValue(moduleNode, "Version"), out version) ? version : null
                                 };
                    module.PropertyCollection.ReadFromXml(moduleNode);
                    this.modules.Add(module);
                }
            }

            // Properties are read only when the element is present; when it is absent, the
            // properties already held stay as they are.
            var propertiesNode = node.SelectSingleNode("Properties");
            if (propertiesNode != null)
            {
                this.properties.ReadFromXml(propertiesNode);
            }
            // History, installation info and file info are all replaced by objects built from the
            // same node.
            this.packageHistory = (PackageHistory)Model.PackageHistory.FromXml(node);
            this.InstallationInfo = PackageInstallationInfo.FromXml(node);
            this.fileInfo = new PackageFileInfo();
            this.fileInfo.ReadFromXml(node);
        }

        public void WriteToXml(XmlNode node)
        {
            var document = node.OwnerDocument;
            // Id is written in the default form without braces, which Guid.TryParse in ReadFromXml
            // accepts.
            PackageHelper.Write(node, "Id", this.Id.ToString(), null);
            PackageHelper.Write(node, "Version", this.Version?.ToString(), null);
            PackageHelper.Write(node, "Content", this.Content, null);
            PackageHelper.Write(node, "ContentForView", this.ContentForView, null);
            PackageHelper.Write(node, "InstallStrategyName", this.InstallStrategyName, null);
            // Written with the invariant culture so that ReadFromXml parses it back the same way
            // on any machine.
            PackageHelper.Write(node, "ReleaseCode", this.ReleaseCode.ToString(CultureInfo.InvariantCulture), null);
            // A false flag is not written at all, and ReadFromXml treats the missing element as
            // false.
            if (this.IsPrivate)
            {
                PackageHelper.Write(node, "IsPrivate", "true", null);
            }
            WriteTexts(node, "Name", this.names);
            WriteTexts(node, "ContentText", this.contentTexts);
            WriteTexts(node, "DisplayNodes", this.displayNodes);

            // The Modules and Properties elements are appended on every call, so this method fills
            // a fresh element, as Write does with its new root.
            var modulesNode = document.CreateElement("Modules");
            node.AppendChild(modulesNode);
            // Each module becomes a Module element with Name and Version attributes and one
            // Property child per property, under the Modules/Module path that ReadFromXml selects.
            foreach (var packageModule in this.modules)
            {
                var moduleNode = document.CreateElement("Module");
                PackageHelper.SetAttributeValue(moduleNode, "Name", packageModule.Name);
                PackageHelper.SetAttributeValue(moduleNode, "Version", packageModule.Version?.ToString());
                foreach (var property in packageModule.Properties)
                {
                    var propertyNode = document.CreateElement("Property");
                    propertyNode.SetAttribute("Name", property.Key);
                    propertyNode.SetAttribute("Value", property.Value);
                    moduleNode.AppendChild(propertyNode);
                }
                modulesNode.AppendChild(moduleNode);
            }

            var propertiesNode = document.CreateElement("Properties");
            node.AppendChild(propertiesNode);
            this.properties.WriteToXml(propertiesNode);
            node.AppendChild(this.packageHistory.ToXml(document));
            // Written only after SetInstallationInfo or a read has set the info; the cast expects
            // the PackageInstallationInfo type those create.
            if (this.InstallationInfo != null)
            {
                node.AppendChild(((PackageInstallationInfo)this.InstallationInfo).ToXml(document));
            }
            this.fileInfo.WriteToXml(node);
        }

        public override bool Equals(object obj)
        {
            // Content, texts and modules are not compared, so two manifests with the same id and
            // version are equal even when everything else differs. The static Equals also treats
            // two null versions as equal.
            return obj is IPackageManifest other && other.Id == this.Id && Equals(other.Version, this.Version);
        }

        public override int GetHashCode()
        {
            // Only the id is hashed, so equal manifests share a hash, and different versions of
            // the same package share one as well.
            return this.Id.GetHashCode();
        }

        /// <summary>
        /// The manifest's XML text, which the repository hashes to tell whether a content changed.
        /// </summary>
        public override string ToString()
        {
            // Serializes the whole manifest into memory and decodes the bytes as UTF-8; ToArray
            // copies the bytes without reading the stream back.
            var stream = new MemoryStream();
            this.Write(stream);
            return System.Text.Encoding.UTF8.GetString(stream.ToArray());
        }

        /// <summary>
        /// Looks up the requested culture, then the invariant culture, and otherwise returns null.
        /// For example, with only an invariant name "Pump", a request for de-DE returns "Pump".
        /// There is no step to a parent culture such as de.
        /// </summary>
        private static string GetText(IDictionary<CultureInfo, string> texts, CultureInfo culture)
        {
            string text;
            if (culture != null && texts.TryGetValue(culture, out text))
            {
                return text;
            }
            return texts.TryGetValue(CultureInfo.InvariantCulture, out text) ? text : null;
        }

        private static void ReadTexts(XmlNode node, string name, IDictionary<CultureInfo, string> texts)
        {
            // Clearing first makes the XML the only source for this kind of text after a read; a
            // culture repeated in the XML keeps its last value.
            texts.Clear();
            foreach (var text in PackageHelper.ReadCulturedTexts(node, name))
            {
                texts[text.Key] = text.Value;
            }
        }

        private static void WriteTexts(XmlNode node, string name, IDictionary<CultureInfo, string> texts)
        {
            // Writes one element per culture, passing the culture as the last argument to
            // PackageHelper.Write.
            foreach (var text in texts)
            {
                PackageHelper.Write(node, name, text.Value, text.Key);
            }
        }
    }
}
