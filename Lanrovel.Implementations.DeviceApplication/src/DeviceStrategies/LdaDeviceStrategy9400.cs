/*
 * Plugs one device family's rules into the base strategy's hooks: it finds the application
 * parameter description that matches a preview's checksum property, allows insertion only when the
 * Automotive add-on is installed and that description can be found, and carries parameter-group
 * exclusions between the loader configuration and the offline device. On insert, the exclusion
 * flags read from the loader configuration are stored on the device. On save, they are read back
 * unless save-all is set, used to filter the parameters written into a generated parameter set
 * file, and written into the loader configuration again. Services are fetched lazily from
 * SystemManager and cached in fields on first use.
 */
namespace Lanrovel.Implementations.DeviceApplication.DeviceStrategies
{
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    using SelleVik;
    using DorsaVo;

    using Lanrovel.Engineering;
    using Lanrovel.Engineering.AddOns;
    using Lanrovel.Model.Device;
    using Lanrovel.Model.DeviceApplication;
    using Lanrovel.Model.Parameter;
    using Lanrovel.Services.ApplicationLogic;
    using Lanrovel.Services.Device;
    using Lanrovel.Services.DeviceApplication;
    using Lanrovel.Services.Parameter;

    /// <summary>Device application strategy for the 9400 device family.</summary>
    internal class LdaDeviceStrategy9400 : LdaDeviceStrategyBase
    {
        /// <summary>The property key of the application parameter description checksum.</summary>
        private const string ApplParDescCheckSum = "ApplParDescCheckSum";

        /// <summary>The property key of the additional content information.</summary>
        private const string AdditionalContentInformation = "AdditionalContentInformation";

        /// <summary>The content information value of a 9400 application parameter description.</summary>
        private const string ApplicationParameterDescription9400 = "ApplicationParameterDescription9400";

        /// <summary>The motor parameter group.</summary>
        private const string MotorParameterGroup = "MotorParameters";

        /// <summary>The communication parameter group.</summary>
        private const string CommunicationParameterGroup = "PCCommunicationParameters";

        /// <summary>The parameter manager.</summary>
        private IParameterManager parameterManager;

        /// <summary>The device application builder.</summary>
        private IDeviceApplicationBuilder deviceApplicationBuilder;

        /// <summary>The device application manager.</summary>
        private IDeviceApplicationManager deviceApplicationManager;

        /// <summary>
        /// Filled on first use through OfflineDeviceFacade; the facade holds the per-device
        /// excluded groups and save-all flag that DeviceInserted writes and SavingDeviceApplication
        /// reads.
        /// </summary>
        private IOfflineDeviceFacade offlineDeviceFacade;

        /// <summary>The device application data.</summary>
        private IDeviceApplicationData deviceApplicationData;

        /// <summary>
        /// Loads the application description of the deviceapplication.
        /// <para>
        /// Extracts the compatibility information from provided application description object and links the
        /// device LXD description within all known device descriptions.
        /// </para>
        /// </summary>
        /// <param name="deviceApplicationPreview">The device application preview.</param>
        /// <returns>An instance of <see cref="IApplicationDescription"/> describerd additional informations.</returns>
        public override IApplicationDescription GetApplicationDescription(DeviceApplicationPreview deviceApplicationPreview)
        {
            // A null preview gives no description instead of an exception.
            if (deviceApplicationPreview == null)
            {
                return null;
            }

            // A description already attached to the preview is returned as is, so repeated calls
            // skip the scan and the conversion below.
            if (deviceApplicationPreview.ApplicationDescription != null)
            {
                return deviceApplicationPreview.ApplicationDescription;
            }

            // The checksum property is the only key used for matching and tagging; if it is
            // missing or empty, no description can be found.
            var programDescriptionPropertyHash = deviceApplicationPreview.GetProgramDescriptionProperty(ApplParDescCheckSum);
            if (string.IsNullOrEmpty(programDescriptionPropertyHash))
            {
                return null;
            }

            var descriptionManager = SystemManager.GetService<IDescriptionManager>();
            // Returns the first installed description that IsCompatible accepts, meaning it is
            // marked as a 9400 parameter description and carries exactly this checksum.
            foreach (var applicationDescription in descriptionManager.ApplicationDescriptions)
            {
                if (IsCompatible(applicationDescription, programDescriptionPropertyHash))
                {
                    return applicationDescription;
                }
            }

            // A description is built from the archive's own content only when the Automotive
            // add-on is installed; otherwise the failed lookup ends here with null.
            if (!AddOnManager.IsInstalled(AddOns.Automotive))
            {
                return null;
            }

            // The conversion needs APPINFO.ZIP in the load folder; an archive without it gives
            // null.
            var fileInfo = deviceApplicationPreview.GetFileFromLoadFolder("APPINFO.ZIP");
            if (fileInfo == null)
            {
                return null;
            }

            // A null result means the zip produced no usable LXD data.
            var lxd = new ApplicationXml2LxdConverter()
                .CreateApplicationDescriptionFromAppInfoZip(fileInfo);
            if (lxd == null)
            {
                return null;
            }

            // The null-conditional call and the as-cast both turn failure into null: a missing LXD
            // description manager service, or a created description that is not an
            // IApplicationDescription.
            var applDesc = SystemManager.GetService<ILxdDescriptionManager>()?.CreateDescription(lxd)
                           as IApplicationDescription;

            if (applDesc != null)
            {
                // Storing the preview's checksum under the same key that installed descriptions
                // carry lets the built description be compared by checksum like any other.
                applDesc.PropertyBag.Add(ApplParDescCheckSum, programDescriptionPropertyHash);
            }

            return applDesc;
        }

        /// <summary>
        /// Determines whether this instance [can insert device] the specified device application.
        /// </summary>
        /// <param name="deviceApplicationPreview">The device application preview.</param>
        /// <returns><c>IResult{bool}</c> where the boolean indicates the result.</returns>
        public override IResult<bool> CanInsertDevice(DeviceApplicationPreview deviceApplicationPreview)
        {
            // Without the Automotive add-on, insertion is refused with DeviceTypeNotSupported
            // before the content is inspected at all.
            if (!AddOnManager.IsInstalled(AddOns.Automotive))
            {
                return new Result<bool>(false, Properties.Resources.DeviceTypeNotSupported);
            }

            var descPropHash = deviceApplicationPreview.GetProgramDescriptionProperty(ApplParDescCheckSum);

            // ApplParDescCheckSum is only available, if application parameters are configured
            if (descPropHash == null)
            {
                return new Result<bool>(true, null);
            }

            // The check above passes only a null checksum, so an empty one reaches this call. For
            // example, a checksum of "" passes the null test, GetApplicationDescription returns
            // null because the checksum is empty, and insertion is refused below.
            var applDesc = this.GetApplicationDescription(deviceApplicationPreview);

            if (applDesc != null)
            {
                return new Result<bool>(true, null);
            }

            // A checksum exists but no matching description was found or built, so the refusal
            // names the missing application parameter package.
            return new Result<bool>(false, Properties.Resources.ApplicationParameterPackageNotInstalled);
        }

        /// <summary>
        /// Called after a device is added to the system by a device application.
        /// <para>
        /// NOTE: The device exists only within the memory and is not not yet commited to disk.
        /// </para>
        /// </summary>
        /// <param name="device">The added device.</param>
        /// <param name="deviceApplication">The device application widthin the inserted devcie is contained.</param>
        public override void DeviceInserted(IDevice device, IDeviceApplication deviceApplication)
        {
            // The base implementation is empty; calling it keeps the override chain intact.
            base.DeviceInserted(device, deviceApplication);

            // The loader configuration saved with the application records which groups were left
            // out. Reading it here lets a reinserted device keep those exclusions.
            var excludeSubOnLC =
                this.DeviceApplicationBuilder.LoaderConfigurationBuilder.AreCommunicationParameterExcluded(
                    deviceApplication.LoaderConfiguration);

            var excludeMotor =
                this.DeviceApplicationBuilder.LoaderConfigurationBuilder.AreMotorParameterExcluded(
                    deviceApplication.LoaderConfiguration);

            // Flags combine by OR. For example, communication and motor both excluded give
            // Communication | Motor, and motor alone gives Motor.
            var excludedParameterGroups = ParameterGroups.None;
            if (excludeSubOnLC)
            {
                excludedParameterGroups = ParameterGroups.Communication;
            }

            if (excludeMotor)
            {
                excludedParameterGroups = excludedParameterGroups | ParameterGroups.Motor;
            }

            // The flags are stored on the device so that the next SavingDeviceApplication call can
            // reproduce the same exclusions.
            this.OfflineDeviceFacade.SetExcludedParameterGroups(device, excludedParameterGroups);

            if (excludeSubOnLC || excludeMotor)
            {
                // Clearing save-all whenever something was excluded makes the next save honour the
                // stored groups; when nothing was excluded, the save-all flag is left as it was.
                this.OfflineDeviceFacade.SetSaveAllParameter(device, false);
            }
        }

        /// <summary>
        /// Called by the device strategy before a device application is saved by the save operation pipeline.
        /// </summary>
        /// <param name="device">The device that should get saved within the device application.</param>
        /// <param name="deviceApplication">The device application preview file wherein the device should get saved.</param>
        public override void SavingDeviceApplication(IDevice device, IDeviceApplication deviceApplication)
        {
            // With save-all set, the stored groups are ignored and None is used, so the full
            // parameter set is written and all three exclusion flags passed to the configuration
            // are false.
            ParameterGroups excludedParameterGroups = ParameterGroups.None;
            if (!this.OfflineDeviceFacade.GetSaveAllParameter(device))
            {
                excludedParameterGroups = this.OfflineDeviceFacade.GetExcludedParameterGroups(device);
            }

            // The parameter set file and the loader configuration below are both driven by the
            // same flags, so the file's contents and the recorded exclusions agree.
            this.CreateParametersetFile(deviceApplication, device, excludedParameterGroups);

            // Each flag is tested on its own. For example, Communication | Motor gives true, true
            // and false for safety.
            var excludeSubOnLc = excludedParameterGroups.HasFlag(ParameterGroups.Communication);
            var excludeMotor = excludedParameterGroups.HasFlag(ParameterGroups.Motor);
            var excludeSafety = excludedParameterGroups.HasFlag(ParameterGroups.Safety);

            // Each of the three calls receives its flag whether it is true or false, so the
            // configuration is given the current state of every group.
            this.DeviceApplicationBuilder.LoaderConfigurationBuilder.ExcludeCommunicationParameter(
                deviceApplication.LoaderConfiguration, excludeSubOnLc);

            this.DeviceApplicationBuilder.LoaderConfigurationBuilder.ExcludeMotorParameter(
                deviceApplication.LoaderConfiguration, excludeMotor);

            this.DeviceApplicationBuilder.LoaderConfigurationBuilder.ExcludeSafetyParameter(
                deviceApplication.LoaderConfiguration, excludeSafety);
        }

        /// <summary>
        /// Checks the compatibility.
        /// </summary>
        /// <param name="deviceApplicationPreview">The device application preview.</param>
        /// <param name="device">The device.</param>
        /// <returns>Returns true if compatible; otherwise; false.</returns>
        public override bool CheckCompatibility(DeviceApplicationPreview deviceApplicationPreview, IDevice device)
        {
            // Compares the preview's checksum with the one stored on the description of the
            // application already assigned to the device.
            var hashFromDeviceApplicationPreview = deviceApplicationPreview.GetProgramDescriptionProperty(ApplParDescCheckSum);

            string hashFromDeviceInformation = null;

            var applicationManager = SystemManager.GetService<IApplicationManager>();
            var descriptionManager = SystemManager.GetService<IDescriptionManager>();

            var application = applicationManager.GetApplication(device);
            // A device with no application, no description or no checksum entry leaves the
            // device-side checksum null.
            if (application != null)
            {
                var applDesc = descriptionManager.GetDescription(application);
                if (applDesc?.PropertyBag != null)
                {
                    if (applDesc.PropertyBag.ContainsKey(ApplParDescCheckSum))
                    {
                        hashFromDeviceInformation = applDesc.PropertyBag[ApplParDescCheckSum];
                    }
                }
            }

            // Cases traced: preview "A" and device "A" give true; preview "A" and device null give
            // false; preview absent and device "B" give false; both absent give true.
            if (!string.IsNullOrEmpty(hashFromDeviceApplicationPreview))
            {
                return hashFromDeviceApplicationPreview.Equals(hashFromDeviceInformation);
            }

            if (!string.IsNullOrEmpty(hashFromDeviceInformation))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The raw checksum serves as the readable summary. A null preview gives an empty string;
        /// otherwise the result is whatever the property lookup returns, which may be null.
        /// </summary>
        public override string GetApplicationInformation(DeviceApplicationPreview deviceApplicationPreview)
        {
            if (deviceApplicationPreview != null)
            {
                return deviceApplicationPreview.GetProgramDescriptionProperty(ApplParDescCheckSum);
            }

            return string.Empty;
        }

        /// <summary>
        /// Maps slot type strings to module slots. An MXI9400 slot is MXI1 when its Id contains "1"
        /// anywhere, so "Slot1" and "Slot21" both give MXI1 and "Slot2" gives MXI2. Unknown types
        /// give None.
        /// </summary>
        public override ModuleSlot GetModuleSlot(ISlot slot)
        {
            var moduleSlot = ModuleSlot.None;
            switch (slot.Type)
            {
                case "MXI9400":
                    if (slot.Id.Contains("1"))
                    {
                        moduleSlot = ModuleSlot.MXI1;
                    }
                    else
                    {
                        moduleSlot = ModuleSlot.MXI2;
                    }

                    break;
                case "MMI9400":
                    moduleSlot = ModuleSlot.MMI;
                    break;
                case "MSI9400":
                    moduleSlot = ModuleSlot.MSI;
                    break;
                default:
                    break;
            }

            return moduleSlot;
        }

        /// <summary>
        /// Determines whether the specified application description is compatible.
        /// </summary>
        /// <param name="applicationDescription">The application description.</param>
        /// <param name="checksum">The checksum which should compared..</param>
        /// <returns>
        ///   <c>true</c> if the specified application description is compatible; otherwise, <c>false</c>.
        /// </returns>
        private static bool IsCompatible(IApplicationDescription applicationDescription, string checksum)
        {
            // Three conditions must all hold: a property bag exists, the content information is
            // exactly ApplicationParameterDescription9400, and the stored checksum equals the
            // given one.
            if (applicationDescription.PropertyBag == null)
            {
                return false;
            }

            string propertyValue;
            if (!applicationDescription.PropertyBag.TryGetValue(AdditionalContentInformation, out propertyValue))
            {
                return false;
            }

            // string.Equals is ordinal and case-sensitive here, so a content value differing only
            // in case is rejected.
            if (string.IsNullOrEmpty(propertyValue) || !propertyValue.Equals(ApplicationParameterDescription9400))
            {
                return false;
            }

            // propertyValue is reused for the second lookup, so only the checksum value reaches
            // the comparison below.
            if (!applicationDescription.PropertyBag.TryGetValue(ApplParDescCheckSum, out propertyValue))
            {
                return false;
            }

            // checksum is the receiver of Equals; the only caller passes a value already checked
            // to be non-empty.
            return checksum.Equals(propertyValue);
        }

        /// <summary>Adds a parameter set description into the loading directory.</summary>
        /// <param name="deviceApplication">The device application.</param>
        /// <param name="device">The device of the device application.</param>
        /// <param name="excludedParameterGroups">A list of parameter groups that have to be excluded</param>
        private void CreateParametersetFile(
            IDeviceApplication deviceApplication,
            IDevice device,
            ParameterGroups excludedParameterGroups)
        {
            // Parameters are first cut down by group exclusion, then by DeviceApplicationData to
            // those whose values need saving.
            var parameters = this.GetParameters(device, excludedParameterGroups);

            // filter unchanged parameters
            var parameterValues = this.DeviceApplicationData.GetFilteredParameterValues(deviceApplication, parameters);

            // The PSF content is produced in memory, and its bytes are added to the application as
            // Par000.psf in the parameter file area.
            var stream = new MemoryStream();
            var writer = new BinaryWriter(stream);
            var psf = new PsfFileGenerator();
            psf.WriteParametersetFile(writer, device, parameterValues);
            stream.Position = 0;

            var data = stream.ToArray();
            this.DeviceApplicationBuilder.AddFile(deviceApplication, data, FileType.ParameterFile, "Par000.psf");
            stream.Close();
        }

        /// <summary>Gets the parameters that shall be saved.</summary>
        /// <param name="device">The device.</param>
        /// <param name="excludedparameterGroups">Groups of parameters that should not be saved.</param>
        /// <returns>A list of parameters.</returns>
        private IEnumerable<IParameter> GetParameters(IDevice device, ParameterGroups excludedparameterGroups)
        {
            // Collects two exclusion forms: single CodeIds and inclusive code ranges. It gathers
            // them from the device's LXD groups at offset 0 and then from each module at its slot
            // offset, and keeps only downloadable parameters that match neither.
            var result = new List<IParameter>();
            var excludedParameters = new List<CodeId>();
            var excludeRanges = new List<CodeRange>();
            var lxdDevice = SystemManager.GetService<ILxdDescriptionManager>().GetLxd(device);
            if (lxdDevice.ParameterGroupList != null)
            {
                // Bit test on the flags enum; only Motor and Communication groups are resolved
                // here.
                if ((excludedparameterGroups & ParameterGroups.Motor) != 0)
                {
                    // motor
                    var groupMotor = lxdDevice.ParameterGroupList.GetParameterGroup(MotorParameterGroup);
                    if (groupMotor != null)
                    {
                        GetExclusionsFromParameterGroup(groupMotor, excludedParameters, excludeRanges, 0);
                    }
                }

                if ((excludedparameterGroups & ParameterGroups.Communication) != 0)
                {
                    // communication
                    var groupCommunication =
                            lxdDevice.ParameterGroupList.GetParameterGroup(CommunicationParameterGroup);
                    if (groupCommunication != null)
                    {
                        GetExclusionsFromParameterGroup(groupCommunication, excludedParameters, excludeRanges, 0);
                    }
                }
            }

            // Module exclusions are gathered even when the device's own LXD has no parameter group
            // list.
            GetExclusionsForDeviceModules(device, excludedparameterGroups, excludedParameters, excludeRanges);

            foreach (var parameter in this.ParameterManager.GetParameters(device))
            {
                if (parameter.Attributes.IsDownloadable())
                {
                    // Parameters whose Id is not a CodeId are never added to the result.
                    if (parameter.Id is CodeId id && id != null)
                    {
                        // check exclusion of single code
                        if (excludedParameters.Contains(id))
                        {
                            continue;
                        }

                        // check exclusion in code ranges
                        bool isInExcludedRange = false;
                        foreach (var codeRange in excludeRanges)
                        {
                            // Bounds are inclusive and compare only the code number, so every
                            // subcode falls in the range. For example, range 100..110 excludes
                            // 100/0, 105/7 and 110/2 but not 111/0.
                            if (id.Code >= codeRange.MinCodeNumber && id.Code <= codeRange.MaxCodeNumber)
                            {
                                isInExcludedRange = true;
                                break;
                            }
                        }

                        if (isInExcludedRange)
                        {
                            continue;
                        }

                        result.Add(parameter);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// For every slot holding a module with a non-empty LXD parameter group list, adds that
        /// module's Motor and Communication groups, shifted by the slot's offset. Null lists or
        /// missing modules end the method or skip the slot without touching the lists.
        /// </summary>
        private static void GetExclusionsForDeviceModules(IDevice device, ParameterGroups excludedParameterGroups, List<CodeId> excludedParameters, List<CodeRange> excludeRanges)
        {
            if (excludedParameters == null)
            {
                return;
            }

            if (excludeRanges == null)
            {
                return;
            }

            var deviceModuleManager = SystemManager.GetService<IDeviceModuleManager>();
            var deviceModules = deviceModuleManager.GetDeviceModules(device);
            // A device without modules adds nothing; the device-level exclusions already gathered
            // stay as they are.
            if (deviceModules == null || deviceModules.Count == 0)
            {
                return;
            }

            var descriptionManager = SystemManager.GetService<ILxdDescriptionManager>();
            var slots = deviceModuleManager.GetSlots(device);
            if (slots == null)
            {
                return;
            }

            foreach (var slot in slots)
            {
                var deviceModule = deviceModuleManager.GetDeviceModule(slot);
                if (deviceModule == null)
                {
                    continue;
                }

                // A module without an LXD or without parameter groups is skipped, and the other
                // slots are still processed.
                var lxdDevicceModule = descriptionManager.GetLxd(deviceModule);
                if (lxdDevicceModule == null
                    || lxdDevicceModule.ParameterGroupList == null
                    || lxdDevicceModule.ParameterGroupList.ParameterGroups == null
                    || lxdDevicceModule.ParameterGroupList.ParameterGroups.Count == 0)
                {
                    continue;
                }

                if (lxdDevicceModule.ParameterGroupList != null)
                {
                    if ((excludedParameterGroups & ParameterGroups.Motor) != 0)
                    {
                        // motor
                        var groupMotor = lxdDevicceModule.ParameterGroupList.GetParameterGroup(MotorParameterGroup);
                        if (groupMotor != null)
                        {
                            // The slot offset moves module-local code numbers into the device's
                            // numbering. For example, motor group code 10 in a slot with Offset
                            // 2000 excludes CodeId 2010.
                            GetExclusionsFromParameterGroup(groupMotor, excludedParameters, excludeRanges, slot.Offset);
                        }
                    }

                    if ((excludedParameterGroups & ParameterGroups.Communication) != 0)
                    {
                        // communication
                        var groupCommunication =
                                lxdDevicceModule.ParameterGroupList.GetParameterGroup(CommunicationParameterGroup);
                        if (groupCommunication != null)
                        {
                            GetExclusionsFromParameterGroup(groupCommunication, excludedParameters, excludeRanges, slot.Offset);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Appends to both lists and does not clear them, so calls for several groups and modules
        /// add up.
        /// </summary>
        private static void GetExclusionsFromParameterGroup(LXDParameterGroup lxdParameterGroup, List<CodeId> excludedParameters, List<CodeRange> excludeRanges, int offset)
        {
            if (lxdParameterGroup == null)
            {
                return;
            }

            foreach (var parameterCode in lxdParameterGroup.Codes)
            {
                // single parameters
                var excl = new CodeId(parameterCode.Number + offset, parameterCode.SubCode);

                // Single codes are deduplicated through List.Contains, which relies on CodeId
                // equality.
                if (!excludedParameters.Contains(excl))
                {
                    excludedParameters.Add(excl);
                }
            }

            // Ranges are appended without deduplication; a repeated range only makes the later
            // range loop longer.
            foreach (var codeRange in lxdParameterGroup.CodeRanges)
            {
                // code ranges
                excludeRanges.Add(
                    new CodeRange() { MinCodeNumber = codeRange.MinCodeNumber + offset, MaxCodeNumber = codeRange.MaxCodeNumber + offset });
            }
        }

        /// <summary>
        /// Gets the parameter manager.
        /// </summary>
        /// <value>The parameter manager.</value>
        private IParameterManager ParameterManager
        {
            get
            {
                // The service is fetched on first access and reused after that; the same pattern
                // holds for the other service properties below.
                return this.parameterManager ?? (this.parameterManager = SystemManager.GetService<IParameterManager>());
            }
        }

        /// <summary>
        /// Gets the device application builder.
        /// </summary>
        /// <value>The device application builder.</value>
        private IDeviceApplicationBuilder DeviceApplicationBuilder
        {
            get
            {
                return this.deviceApplicationBuilder ?? (this.deviceApplicationBuilder = SystemManager.GetService<IDeviceApplicationBuilder>());
            }
        }

        /// <summary>
        /// Gets the device application manager.
        /// </summary>
        /// <value>The device application manager.</value>
        private IDeviceApplicationManager DeviceApplicationManager
        {
            get
            {
                return this.deviceApplicationManager ?? (this.deviceApplicationManager = SystemManager.GetService<IDeviceApplicationManager>());
            }
        }

        /// <summary>
        /// Gets the device application data.
        /// </summary>
        /// <value>The device application data.</value>
        private IDeviceApplicationData DeviceApplicationData
        {
            get
            {
                return this.deviceApplicationData ?? (this.deviceApplicationData = SystemManager.GetService<IDeviceApplicationData>());
            }
        }

        private IOfflineDeviceFacade OfflineDeviceFacade
        {
            get
            {
                // The same facade instance serves insert and save, but the per-device data lives
                // in the facade, not in this strategy.
                return this.offlineDeviceFacade ?? (this.offlineDeviceFacade = SystemManager.GetService<IOfflineDeviceFacade>());
            }
        }
    }
}
