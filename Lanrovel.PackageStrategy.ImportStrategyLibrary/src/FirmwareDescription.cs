using System;
using System.IO;
using System.Xml;

namespace Lanrovel.PackageStrategy.ImportStrategyLibrary
{
    /// <summary>
    /// Firmware description
    /// </summary>
    internal class FirmwareDescription
    {
        /// <summary>
        /// Element and attribute names read from the firmware description XML.
        /// </summary>
        private const string ProductNumberElement = "ProductNumber";
        private const string DocumentVersionAttribute = "DocumentVersion";
        private const string VersionAttribute = "Version";
        private const string ProductFamilyElement = "ProductFamily";
        private const string ProductNameElement = "ProductName";
        private const string LanrovelSoftwareIdentificationElement = "LanrovelSoftwareIdentification";
        private const string ProductInfoTextElement = "ProductInfoText";
        private const string DescriptionInformationElement = "DescriptionInformation";

        /// <summary>
        /// Gets or sets the unique package id of this firmware.
        /// </summary>
        public Guid Id
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the document version of this description.
        /// </summary>
        public Version DocumentVersion
        {
            // Stays null when DescriptionInformation or its DocumentVersion attribute is missing.
            get;
            set;
        }

        /// <summary>
        ///  The type of device for this firmware
        /// </summary>
        public string ProductFamily
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the name of the product this firmware is for.
        /// </summary>
        public string ProductName
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the LS revision version of the firmware.
        /// </summary>
        public string ProductRevision
        {
            get; set;
        }

        /// <summary>
        /// The type of firmware
        /// </summary>
        public string ProductInfoText
        {
            get;
            set;
        }

        /// <summary>
        /// Description file for this firmware.
        /// </summary>
        public FileInfo DescriptionFile
        {
            get; private set;
        }

        /// <summary>
        /// Read firmware description file.
        /// </summary>
        /// <param name="desriptionFile">The description file to read.</param>
        /// <returns>True if the file has a document element; otherwise false.</returns>
        public bool Read(FileInfo desriptionFile)
        {
            // Set before the existence check, so it still refers to the file after a throw.
            DescriptionFile = desriptionFile;
            if (!desriptionFile.Exists)
            {
                throw new ArgumentException("Description file does not exists.");
            }

            XmlDocument xml = new XmlDocument();
            xml.Load(desriptionFile.FullName);
            if (xml.DocumentElement == null)
            {
                return false;
            }

            // Id
            string productId = Implementations.Packages.PackageHelper.Read(xml.DocumentElement, ProductNumberElement);
            if (!string.IsNullOrWhiteSpace(productId))
            {
                // A non-empty ProductNumber that is not a GUID makes the Guid constructor throw; a
                // blank one leaves Id as Guid.Empty.
                Id = new Guid(productId);
            }

            // DocumentVersion
            XmlElement descriptionInformation = xml.DocumentElement[DescriptionInformationElement];
            if (descriptionInformation != null)
            {
                string documentVersion = descriptionInformation.GetAttribute(DocumentVersionAttribute);
                if (!string.IsNullOrEmpty(documentVersion))
                {
                   // A malformed DocumentVersion string throws here instead of returning false.
                   DocumentVersion = new Version(documentVersion);
                }
            }

            // Version
            XmlElement lsIdentification = xml.DocumentElement[LanrovelSoftwareIdentificationElement];
            if (lsIdentification != null)
            {
                string version = lsIdentification.GetAttribute(VersionAttribute);
                if (!string.IsNullOrEmpty(version))
                {
                    // An empty Version attribute leaves any earlier ProductRevision unchanged.
                    ProductRevision = version;
                }
            }

            ProductFamily = Implementations.Packages.PackageHelper.Read(xml.DocumentElement, ProductFamilyElement);
            ProductName = Implementations.Packages.PackageHelper.Read(xml.DocumentElement, ProductNameElement);
            ProductInfoText = Implementations.Packages.PackageHelper.Read(xml.DocumentElement, ProductInfoTextElement);

            return true;
        }
    }
}
