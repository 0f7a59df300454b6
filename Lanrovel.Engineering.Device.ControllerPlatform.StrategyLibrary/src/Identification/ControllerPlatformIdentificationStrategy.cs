/*
 * Identifies controller-platform devices and can replace a matched device description with one
 * read from the device itself. Subclasses decide compatibility, and a static helper turns a
 * description's '#'-separated encoded type string into numeric type codes. The software version is
 * read from object 0x1018 subindex 3. Refinement reads object 0x1018 subindex 2 to decide whether
 * to continue. It then downloads a package file over a GCI connection into a fresh temporary
 * folder, registers it in the private module repository and builds a description from the first
 * .ldp module inside. Connection must be set before any device read, and refinement falls back to
 * the passed description on every failure.
 */
namespace Lanrovel.Engineering.Device.ControllerPlatform.StrategyLibrary.Identification
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using Lanrovel.Engineering.Infrastructure.ProgressNotification;
    using Lanrovel.Model.Communication;
    using Lanrovel.Model.Device;
    using Lanrovel.Model.GciManager;
    using Lanrovel.Model.Packages;
    using Lanrovel.Model.Parameter;
    using Lanrovel.Services.Device;
    using Lanrovel.Services.GciManager;
    using Lanrovel.Services.Packages;
    using Lanrovel.Strategies.Device;
    using Lanrovel.SystemFacade.Communication;
    using Unity;

    [StrategyComponent]
    public abstract class ControllerPlatformIdentificationStrategy :
        IIdentification, IConnectionStrategy, IIdentificationWithRefinement
    {
        #region Fields & Properties

        /// <summary>
        /// Name of the description property whose presence alone decides whether the third
        /// encoded-type part is folded into the completed type; its value is never read.
        /// </summary>
        private const string ProductCodeComplete = "ProductCodeComplete";
        /// <summary>
        /// Splitter and SplitterCharacter both hold '#': the character is used for the position
        /// checks and the array for Split.
        /// </summary>
        private static readonly char[] Splitter = "#".ToCharArray();
        private const char SplitterCharacter = '#';

        /// <summary>Online identification manager.</summary>
        [Dependency]
        public IOnlineIdentification OnlineIdentification { get; set; }

        /// <summary>LXD description manager.</summary>
        [Dependency]
        public ILxdDescriptionManager LxdDescriptionManager { get; set; }

        /// <summary>Private module repository.</summary>
        [Dependency]
        public IPrivateModuleRepository PrivateModuleRepository { get; set; }

        /// <summary>GCI manager.</summary>
        [Dependency]
        public IGciManager GciManager { get; set; }

        #endregion

        #region Functions

        /// <summary>
        /// Accepts the device description for identification, if it matches the identification rules.
        /// </summary>
        /// <param name="deviceDescription">The device description to be checked.</param>
        /// <returns>Whether the passed device description matches the identification rule.</returns>
        public bool IsCompatible(IDeviceDescription deviceDescription)
        {
            return IsCompatibleSpecific(deviceDescription);
        }

        protected abstract bool IsCompatibleSpecific(IDeviceDescription deviceDescription);

        /// <summary>
        /// Parses an encoded type such as "1030#000001#02". Hex 0x1030 shifted left by 6 plus
        /// binary 000001 gives applicationNeutralPart 0x40C01. With ProductCodeComplete present,
        /// that value is shifted left by 10 and decimal 2 is added, giving u32CompletedEncodedType
        /// 0x1030402; without it the third part is ignored and the result is 0x1030400. Returns
        /// false on any format error, with all outputs left at their zero/false defaults or partly
        /// set.
        /// </summary>
        protected static bool EvaluateIdentificationDataFromDescription(DorsaVo.LXDLanrovelSoftwareIdentification lxdLanrovelSoftwareIdentification,
            out uint u32CompletedEncodedType, out uint applicationNeutralPart, out bool productCodeComplete)
        {
            u32CompletedEncodedType = 0;
            applicationNeutralPart = 0;
            productCodeComplete = false;
            // At least 12 characters are needed so that indices 4 and 11 below exist.
            if (12 > lxdLanrovelSoftwareIdentification.EncodedType.Length)
            {
                return false;
            }

            // Fixing '#' at positions 4 and 11 forces a 4-character first part and a 6-character
            // middle part, which keeps the loop's indexing within bounds.
            if (!lxdLanrovelSoftwareIdentification.EncodedType[4].Equals(SplitterCharacter) || !lxdLanrovelSoftwareIdentification.EncodedType[11].Equals(SplitterCharacter))
            {
                return false;
            }

            // Any further '#' in the tail yields more than three parts and is rejected by the
            // check below.
            var encodedTypeParts = lxdLanrovelSoftwareIdentification.EncodedType.Split(Splitter);
            // encodedTypeParts should be 3 parts, e.g 1030#000001#02 for i650
            if (3 != encodedTypeParts.Length)
            {
                return false;
            }
            //Parse Encodedtype as hex to integer
            uint u32Encodedtype;
            // The first part is parsed as hexadecimal; four hex digits always fit in a uint.
            if (!uint.TryParse(
                encodedTypeParts[0],
                NumberStyles.HexNumber,
                CultureSettings.InvariantSettings,
                out u32Encodedtype))
            {
                return false;
            }

            uint indexBinaryValue = 0;
            // Reads the six middle characters most significant first as a binary number (0 to 63);
            // any character other than '0' or '1' fails the parse.
            for (int i = 0; i <= 5; i++)
            {
                indexBinaryValue <<= 1;
                if (encodedTypeParts[1][i] == '1')
                {
                    indexBinaryValue++;
                }
                else if (encodedTypeParts[1][i] != '0')
                {
                    return false;
                }
            }
            //Concatenate device type with bit 14-15 of the first 6 hex digits of the bitmask
            applicationNeutralPart = (u32Encodedtype << 6) + indexBinaryValue;

            // Stays 0 when ProductCodeComplete is absent, so only the shifted neutral part
            // remains.
            uint u32Reserved = 0u;
            var x = lxdLanrovelSoftwareIdentification.GetPropertyValue(ProductCodeComplete);
            if (x != null)
            {
                productCodeComplete = true;
                // NumberStyles.None accepts decimal digits only, so an empty third part (e.g.
                // "1030#000001#"), a sign or whitespace makes the whole evaluation fail.
                if (!uint.TryParse(
                    encodedTypeParts[2],
                    NumberStyles.None,
                    CultureSettings.InvariantSettings,
                    out u32Reserved))
                {
                    return false;
                }
            }

            u32CompletedEncodedType = (applicationNeutralPart << 10) + u32Reserved;
            return true;
        }


        /// <summary>
        /// Reads the software version from device and returns a result object with the connection and the software version.
        /// </summary>
        /// <returns>The resulting connection and the read version.</returns>
        public IResult<IConnection, Version> ReadSoftwareVersion()
        {
            // Reads subindex 3 of object 0x1018 from the device over the current Connection.
            var identityVersionResult = OnlineIdentification.ReadUInt(Connection, new IndexId(0x1018, 3));
            if (identityVersionResult.HasError)
            {
                return new Result<IConnection, Version>(Connection, null, "Could not read version.");
            }
            var identityVersion = identityVersionResult.ResultObject;

            //Version = X.XX,YY
            var svMinor = Convert.ToInt32(identityVersion & 0xFFFF); //YY
            var svMajor = Convert.ToInt32((identityVersion & 0xFFFF0000) >> 16); //X.XX
            var version = new Version(svMajor, svMinor, 0, 0);

            return new Result<IConnection, Version>(Connection, version);
        }

        #endregion

        #region Implementation of IConnectionStrategy

        /// <summary>
        /// Shared by every device read and by the GCI connection; it must be set before
        /// ReadSoftwareVersion or RefineDeviceDescription is called.
        /// </summary>
        public IConnection Connection { get; set; }

        #endregion

        #region Implementation of IIdentificationWithRefinement

        /// <summary>
        /// Returns a description built from the device's own package file, or the unchanged input
        /// when the device is too old, the file cannot be read, no .ldp module is found, or
        /// anything throws.
        /// </summary>
        public IDeviceDescription RefineDeviceDescription(IDeviceDescription deviceDescription, IProgress<Percentage> progress)
        {
            try
            {
                var protTypeCorInterfaceProtWordResult = OnlineIdentification.ReadUInt(Connection, new IndexId(0x1018, 2));
                if (protTypeCorInterfaceProtWordResult.HasError)
                {
                    // error cannot read ProtTypeCorInterfaceProtWord --> do not refine device description
                    return deviceDescription;
                }

                // The two masks together keep only the low ten bits, which are compared with 100;
                // e.g. 0x3064 gives 0x064 = 100, so refinement continues, while 0x0063 stops here.
                var isAfterFix = (protTypeCorInterfaceProtWordResult.ResultObject & 0xFFFFCFFF & 0x3FF) >= 100;
                if (!isAfterFix)
                {
                    // old fixed firmware is installed --> do not refine device description
                    return deviceDescription;
                }

                var lpkFileName = GetLpkFileName();

                // A new GUID-named folder per call keeps concurrent or repeated refinements from
                // writing to the same file.
                var lpkTempDir = new DirectoryInfo(Path.Combine(SystemManager.TemporaryDirectory.FullName, Guid.NewGuid().ToString()));
                if (!lpkTempDir.Exists)
                {
                    lpkTempDir.Create();
                    lpkTempDir.Refresh();
                }

                var lpkTempFile = new FileInfo(Path.Combine(lpkTempDir.FullName, lpkFileName));
                // The file and the GCI connection are closed even when ReadFile throws.
                var binaryWriter = new BinaryWriter(lpkTempFile.Open(FileMode.Create));
                bool result;
                try
                {
                    // The GCI connection is derived from Connection and closed in the inner
                    // finally, before the writer is closed in the outer one.
                    var gciConnection = GciManager.GetGciConnection(Connection);
                    try
                    {
                        result = GciManager.ReadFile(gciConnection, lpkFileName, binaryWriter, (current, max, message) =>
                        {
                            // Progress is current/max as a percentage, e.g. 512 of 2048 reports
                            // 25.
                            progress?.Report(new Percentage(Convert.ToInt32((double)current / max * 100)));
                        });
                    }
                    finally
                    {
                        GciManager.CloseConnection(gciConnection);
                    }
                }
                finally
                {
                    binaryWriter.Close();
                }

                if (!result)
                {
                    // cannot read lpk-file --> do not refine device description
                    return deviceDescription;
                }

                // A null from CreateDeviceDescription (no .ldp module) falls back to the original
                // description.
                return CreateDeviceDescription(lpkTempFile) ?? deviceDescription;
            }
            catch (Exception ex)
            {
                // Exceptions are traced and swallowed so identification continues with the
                // unrefined description.
                SystemManager.GetTracing(this).Exception(ex);
            }

            return deviceDescription;
        }

        private string GetLpkFileName() => @"PTADeviceDescription.lpk";

        /// <summary>
        /// Registers the downloaded package, opens the first module whose name ends in ".ldp" (any
        /// case) read-only and lets the LXD manager build a description from it. The package name
        /// replaces the description name when it is not empty. Returns null if the package has no
        /// .ldp module.
        /// </summary>
        private IDeviceDescription CreateDeviceDescription(FileInfo lpkTempFile)
        {
            var packageManifest = PrivateModuleRepository.AddPackage(lpkTempFile);

            IDeviceDescription deviceDescription = null;
            var ldpFiles = PrivateModuleRepository.GetPackageModuleFiles(packageManifest, packageModule => packageModule.Name.EndsWith(".ldp", StringComparison.OrdinalIgnoreCase)).ToList();
            if (ldpFiles.Any())
            {
                var ldpFile = ldpFiles.First();
                var ldp = new LanrovelDocumentPackage.LDP();
                ldp.Open(ldpFile.FullName, FileAccess.Read);
                deviceDescription = LxdDescriptionManager.CreateDeviceDescription(ldp);
                if (!string.IsNullOrEmpty(packageManifest?.Name))
                {
                    deviceDescription.Name = packageManifest.Name;
                }
                ldp.Close();
            }

            return deviceDescription;
        }

        #endregion
    }
}
