/*
 * Loads the bundle data XML and turns its rows, grouped by element name, into a Bundle. Packages
 * named by a prerequisite row become bare prerequirements. Every other package gets its
 * properties, settings, feature titles and features by matching each table's Package attribute to
 * its id. Install groups are built last and pick their members from the packages already
 * collected, so group membership refers to the same package objects.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Lanrovel.Setup.Frame.Contracts;
using Lanrovel.Setup.Frame.Engine.Model;

namespace Lanrovel.Setup.Frame.Engine.Controller.WiX.Readers
{
    /// <summary>
    /// Reads the bundle's content from the BootstrapperApplicationData.xml that Burn lays next to
    /// the bootstrapper application: the bundle and package properties, the MSI features and the
    /// prerequisites, and the setup's own tables (package settings, feature titles, install groups).
    /// </summary>
    public class BootstrapperApplicationDataReader
    {
        public const string DefaultFileName = "BootstrapperApplicationData.xml";
        /// <summary>
        /// Handed to every Translation and InstallGroup built from the text-key columns.
        /// </summary>
        private readonly IWxlTranslations translations;
        private readonly string workingFolder;

        public BootstrapperApplicationDataReader(IWxlTranslations translations, string workingFolder)
        {
            this.translations = translations;
            this.workingFolder = workingFolder;
        }

        public string ConfigFilePath { get; private set; }

        /// <summary>Reads the given file, or the default file in the working folder for null.</summary>
        public Bundle Read(string file)
        {
            // Also remembered in ConfigFilePath; with a null working folder, the default name is
            // resolved against the current directory.
            ConfigFilePath = file ?? Path.Combine(workingFolder ?? "", DefaultFileName);
            // Rows are grouped by local name, ignoring namespaces; a table with no rows gives an
            // empty sequence, not an exception.
            var rows = XDocument.Load(ConfigFilePath).Root.Elements().ToLookup(e => e.Name.LocalName);
            // Returns null for a missing element or attribute, so absent values never throw here.
            string Attr(XElement e, string name) => e?.Attribute(name)?.Value;

            var bundle = new Bundle();
            // Only the first properties row counts; without one, Id and SetupTitle stay null.
            var props = rows["WixBundleProperties"].FirstOrDefault();
            bundle.Id = Attr(props, "Id");
            bundle.SetupTitle = Attr(props, "DisplayName");

            var prereqIds = rows["WixMbaPrereqInformation"].Select(e => Attr(e, "PackageId")).ToArray();
            foreach (var e in rows["WixPackageProperties"])
            {
                var id = Attr(e, "Package");
                // A prerequisite gets only its id and display name, and skips settings, features
                // and groups.
                if (prereqIds.Contains(id))
                {
                    bundle.PrerequirementCollection.Add(new Prerequirement { Id = id, DisplayName = Attr(e, "DisplayName") });
                    continue;
                }

                // Both bits set gives Permanent | Vital; neither gives None.
                var package = new Package
                {
                    Id = id,
                    DisplayName = Attr(e, "DisplayName"),
                    Description = Attr(e, "Description"),
                    Version = Attr(e, "Version"),
                    PackageType = Attr(e, "PackageType"),
                    DownloadSize = e.GetAttributeAsLong("DownloadSize"),
                    PackageSize = e.GetAttributeAsLong("PackageSize"),
                    InstalledSize = e.GetAttributeAsLong("InstalledSize"),
                    HasInstallCondition = !string.IsNullOrWhiteSpace(Attr(e, "InstallCondition")),
                    Flags = (e.GetAttributeAsBit("Permanent") ? PackageFlags.Permanent : PackageFlags.None)
                            | (e.GetAttributeAsBit("Vital") ? PackageFlags.Vital : PackageFlags.None)
                };

                // Only the first settings row for this package is used.
                var s = rows["PackageSettings"].FirstOrDefault(a => Attr(a, "Package") == id);
                var settings = new PackageSettings
                {
                    Mode = (PackageModeFlags)s.GetAttributeAsInt("Mode"),
                    MasterId = Attr(s, "MasterId"),
                    TranslationForId = Attr(s, "TranslationForId"),
                    IconFilepath = Attr(s, "Icon")
                };
                // Feature titles and features keep their row order within each table.
                settings.FeatureTitleList.AddRange(rows["FeatureTitle"].Where(a => Attr(a, "Package") == id)
                    .Select(a => new Translation(translations, Attr(a, "Feature"), Attr(a, "TextKey"))));
                package.Settings = settings;

                package.FeatureCollection.AddRange(rows["WixPackageFeatureInfo"].Where(a => Attr(a, "Package") == id)
                    .Select(a => new Feature
                    {
                        FeatureId = Attr(a, "Feature"),
                        PackageId = id,
                        Package = package,
                        Title = Attr(a, "Title"),
                        Description = Attr(a, "Description")
                    }));
                bundle.PackageCollection.Add(package);
            }

            foreach (var e in rows["InstallGroup"])
            {
                var groupId = e.GetAttributeAsInt("Id");
                var group = new InstallGroup(translations, groupId, Attr(e, "NameKey"), Attr(e, "DescriptionKey"), (InstallGroupType)e.GetAttributeAsInt("Type"));
                // Membership rows are joined through their integer Group attribute.
                var ids = rows["InstallGroupPackage"].Where(a => a.GetAttributeAsInt("Group") == groupId).Select(a => Attr(a, "Package")).ToArray();
                // Members follow the bundle's package order, not the order of the membership rows;
                // an id naming a prerequisite or an unknown package is left out.
                group.PackageCollection.AddRange(bundle.PackageCollection.Where(p => ids.Contains(p.Id)));
                bundle.InstallGroupCollection.Add(group);
            }

            return bundle;
        }
    }
}
