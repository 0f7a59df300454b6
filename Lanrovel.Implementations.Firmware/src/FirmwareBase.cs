using System;
using System.Collections.Generic;
using System.IO;
using Lanrovel.Engineering;
using Lanrovel.Model.Firmware;

namespace Lanrovel.Implementations.Firmware
{
    /// <summary>
    /// Implements an access to any Firmware from Lanrovel.
    /// </summary>
    public class FirmwareBase : IFirmware, ILfwFile, ILfwHeader, ILfwConfigCommon, IPackageInfo
    {
        #region member

        /// <summary>
        /// Filled only by the XML reading in a subclass; stays null until that has run.
        /// </summary>
        internal ReadOnlyCollection<String> Errors;
        private readonly Dictionary<string, string> assignSectionToFile = new Dictionary<string, string>();
        private string displayText = string.Empty;

        #endregion member

        #region constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="FirmwareBase"/> class.
        /// </summary>
        public FirmwareBase()
        {
        }

        #endregion constructor

        #region properties

        /// <summary>
        /// Gets or sets the FileName
        /// </summary>
        /// <value>The name of the file.</value>
        public string FileName
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Path
        /// </summary>
        /// <value>The Name of the Path.</value>
        public string FullFileName
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Path
        /// </summary>
        /// <value>The Name of the Path.</value>
        public string FullConfigFileName
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Firmware for target controller.
        /// </summary>
        public string RawEkz
        {
            get;
            set;
        }

        public string ModelName
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Firmware Variant.
        /// </summary>
        public virtual string VariantName
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Firmware Version.
        /// </summary>
        public string Version
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Firmware full Version.
        /// </summary>
        public string FullVersion
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Size of the header.
        /// </summary>
        /// <value>The Size of the header.</value>
        public uint SizeHeader
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Size of the bin.
        /// </summary>
        /// <value>The Size of the bin.</value>
        public uint SizeBin
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the MainVersionFromLfwHeader.
        /// </summary>
        /// <value>The MainVersionFromLfwHeader.</value>
        public Int32 MainVersionFromLfwHeader
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Build number.
        /// </summary>
        /// <value>The Build number.</value>
        public Int32 BuildNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Author name.
        /// </summary>
        /// <value>The Author name.</value>
        public String AuthorName
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Author Sur name..
        /// </summary>
        /// <value>The Author Sur name.</value>
        public String AuthorSurName
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Build Date.
        /// </summary>
        /// <value>The Build Date.</value>
        public String BuildDate
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the TargetSystem.
        /// </summary>
        /// <value>The TargetSystem.</value>
        public UInt32 TargetSystem
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Comment.
        /// </summary>
        /// <value>The Comment.</value>
        public String Comment
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the assign section to file.
        /// </summary>
        /// <value>The assign section to file.</value>
        public IDictionary<string, string> AssignSectionToFile
        {
            get { return this.assignSectionToFile; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [description override].
        /// </summary>
        /// <value><c>true</c> if [description override]; otherwise, <c>false</c>.</value>
        public bool DescriptionOverride
        {
            get;
            set;
        }

        public virtual bool UseBuildNumberForReleaseInformation
        {
            get
            {
                // Returns true here; a subclass can override it to take release information from
                // somewhere other than the build number.
                return true;
            }
        }

        public virtual bool ProvideStrategy(string guidKey)
        {
            // Accepts every key here; a subclass can narrow this by overriding it.
            return true;
        }

        public string DisplayText
        {
            get
            {
                return this.displayText;
            }
            set
            {
                this.displayText = value;
            }
        }

        public string DeviceFamily
        {
            get;
            set;
        }

        public string ProductFamily
        {
            get;
            set;
        }

        public string ProductName
        {
            get;
            set;
        }

        /// <summary>
        /// Reads the configuration, should be implemented in a child class.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="fileName">The file.</param>
        /// <returns>the display text</returns>
        public virtual string ReadConfig(string path, string fileName)
        {
            return "";
        }

        public virtual string ReadConfigXml(string fullFileNameXmlConfig, string xmlSchema)
        {
            // The schema path is always the given folder joined with LfwConfigBase.xsd, so
            // xmlSchema must name a directory, not a schema file.
            FirmwareConfigReader fwConfigReader = new FirmwareConfigReader(fullFileNameXmlConfig, System.IO.Path.Combine(xmlSchema, "LfwConfigBase.xsd"));
            // A reader with no elements yields null, which callers can tell apart from a
            // configuration whose display text is empty.
            if (fwConfigReader.Count > 0)
            {
                try
                {
                    this.DeviceFamily = fwConfigReader.GetFirmwareConfigElement("DeviceFamily").Value;
                    this.ProductFamily = fwConfigReader.GetFirmwareConfigElement("ProductFamily").Value;
                    this.ProductName = fwConfigReader.GetFirmwareConfigElement("ProductName").Value;
                    this.DisplayText = fwConfigReader.GetFirmwareConfigElement("Displaytext").Value;
                }
                catch (FormatException)
                {
                }
            }
            else
            {
                return null;
            }

            return this.DisplayText;
        }

        /// <summary>
        /// Gets or sets the Package name.
        /// </summary>
        /// <value>The Package name.</value>
        public string PackageName
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Package version.
        /// </summary>
        /// <value>The Package version.</value>
        public string PackageVersion
        {
            get;
            set;
        }

        #endregion properties
    }
}
