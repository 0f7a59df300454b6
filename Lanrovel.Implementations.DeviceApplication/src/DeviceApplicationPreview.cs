/*
 * Builds a read-only summary of a device application package (LDA) so it can be previewed before
 * anything is inserted into a project. Both constructors set the description services first and
 * then run ReadLdaXml. ReadLdaXml reads the type, version and parameter count from the LDA XML and
 * finds the matching device description: an LPK package embedded in the private area if there is
 * one, otherwise the first catalog entry whose type, version and identification constraints agree.
 * It then resolves one module description per slot and composes the display name. The device
 * description and the per-slot module descriptions are cached in fields for later callers, while
 * the application description and device password come from the device strategy that the factory
 * picks for this preview.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Unity;
using Lanrovel.Engineering;
using Lanrovel.Implementations.DeviceApplication.DeviceStrategies;
using Lanrovel.Model.ConnectionManager;
using Lanrovel.Model.Device;
using Lanrovel.Model.DeviceApplication;
using Lanrovel.Model.Packages;
using Lanrovel.Services.Device;
using Lanrovel.Services.DeviceApplication;
using Lanrovel.Services.Packages;
using ElviLia;
using ElviLia.Model;
using LanrovelDocumentPackage;
using DorsaVo;

namespace Lanrovel.Implementations.DeviceApplication
{
    /// <summary>
    /// Provides additional information about a device application 
    /// to be shown in a preview.
    /// </summary>
    internal class DeviceApplicationPreview : IDeviceApplicationPreview
    {
        /// <summary>
        /// XML model of the package, taken once from the preview in the constructor and read by
        /// every ReadLdaXml step and by the constraint comparison.
        /// </summary>
        private readonly LDAXml ldaXml;
        /// <summary>
        /// Module descriptions keyed by slot name and filled only in ReadLdaXml. A value is null
        /// when no catalog module matched the slot's type and version, and the key still appears in
        /// UsedSlots.
        /// </summary>
        private readonly Dictionary<string, IDeviceModuleDescription> deviceModuleDescriptions;
        /// <summary>
        /// Cache for the resolved device description. It stays null when nothing matched, and then
        /// the DeviceDescription getter searches again on each access.
        /// </summary>
        private IDeviceDescription deviceDescription;

        /// <summary>
        /// Creates an instance of the <see cref="DeviceApplicationPreview"/> class.
        /// </summary>
        /// <param name="ldaFile">The device application file.</param>
        /// <param name="ldaPreview">The device application</param>
        public DeviceApplicationPreview(FileInfo ldaFile, LDAPreview ldaPreview) 
        {
            LDAPreview = ldaPreview;
            ldaXml = ldaPreview.LDAXml;
            File = ldaFile;
            // All fields are assigned before ReadLdaXml, which reads ldaXml and adds entries to
            // deviceModuleDescriptions.
            deviceModuleDescriptions = new Dictionary<string, IDeviceModuleDescription>();
            // When the system manager is initialized, the Dependency properties are filled here so
            // that ReadLdaXml below can use the description services; otherwise they stay unset.
            if (SystemManager.IsInitialized)
            {
                // Use this because IoC container will not work in ModuleInstaller
                SystemManager.InjectServices(this);
            }
            // Has to follow service injection, because it queries DescriptionManager and
            // LxdDescriptionManager.
            ReadLdaXml();

            // Read after ReadLdaXml, so the strategy is handed an instance whose type, version and
            // descriptions are already filled in.
            DevicePassword = ReadDevicePassword();
        }

        /// <summary>
        /// Takes the services as arguments instead of relying on container injection, and takes the
        /// file from the preview itself rather than from a separate FileInfo.
        /// </summary>
        internal DeviceApplicationPreview(LDAPreview ldaPreview, IDescriptionManager descriptionManager, ILxdDescriptionManager lxdDescriptionManager, IDeviceApplicationBuilder deviceApplicationBuilder)
        {
            // Services are stored first because ReadLdaXml depends on them.
            DescriptionManager = descriptionManager;
            LxdDescriptionManager = lxdDescriptionManager;
            DeviceApplicationBuilder = deviceApplicationBuilder;

            deviceModuleDescriptions = new Dictionary<string, IDeviceModuleDescription>();

            LDAPreview = ldaPreview;
            ldaXml = ldaPreview.LDAXml;
            File = ldaPreview.LdaFile;

            ReadLdaXml();

            DevicePassword = ReadDevicePassword();
        }

        /// <inheritdoc />
        [Dependency]
        public IDescriptionManager DescriptionManager
        {
            get;
            set;
        }

        /// <inheritdoc />
        [Dependency]
        public ILxdDescriptionManager LxdDescriptionManager
        {
            get;
            set;
        }

        /// <inheritdoc />
        [Dependency]
        public IDeviceApplicationBuilder DeviceApplicationBuilder 
        {
            get;
            set;
        }

        /// <inheritdoc />
        [Dependency]
        public IPrivateModuleRepository PrivateModuleRepository
        {
            get;
            set;
        }

        /// <inheritdoc />
        public LDAPreview LDAPreview { get; }

        /// <inheritdoc />
        public FileInfo File 
        {
            get; 
            internal set;
        }

        /// <inheritdoc />
        public string PdbId
        {
            get;
            internal set;
        }

        /// <inheritdoc />
        public string Name 
        {
            get; 
            internal set;
        }

        /// <inheritdoc />
        public int ParameterCount
        {
            get;
            internal set;
        }

        /// <inheritdoc />
        public string EncodedType
        {
            get;
            internal set;
        }

        /// <inheritdoc />
        public Version Version
        {
            get; 
            internal set;
        }

        /// <inheritdoc />
        public string DeviceProductName => DeviceDescription?.ProductName ?? null;

        /// <inheritdoc />
        public bool HasSafetyFiles => LDAPreview.HasSafetyFiles;

        /// <inheritdoc />
        public ulong SafetyParameterChecksum
        {
            get
            {
                // Without safety files no checksum is looked up, and 0 is returned.
                if (!HasSafetyFiles)
                {
                    return 0;
                }

                // The SafetyParameterCrc supplement of SafetyParameters.bin is parsed as bare
                // hexadecimal without a 0x prefix; for example, "1A2B" gives 6699. A missing or
                // malformed value gives 0, so 0 also stands for "no checksum".
                if (!ulong.TryParse(LDAPreview.LDAArchive.GetSupplement("SafetyParameters.bin", FileArea.Safety, "SafetyParameterCrc"),
                    NumberStyles.AllowHexSpecifier,
                    CultureSettings.InvariantSettings,
                    out ulong loadedChecksum))
                {
                    return 0;
                }

                return loadedChecksum;
            }
        }

        /// <inheritdoc />
        public string GetProgramDescriptionProperty(string propertyName)
        {
            // Any missing link between the preview and the program description yields null instead
            // of an exception.
            if (LDAPreview?.LDAXml?.Description?.Program == null)
            {
                return null;
            }

            string value = null;
            // Names are compared ordinally and case-sensitively. The first match wins, so a later
            // duplicate name is ignored, and null is returned when nothing matches.
            foreach (LDAProperty property in LDAPreview.LDAXml.Description.Program.Properties)
            {
                if (property.Name != propertyName)
                {
                    continue;
                }

                value = property.Value;
                break;
            }

            return value;
        }

        /// <inheritdoc />
        public string DevicePassword { get; }

        /// <inheritdoc />
        public ConnectionInformation ConnectionInformation
        {
            get
            {
                // Built anew on each access. Without a communication path there is nothing to
                // connect with, so null is returned.
                LDACommunicationPath communicationPath = LDAPreview?.LDAXml?.Tooling?.CommunicationPath;
                if (communicationPath == null)
                {
                    return null;
                }

                string userName = communicationPath.Authentication?.UserName;
                // The stored password is passed through the builder's Decrypt, while the user name
                // is used exactly as stored.
                string password = DeviceApplicationBuilder.Decrypt(communicationPath.Authentication?.Password);

                return new ConnectionInformation(communicationPath.Connection, communicationPath.Channel, userName, password);
            }
        }

        /// <inheritdoc />
        public IDeviceDescription DeviceDescription => deviceDescription ?? (deviceDescription = GetDeviceDescription());

        /// <inheritdoc />
        public IEnumerable<string> UsedSlots => deviceModuleDescriptions.Keys;

        /// <inheritdoc />
        public IApplicationDescription ApplicationDescription { get; private set; }

        /// <summary>
        /// Gets the file with the given file name from the LDA load folder. 
        /// </summary>
        /// <param name="fileName">The file name</param>
        /// <returns>The file or <c>null</c>.</returns>
        internal FileInfo GetFileFromLoadFolder(string fileName)
        {
            // Returns null when the load area is empty or has no entry named exactly fileName
            // (case-sensitive). A match is extracted into a new temporary directory, so each call
            // writes a fresh copy.
            if (!LDAPreview.ContainsFiles(FileArea.Load))
            {
                return null;
            }

            foreach (string containedFileName in LDAPreview.GetFileNames(FileArea.Load))
            {
                if (fileName.Equals(containedFileName))
                {
                    return CopyFileFromLdaToTempDirectory(FileArea.Load, fileName);
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the device module description for the specified slot.
        /// </summary>
        /// <param name="slotName">
        /// The name of the slot.
        /// </param>
        /// <returns>
        /// The device module description or <c>null</c>.
        /// </returns>
        public IDeviceModuleDescription GetDeviceModuleDescription(string slotName)
        {
            // Returns null both for a slot the LDA never listed and for a listed slot whose module
            // description could not be resolved.
            return deviceModuleDescriptions.ContainsKey(slotName) ? deviceModuleDescriptions[slotName] : null;
        }

        #region Private Methods 

        /// <summary>
        /// Reads the contents of the LDA XML.
        /// </summary>
        private void ReadLdaXml()
        {
            // EncodedType must be set before GetDeviceDescription, which compares catalog entries
            // against it.
            EncodedType = ldaXml.Description.Device.LanrovelSoftwareIdentification.EncodedType;

            // Version stays null when the LDA version text cannot be parsed; the raw text is still
            // used for the description search.
            if (Version.TryParse(ldaXml.Description.Device.LanrovelSoftwareIdentification.Version, out Version version))
            {
                Version = version;
            }

            // Name starts empty so that it stays a valid string when no device description is
            // found and the method returns early.
            Name = string.Empty;
            if (ldaXml.ParameterValues != null)
            {
                // Counts code values when the LDA has them, otherwise object values. The count
                // stays 0 when there are no parameter values at all.
                ParameterCount = ldaXml.ParameterValues.HasCodeValues ? ldaXml.ParameterValues.CodeValues.Count : ldaXml.ParameterValues.ObjectValues.Count;
            }

            // Get device description
            deviceDescription = GetDeviceDescription();

            // Without a device description there is nothing to resolve modules against, so PdbId,
            // the slots and the application description stay unset.
            if (deviceDescription == null)
            {
                return;
            }

            LXD lxd = LxdDescriptionManager.GetLxd(deviceDescription);

            // A missing description information block or a missing PDBID gives an empty PdbId
            // rather than null.
            if (lxd.DescriptionInformation != null &&
                lxd.DescriptionInformation.PDBID != null)
            {
                PdbId = lxd.DescriptionInformation.PDBID;
            }
            else
            {
                PdbId = string.Empty;
            }

            // The display name is the product name followed by one " / part" per module. For
            // example, product A with one resolved module B and one unresolved module of type T
            // gives "A / B / T".
            StringBuilder nameBuilder = new StringBuilder(deviceDescription.ProductName);
            foreach (var deviceModule in ldaXml.Description.DeviceModules)
            {
                LDALanrovelSoftwareIdentification ldaDeviceModuleSoftwareIdentification = deviceModule.LanrovelSoftwareIdentification;

                // Get device module description and only do it once!
                IDeviceModuleDescription deviceModuleDescription = GetDeviceModuleDescription(ldaDeviceModuleSoftwareIdentification.EncodedType, ldaDeviceModuleSoftwareIdentification.Version);
                // Add throws if the LDA lists the same slot name twice. A null description is
                // stored too, so the slot still counts as used.
                deviceModuleDescriptions.Add(deviceModule.SlotName, deviceModuleDescription);
                // An unresolved module appears in the display name under its raw encoded type.
                if (deviceModuleDescription == null)
                {
                    nameBuilder.AppendFormat(" / {0}", ldaDeviceModuleSoftwareIdentification.EncodedType);
                    continue;
                }

                LXD lxdDeviceModule = LxdDescriptionManager.GetLxd(deviceModuleDescription);
                // A resolved module whose LXD is not a module document adds nothing to the name.
                if (lxdDeviceModule.IsDeviceModuleDocument)
                {
                    nameBuilder.AppendFormat(" / {0}", lxdDeviceModule.DeviceModule.Identity.ProductName);
                }
            }

            Name = nameBuilder.ToString();

            // Get application description
            LdaDeviceStrategyBase deviceStrategy = LdaDeviceStrategyFactory.GetStrategy(this);
            // If there is no strategy for this preview, ApplicationDescription stays null.
            if (deviceStrategy != null)
            {
                ApplicationDescription = deviceStrategy.GetApplicationDescription(this);
            }
        }

        /// <summary>
        /// Gets the device description of the LDA.
        /// </summary>
        /// <returns>
        /// The device description.
        /// </returns>
        private IDeviceDescription GetDeviceDescription()
        {
            // An embedded package takes precedence over the installed catalog. If the private area
            // has files but none of them ends in .lpk, null is returned and the catalog is not
            // searched.
            if (LdaContainsDeviceDescription())
            {
                return CreateDeviceDescriptionFromLda();
            }

            string version = ldaXml.Description.Device.LanrovelSoftwareIdentification.Version;

            // Both type and version are needed to match catalog entries.
            if (string.IsNullOrEmpty(EncodedType) || string.IsNullOrEmpty(version))
            {
                return null;
            }

            foreach (IDeviceDescription deviceDescription in DescriptionManager.DeviceDescriptions)
            {
                LXD lxd = LxdDescriptionManager.GetLxd(deviceDescription);
                if (lxd == null)
                {
                    continue;
                }

                if (!lxd.IsDeviceDocument)
                {
                    continue;
                }

                // The type must match exactly (ordinal, case-sensitive), the version must pass
                // CompareVersions, and the identification constraints must pass
                // CompareConstraints. Each later test runs only when the earlier ones passed.
                bool compareType = lxd.Device.Identity.LanrovelSoftwareIdentification.EncodedType.Equals(EncodedType);
                bool compareVersion = compareType && CompareVersions(lxd.Device.Identity.LanrovelSoftwareIdentification.Version, version);
                bool compareConstraints = compareVersion && CompareConstraints(lxd.Device.Identity.LanrovelSoftwareIdentification);

                if (compareType && compareVersion && compareConstraints)
                {
                    // The first matching entry in catalog order wins and is resolved for preview
                    // before it is returned.
                    DescriptionManager.ResolvePreview(deviceDescription);
                    return deviceDescription;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns if the LDA contains a device description file
        /// </summary>
        /// <returns>
        /// <c>true</c> if the LDA contains an device description file. Otherwise <c>false</c>.
        /// </returns>
        private bool LdaContainsDeviceDescription() => LDAPreview.ContainsFiles(FileArea.LanrovelPrivate);

        /// <summary>
        /// Creates a device description from the description package of the LDA.
        /// </summary>
        /// <returns>
        /// The device description.
        /// </returns>
        private IDeviceDescription CreateDeviceDescriptionFromLda()
        {
            // Only the first file ending in .lpk (in any case) is used; any further packages are
            // ignored.
            if (LDAPreview.ContainsFiles(FileArea.LanrovelPrivate))
            {
                foreach (string fileName in LDAPreview.GetFileNames(FileArea.LanrovelPrivate))
                {
                    if (fileName.EndsWith(".lpk", StringComparison.OrdinalIgnoreCase))
                    {
                        FileInfo lpkTempFile = CopyFileFromLdaToTempDirectory(FileArea.LanrovelPrivate, fileName);
                        return CreateDeviceDescription(lpkTempFile);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Copies a file from LDA to a temporary directory.
        /// </summary>
        /// <param name="fileArea">
        /// The file area.
        /// </param>
        /// <param name="fileName">
        /// The file name.
        /// </param>
        /// <returns>
        /// The file info of the copied file.
        /// </returns>
        private FileInfo CopyFileFromLdaToTempDirectory(FileArea fileArea, string fileName)
        {
            // Create temporary folder if it does not exist
            DirectoryInfo tempDirectory = new DirectoryInfo(Path.Combine(SystemManager.TemporaryDirectory.FullName, Guid.NewGuid().ToString()));
            // Each call uses a new GUID-named folder under the system temporary directory, so
            // copies of files with the same name never overwrite one another.
            if (!tempDirectory.Exists)
            {
                tempDirectory.Create();

                tempDirectory.Refresh();
            }

            // Create the destination file
            string tempFilePath = Path.GetFullPath(Path.Combine(tempDirectory.FullName, fileName));
            // A trailing separator is appended so that a sibling folder sharing the same name
            // prefix does not pass the StartsWith check.
            string tempDirectoryPath = tempDirectory.FullName.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // A name that resolves outside the new folder, such as one beginning with "..\", gives
            // a full path that does not start with the folder path. In that case an
            // InvalidDataException is thrown before anything is written.
            if (!tempFilePath.StartsWith(tempDirectoryPath, StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidDataException(string.Format(CultureInfo.InvariantCulture, "The device application contains an invalid file name '{0}'.", fileName));
            }

            FileInfo tempFile = new FileInfo(tempFilePath);
            Stream inputStream = LDAPreview.OpenFile(fileName, fileArea);
            // FileMode.Create overwrites any existing file of that name, and the returned FileInfo
            // points at the finished copy.
            FileStream outputStream = new FileStream(tempFile.FullName, FileMode.Create);
            inputStream.CopyTo(outputStream);
            inputStream.Close();
            outputStream.Close();

            return tempFile;
        }

        /// <summary>
        /// Creates an device description from a LPK file.
        /// </summary>
        /// <param name="lpkTempFile">
        /// The LPK file.
        /// </param>
        /// <returns>
        /// The device description.
        /// </returns>
        private IDeviceDescription CreateDeviceDescription(FileInfo lpkTempFile)
        {
            // Add the zip package into internal private modules
            IPackageManifest packageManifest = PrivateModuleRepository.AddPackage(lpkTempFile);

            IDeviceDescription deviceDescription = null;
            // Only package module files ending in .ldp (in any case) are considered, and the first
            // one is used. If there are none, null is returned.
            List<FileInfo> ldpFiles = PrivateModuleRepository.GetPackageModuleFiles(packageManifest, packageModule => packageModule.Name.EndsWith(".ldp", StringComparison.OrdinalIgnoreCase)).ToList();

            if (ldpFiles.Any())
            {
                FileInfo ldpFile = ldpFiles.First();
                LDP ldp = new LDP();
                // The LDP is opened read-only and closed again once the description has been built
                // from it.
                ldp.Open(ldpFile.FullName, FileAccess.Read);
                deviceDescription = LxdDescriptionManager.CreateDeviceDescription(ldp);

                // A non-empty manifest name replaces the name that came from the LDP.
                if (!string.IsNullOrEmpty(packageManifest?.Name))
                {
                    deviceDescription.Name = packageManifest.Name;
                }

                ldp.Close();
            }

            return deviceDescription;
        }

        /// <summary>
        /// Compares constraints between to elements.
        /// </summary>
        /// <param name="lxdLanrovelSoftwareIdentification">The element from LXD.</param>
        /// <returns><c>True</c> if equal otherwise <c>false</c>.</returns>
        private bool CompareConstraints(LXDLanrovelSoftwareIdentification lxdLanrovelSoftwareIdentification)
        {
            // The constraints are the child elements of the software identification: code value
            // patterns, object value patterns and properties.
            var ldaLanrovelSoftwareIdentification = ldaXml.Description.Device.LanrovelSoftwareIdentification;
            
            //If both have no constraints, then return true
            if (ldaLanrovelSoftwareIdentification.ChildCount == 0 && lxdLanrovelSoftwareIdentification.ChildCount == 0)
            {
                return true;
            }

            //CodeValuePatterns
            if (!CompareCodeValuePatterns(lxdLanrovelSoftwareIdentification, ldaLanrovelSoftwareIdentification))
            {
                return false;
            }

            //ObjectValuePatterns
            if (!CompareObjectValuePatterns(lxdLanrovelSoftwareIdentification, ldaLanrovelSoftwareIdentification))
            {
                return false;
            }

            //IdentificationProperties
            if (!CompareIdentificationProperties(lxdLanrovelSoftwareIdentification, ldaLanrovelSoftwareIdentification))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks set equality in both directions: each LDA property needs an LXD property with the
        /// same name and value, and vice versa. Counts are not compared, so a property duplicated
        /// on one side still matches a single one on the other.
        /// </summary>
        private static bool CompareIdentificationProperties(LXDLanrovelSoftwareIdentification lxdLanrovelSoftwareIdentification, LDALanrovelSoftwareIdentification ldaLanrovelSoftwareIdentification)
        {
            //Check all ldaProperty are in lxdProperty
            foreach (var ldaProperty in ldaLanrovelSoftwareIdentification.Properties)
            {
                var result = false;
                foreach (var lxdProperty in lxdLanrovelSoftwareIdentification.Properties)
                {
                    if (ldaProperty.Name == lxdProperty.Name && ldaProperty.Value == lxdProperty.Value)
                    {
                        result = true;
                        break;
                    }
                }
                if (!result)
                {
                    return false;
                }
            }

            //Check all lxdProperty are in ldaProperty
            foreach (var lxdProperty in lxdLanrovelSoftwareIdentification.Properties)
            {
                var result = false;
                foreach (var ldaProperty in ldaLanrovelSoftwareIdentification.Properties)
                {
                    if (ldaProperty.Name == lxdProperty.Name && ldaProperty.Value == lxdProperty.Value)
                    {
                        result = true;
                        break;
                    }
                }

                if (!result)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Uses the same two-way containment as for properties, matching on index, sub-index and
        /// pattern. For example, LDA {(1,0,p)} against LXD {(1,0,p),(2,0,q)} fails in the second
        /// loop because (2,0,q) has no partner.
        /// </summary>
        private static bool CompareObjectValuePatterns(LXDLanrovelSoftwareIdentification lxdLanrovelSoftwareIdentification, LDALanrovelSoftwareIdentification ldaLanrovelSoftwareIdentification)
        {
            //Check all ldaObjectValuePattern are in lxdObjectValuePattern
            foreach (LDAObjectValuePattern objectValuePattern in ldaLanrovelSoftwareIdentification.ObjectValuePatterns)
            {
                var result = false;
                foreach (LXDObjectValuePattern objectValuePattern2 in lxdLanrovelSoftwareIdentification.ObjectValuePatterns)
                {
                    if (objectValuePattern.Index == objectValuePattern2.Index &&
                        objectValuePattern.SubIndex == objectValuePattern2.SubIndex &&
                        objectValuePattern.Pattern.Equals(objectValuePattern2.Pattern))
                    {
                        result = true;
                        break;
                    }
                }

                if (!result)
                {
                    return false;
                }
            }

            //Check all lxdObjectValuePattern are in ldaObjectValuePattern
            foreach (LXDObjectValuePattern objectValuePattern in lxdLanrovelSoftwareIdentification.ObjectValuePatterns)
            {
                var result = false;
                foreach (LDAObjectValuePattern objectValuePattern2 in ldaLanrovelSoftwareIdentification.ObjectValuePatterns)
                {
                    if (objectValuePattern2.Index == objectValuePattern.Index &&
                        objectValuePattern2.SubIndex == objectValuePattern.SubIndex &&
                        objectValuePattern2.Pattern.Equals(objectValuePattern.Pattern))
                    {
                        result = true;
                        break;
                    }
                }

                if (!result)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Uses two-way containment on code, sub-code and pattern, as for object value patterns.
        /// Two empty lists agree.
        /// </summary>
        private static bool CompareCodeValuePatterns(LXDLanrovelSoftwareIdentification lxdLanrovelSoftwareIdentification, LDALanrovelSoftwareIdentification ldaLanrovelSoftwareIdentification)
        {
            //Check all ldaCodeValuePattern are in lxdCodeValuePattern
            foreach (var codeValuePattern in ldaLanrovelSoftwareIdentification.CodeValuePatterns)
            {
                var result = false;
                foreach (var codeValuePattern2 in lxdLanrovelSoftwareIdentification.CodeValuePatterns)
                {
                    if (codeValuePattern.Code == codeValuePattern2.Code &&
                        codeValuePattern.SubCode == codeValuePattern2.SubCode &&
                        codeValuePattern.Pattern.Equals(codeValuePattern2.Pattern))
                    {
                        result = true;
                        break;
                    }
                }

                if (!result)
                {
                    return false;
                }
            }

            //Check all lxdCodeValuePattern are in ldaCodeValuePattern
            foreach (var codeValuePattern in lxdLanrovelSoftwareIdentification.CodeValuePatterns)
            {
                var result = false;
                foreach (var codeValuePattern2 in ldaLanrovelSoftwareIdentification.CodeValuePatterns)
                {
                    if (codeValuePattern2.Code == codeValuePattern.Code &&
                        codeValuePattern2.SubCode == codeValuePattern.SubCode &&
                        codeValuePattern2.Pattern.Equals(codeValuePattern.Pattern))
                    {
                        result = true;
                        break;
                    }
                }

                if (!result)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Gets a device module description.
        /// </summary>
        /// <param name="typeCode">
        /// The type code.
        /// </param>
        /// <param name="version">
        /// The version.
        /// </param>
        /// <returns>
        /// The device module description.
        /// </returns>
        private IDeviceModuleDescription GetDeviceModuleDescription(string typeCode, string version)
        {
            // Without a type, a version or a resolved device description, no module can be looked
            // up.
            if (string.IsNullOrEmpty(typeCode) || string.IsNullOrEmpty(version) || deviceDescription == null)
            {
                return null;
            }

            // Every 'x' in the LDA type code becomes '.' before the comparison, so the LXD encoded
            // type must equal the replaced form exactly.
            typeCode = typeCode.Replace('x', '.');

            // Only module descriptions registered for this device are searched, in the order the
            // description manager returns them.
            IEnumerable<IDeviceModuleDescription> deviceModuleDescriptions = DescriptionManager.GetDeviceModuleDescriptions(deviceDescription);

            foreach (IDeviceModuleDescription devModuleDescription in deviceModuleDescriptions)
            {
                // Elements that are not module documents, or that have no software identification,
                // are skipped.
                var lxdLanrovelSoftwareIdentification = (LxdDescriptionManager.GetLxdElement(devModuleDescription) as LXDDeviceModuleBase)?.Identity.LanrovelSoftwareIdentification;
                if (lxdLanrovelSoftwareIdentification == null)
                {
                    continue;
                }
                if (lxdLanrovelSoftwareIdentification.EncodedType != typeCode)
                {
                    continue;
                }
                if (!CompareVersions(lxdLanrovelSoftwareIdentification.Version, version))
                {
                    continue;
                }

                // The first module with a matching type and version is resolved for preview and
                // returned; later candidates are not checked.
                DescriptionManager.ResolvePreview(devModuleDescription);

                return devModuleDescription;
            }

            return null;
        }

        /// <summary>
        /// Compares two versions and only the first three parts must match exactly.
        /// </summary>
        /// <param name="value1">
        /// The first version string.
        /// </param>
        /// <param name="value2">
        /// The second version string.
        /// </param>
        /// <returns>
        /// <c>true</c> if yes.
        /// </returns>
        private static bool CompareVersions(string value1, string value2)
        {
            // Any parse error, such as a null string or the single-component "1" that Version
            // rejects, makes the versions count as different.
            try
            {
                Version version1 = new Version(value1);
                Version version2 = new Version(value2);
                // Major and minor must always match.
                if (version1.Major != version2.Major)
                {
                    return false;
                }

                if (version1.Minor != version2.Minor)
                {
                    return false;
                }

                if (version1.Build >= 0 && version2.Build >= 0 && version1.Build != version2.Build)
                {
                    return false;
                }

                if (version1.Revision >= 0 && version2.Revision >= 0 && version1.Revision != version2.Revision)
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        private string ReadDevicePassword()
        {
            // Returns null when the factory provides no strategy for this preview.
            LdaDeviceStrategyBase deviceStrategy = LdaDeviceStrategyFactory.GetStrategy(this);

            return deviceStrategy?.ReadDevicePassword(this);
        }

        #endregion
    }
}
