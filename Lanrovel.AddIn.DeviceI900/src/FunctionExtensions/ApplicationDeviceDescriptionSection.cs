using System;
using System.Windows.Forms;
using Lanrovel.AddIn.DeviceI900;
using Lanrovel.Engineering;
using Lanrovel.Engineering.CommonResources;
using Lanrovel.Engineering.OEMManagement;
#if PENDING
using Lanrovel.Gui.FunctionStrategies.DeviceIxxx.Download;
#endif
using Lanrovel.Gui.Information;
using Lanrovel.Model.Communication;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Device;
using Lanrovel.SystemFacade.Parameter;
using Unity;

namespace Lanrovel.AddIn.DeviceI900.FunctionExtensions
{
    /// <summary>
    /// Warning information for incorrect use of device description after firmware download
    /// </summary>
    public class ApplicationDeviceDescriptionSection : IWarningSection
    {
        private IParameterCommunication parameterCommunication;

        private uint productCodeFromOnlineDevice;

        private readonly IDeviceDescription usedDeviceDescription;
        private readonly Version onlineVersion;
        private readonly Version usedDescriptionVersion;
        private readonly IDevice device;
        private Section section;

        /// <summary>
        /// Private so instances come only from CreateWarningSection, which has already checked that
        /// device and SelectedDescription are non-null.
        /// </summary>
        private ApplicationDeviceDescriptionSection(IDevice device, IIdentificationResult identificationResult)
        {
            this.device = device;
            this.usedDeviceDescription = identificationResult.SelectedDescription;
            this.usedDescriptionVersion = this.usedDeviceDescription.Identity.Version;
            this.onlineVersion = identificationResult.OnlineSoftwareVersion;
        }

        [Dependency]
        public IParameterCommunication ParameterCommunication
        {
            get
            {
                // Lazily falls back to the service locator when Unity did not inject a value
                // through the Dependency setter.
                return this.parameterCommunication ?? (this.parameterCommunication = SystemManager.GetService<IParameterCommunication>());
            }
            set
            {
                this.parameterCommunication = value;
            }
        }

        /// <summary>
        /// Create warning section for old application device description in device
        /// </summary>
        /// <param name="device">Device with downloaded firmware</param>
        /// <param name="identificationResult">Identification result for online device</param>
        /// <returns>Returns warning section oject, if device description is not up to date</returns>
        public static ApplicationDeviceDescriptionSection CreateWarningSection(IDevice device, IIdentificationResult identificationResult)
        {
            if (device == null)
            {
                return null;
            }
            // A missing identification result or missing selected description yields no section
            // rather than an exception.
            if (identificationResult?.SelectedDescription == null)
            {
                return null;
            }

            // Any failure while building the section (parameter read, parsing, resources) is
            // swallowed and reported as "no warning".
            try
            {
                var section = new ApplicationDeviceDescriptionSection(device, identificationResult);
                return section.CreateSection() ? section : null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Create warning section control
        /// </summary>
        public Control CreateSectionControl()
        {
            var sectionControl = new WarningSectioni900Control();
            sectionControl.Initialize(section, device);
            return sectionControl;
        }

        /// <summary>
        /// Returns false only when a specific description already matches the online firmware by
        /// major and minor version; a neutral description always produces a warning, whatever the
        /// versions.
        /// </summary>
        private bool CreateSection()
        {
            this.section = new Section();

            if (NeutralDescriptionIsAssigned)
            {
                // No device description is assigned (neutral)
                if (this.LanrovelTaIsActive)
                {
                    this.CreateSectionIfLanrovelTaIsActiveAndNeutralDescriptionAssigned();
                }
                else
                {
                    this.CreateSectionIfUserTaIsActiveAndNeutralDescriptionAssigned();
                }
            }
            else
            {
                // Matching major.minor means the description is current, so no section is shown;
                // build and revision are ignored.
                if (this.CompareVersion())
                {return false;}
                if (this.LanrovelTaIsActive)
                {
                    this.CreateSectionIfLanrovelTaIsActive();
                }
                else
                {
                    this.CreateSectionIfUserTaIsActive();
                }
            }

            return true;
        }

        /// <summary>
        /// Neutral descriptions are recognised by the encoded type suffix, compared
        /// case-insensitively.
        /// </summary>
        private bool NeutralDescriptionIsAssigned => this.usedDeviceDescription.Identity.EncodedType.EndsWith("Neutral", StringComparison.InvariantCultureIgnoreCase);

        /// <summary>
        /// Reads the product code from online device und check if TA number is below 100, checks if TA is active
        /// </summary>
        /// <returns>TA number is below 100, Lanrovel TA is activ</returns>
        private bool LanrovelTaIsActive
        {
            get
            {
                // Every access reads index 4120 subindex 2 from the device again, so each use of
                // this property is an online read.
                IResult<uint> result = this.ParameterCommunication.ReadUInt(this.device, new IndexId(4120, 2));
                if (result.HasError)
                {
                    // A failed read is treated as a user TA, not as an error.
                    return false;
                }

                this.productCodeFromOnlineDevice = result.ResultObject;
                uint taNumberFromProductCode = SystemManager.GetService<IProductCode>().GetTANumberFromProductCode(this.productCodeFromOnlineDevice);
                // TA numbers 0 to 99 count as Lanrovel TAs; 100 and above count as user TAs.
                var lanrovelTaIsActive = taNumberFromProductCode < 100;
                return lanrovelTaIsActive;
            }
        }

        private bool CompareVersion()
        {
            if (this.onlineVersion.Major == this.usedDescriptionVersion.Major && this.onlineVersion.Minor == this.usedDescriptionVersion.Minor)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Create section, if Lanrovel TA should activ, but neutral description assigned to the device
        /// </summary>
        private void CreateSectionIfLanrovelTaIsActiveAndNeutralDescriptionAssigned()
        {
            this.section.SetHeader(Strings.NoApplicationDescriptionHeader);
            this.section.AddWarningMessage(
                Strings.NoApplicationTANeutralTAActiveDetails,
                OEMSettings.PackageManagerSettings.Title,
                Section.FormatIcon(EngineeringResources.L_force_Package_Manager),
                OEMSettings.Title
            );
        }

        /// <summary>
        /// Create section, if User TA should activ, but neutral description assigned to the device
        /// </summary>
        private void CreateSectionIfUserTaIsActiveAndNeutralDescriptionAssigned()
        {
            this.section.SetHeader(Strings.NoApplicationDescriptionHeader);
            this.section.AddWarningMessage(
                Strings.NoApplicationTANeutralPTAActiveDetails,
                OEMSettings.Title,
                OEMSettings.PackageManagerSettings.Title,
                Section.FormatIcon(EngineeringResources.L_force_Package_Manager),
                OEMSettings.Title
            );
        }

        /// <summary>
        /// Create section, if Lanrovel TA should activ, but wrong description assigned to the device
        /// </summary>
        private void CreateSectionIfLanrovelTaIsActive()
        {
            this.section.SetHeader(
                Strings.OldApplicationDescriptionVersion,
                this.GetVersionTextFromUsedDeviceDescription(),
                this.GetVersionTextFromOnlineDevice(true));
            this.section.AddWarningMessage(
                Strings.OldApplicationTASpecificTAActive,
                OEMSettings.PackageManagerSettings.Title,
                Section.FormatIcon(EngineeringResources.L_force_Package_Manager),
                OEMSettings.Title
            );
        }

        /// <summary>
        /// Create section, if User TA should activ, but wrong description assigned to the device
        /// </summary>
        private void CreateSectionIfUserTaIsActive()
        {
            this.section.SetHeader(
                Strings.OldApplicationDescriptionVersion,
                this.GetVersionTextFromUsedDeviceDescription(),
                this.GetVersionTextFromOnlineDevice(false));

            this.section.AddWarningMessage(
                Strings.OldApplicationTAspecificPTAActive,
                OEMSettings.Title,
                OEMSettings.PackageManagerSettings.Title,
                Section.FormatIcon(EngineeringResources.L_force_Package_Manager),
                OEMSettings.Title
            );
        }

        private string GetVersionTextFromUsedDeviceDescription()
        {
            string[] encodedTypeSplitted = this.usedDeviceDescription.Identity.EncodedType.Split('#');
            // Expects an encoded type of exactly three '#'-separated parts with a numeric third
            // part; anything else, or a TA below 100, is shown without a TA number.
            if (encodedTypeSplitted.Length != 3 || !int.TryParse(encodedTypeSplitted[2], out var taNumber) || taNumber < 100)
            {
                return this.GetVersionWithoutTA(this.usedDescriptionVersion);
            }

            return this.GetVersionWithTa(this.usedDescriptionVersion);
        }

        private string GetVersionTextFromOnlineDevice(bool lanrovelTaIsActive)
        {
            if (!lanrovelTaIsActive)
            {
                return this.GetVersionWithTa(this.onlineVersion);
            }

            return this.GetVersionWithoutTA(this.onlineVersion);
        }

        /// <summary>
        /// The minor field packs two bytes: high byte is the shown minor version, low byte is the
        /// TA version. Example: 267 = 0x010B gives minor 1 and TA version 11, so version 2.267
        /// shows as "2.1 (TA 11)".
        /// </summary>
        private string GetVersionWithTa(Version version)
        {
            int majorVersion = version.Major;
            int minorVersion = version.Minor;

            int minorVersionOlDDevice = minorVersion;

            // Version.Minor is -1 when undefined; the raw value is then shown unchanged.
            if (minorVersion >= 0)
            {
                uint lowWord = Convert.ToUInt32(minorVersion); // 267
                minorVersion = Convert.ToInt32((lowWord & 0xFF00) >> 8); // 1
                minorVersionOlDDevice = Convert.ToInt32(lowWord & 0x00FF); // 11
            }

            return string.Format("{0}.{1} ({2} {3})", majorVersion, minorVersion, Strings.TAversion, minorVersionOlDDevice);
        }

        /// <summary>
        /// Shows only the high byte of the minor field, so 3.267 shows as "3.1".
        /// </summary>
        private string GetVersionWithoutTA(Version version)
        {
            int majorVersion = version.Major;
            var minorVersion = version.Minor;
            if (minorVersion >= 0)
            {
                minorVersion = Convert.ToInt32((Convert.ToUInt32(minorVersion) & 0xFF00) >> 8);
            }

            return string.Format("{0}.{1}", majorVersion, minorVersion);
        }
    }
}
