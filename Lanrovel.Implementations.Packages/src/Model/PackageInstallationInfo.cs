using System;
using System.Globalization;
using System.Xml;
using Lanrovel.Model.Packages;

namespace Lanrovel.Implementations.Packages.Model
{
    /// <summary>
    /// Contains information about a package that has been installed.
    /// </summary>
    internal class PackageInstallationInfo : IPackageInstallationInfo
    {
        /// <summary>
        /// XMl element containing all the information.
        /// </summary>
        private const string InstallationInfoElementName = "InstallationInfo";

        /// <summary>
        /// XMl element containing the installation time.
        /// </summary>
        private const string InstallationTimeElementName = "Time";

        /// <summary>
        /// XMl element containing the installation source.
        /// </summary>
        private const string InstallationSourceElementName = "Source";

        /// <summary>
        /// XMl element containing the size of all files in the package.
        /// </summary>
        private const string InstallationSizeElementName = "Size";

        /// <summary>
        /// Creates a new <see cref="PackageInstallationInfo"/> instance.
        /// </summary>
        /// <param name="installationTime"></param>
        /// <param name="installationSource"></param>
        /// <param name="sizeOfInstalledFiles"></param>
        public PackageInstallationInfo(DateTime installationTime, string installationSource, long sizeOfInstalledFiles)
        {
            InstallationTime = installationTime;
            InstallationSource = installationSource;
            SizeOfInstalledFiles = sizeOfInstalledFiles;
        }

        /// <summary>
        /// Time when the package was installed.
        /// </summary>
        public DateTime InstallationTime { get; }

        /// <summary>
        /// Source from where the package was installed.
        /// </summary>
        public string InstallationSource { get; }

        /// <summary>
        /// Actual size of all installed files.
        /// </summary>
        public long SizeOfInstalledFiles { get; }

        /// <summary>
        /// Returns the date of installation and the source of installation as XML node.
        /// </summary>
        /// <param name="doc">xml document to construct the new node from.</param>
        /// <returns>Returns an Xml node containing the <see cref="PackageInstallationInfo"/>.</returns>
        public XmlNode ToXml(XmlDocument doc)
        {
            var packageInstallationInfoNode = doc.CreateElement(InstallationInfoElementName);

            // The time is written in invariant culture to match the invariant parsing in FromXml.
            packageInstallationInfoNode.AppendChild(CreateElement(doc, InstallationTimeElementName,
                                                                  InstallationTime.ToString(CultureInfo.InvariantCulture)));
            packageInstallationInfoNode.AppendChild(CreateElement(doc, InstallationSourceElementName,
                                                                  InstallationSource));
            packageInstallationInfoNode.AppendChild(CreateElement(doc, InstallationSizeElementName,
                                                                  SizeOfInstalledFiles.ToString(CultureInfo.InvariantCulture)));

            return packageInstallationInfoNode;
        }

        /// <summary>
        /// Returns the <see cref="PackageInstallationInfo"/> containing all the properties given in the node.
        /// </summary>
        /// <param name="parentNode">node to parse properties from</param>
        /// <returns></returns>
        public static IPackageInstallationInfo FromXml(XmlNode parentNode)
        {
            // Unlike the history, a missing InstallationInfo element yields null, which tells the
            // caller the package was never installed.
            var infoNode = parentNode.SelectSingleNode(InstallationInfoElementName) as XmlElement;
            if (infoNode == null)
            {
                return null;
            }

            var installationTime = DateTime.MinValue;
            var timeNode = infoNode[InstallationTimeElementName];
            // A missing Time element leaves MinValue; a present but unparsable one is reset to
            // MinValue explicitly.
            if (timeNode != null && !DateTime.TryParse(timeNode.InnerText, CultureInfo.InvariantCulture,
                                                       DateTimeStyles.None, out installationTime))
            {
                installationTime = DateTime.MinValue;
            }

            // A missing Source element becomes an empty string, never null.
            var installationSource = string.Empty;
            var sourceNode = infoNode[InstallationSourceElementName];
            if (sourceNode != null)
            {
                installationSource = sourceNode.InnerText;
            }

            long sizeOfInstalledFiles = 0;
            var sizeNode = infoNode[InstallationSizeElementName];
            // NumberStyles.None accepts digits only, with no sign, whitespace or separators. For
            // example "1024" parses but " 1024" or "-5" fall back to 0.
            if (sizeNode != null && !long.TryParse(sizeNode.InnerText, NumberStyles.None, CultureInfo.InvariantCulture,
                                                   out sizeOfInstalledFiles))
            {
                sizeOfInstalledFiles = 0;
            }

            return new PackageInstallationInfo(installationTime, installationSource, sizeOfInstalledFiles);
        }

        /// <summary>
        /// Setting InnerText escapes markup characters, so a source path containing "&amp;" or
        /// "&lt;" is stored as text.
        /// </summary>
        private static XmlElement CreateElement(XmlDocument doc, string name, string value)
        {
            XmlElement element = doc.CreateElement(name);

            element.InnerText = value;

            return element;
        }
    }
}
