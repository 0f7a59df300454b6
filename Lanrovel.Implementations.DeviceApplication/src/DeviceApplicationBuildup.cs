#region ***   Imported namespaces   ***

using Lanrovel.Engineering;
using Lanrovel.FunctionStrategies.DeviceApplication;
using Lanrovel.Implementations.DeviceApplication.DeviceStrategies;
using Lanrovel.Implementations.DeviceApplication.Properties;
using Lanrovel.Model.Device;
using Lanrovel.Model.DeviceApplication;
using Lanrovel.Model.Packages;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.ProjectManager;
using Lanrovel.Model.Safety;
using Lanrovel.Services.DeviceApplication;
using Lanrovel.Services.Device;
using Lanrovel.Services.Parameter;
using Lanrovel.Services.ProjectManager;
using Lanrovel.Services.Safety;
using Lanrovel.SystemManagement.Utilities;
using Unity;
using System;
using System.Collections.Generic;
using System.Linq;
using ApplicationModuleSlot = Lanrovel.Services.DeviceApplication.ModuleSlot;

#endregion ***   Imported namespaces   ***

namespace Lanrovel.Implementations.DeviceApplication
{
    /// <summary>
    /// Buildup of a device application
    /// </summary>
    internal class DeviceApplicationBuildup
    {
        #region constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="device">A device that has been created for an offline project</param>
        public DeviceApplicationBuildup(IDevice device)
        {
            // Services are injected only when the system manager is up; otherwise every dependency
            // property stays null and the build methods fail on first use.
            this.device = device;

            if (SystemManager.IsInitialized)
            {
                SystemManager.InjectServices(this);
            }
        }

        #endregion constructors

        #region Implementations
        /// <summary>
        /// Service implementation for ProjectManager
        /// </summary>
        [Dependency] public IProjectManager ProjectManager { get; set; }

        /// <summary>
        /// Service implementation for DeviceApplicationBuilder
        /// </summary>
        [Dependency] public IDeviceApplicationBuilder DeviceApplicationBuilder { get; set; }

        /// <summary>
        /// Service implementation for ParameterManager
        /// </summary>
        [Dependency] public IParameterManager ParameterManager { get; set; }

        /// <summary>
        /// Service implementation for SafetyManager
        /// </summary>
        [Dependency] public ISafetyManager SafetyManager { get; set; }

        /// <summary>
        /// Service implementation for LxdDescriptionManager
        /// </summary>
        [Dependency] public ILxdDescriptionManager LxdDescriptionManager { get; set; }

        /// <summary>
        /// Service implementation for DeviceModuleManager
        /// </summary>
        [Dependency] public IDeviceModuleManager DeviceModuleManager { get; set; }


        #endregion Implementations

        #region methods

        /// <summary>
        /// Creates the device application
        /// </summary>
        /// <param name="safetyPasswords">Safety passwords</param>
        /// <returns>The device application</returns>
        public IDeviceApplication CreateDeviceApplication(SafetyPasswords safetyPasswords)
        {
            // The data element is dereferenced below without a null check, so the project manager
            // must hold a DeviceApplicationDataElement for this device.
            DeviceApplicationDataElement deviceApplicationDataElement = ProjectManager.GetDataElement<DeviceApplicationDataElement>(device);

            IDeviceApplication deviceApplication = DeviceApplicationBuilder.CreateDeviceApplication();

            // The address type comes from the first parameter only, so the whole parameterset
            // assumes every parameter of the device uses the same addressing; First() throws on a
            // device with no parameters.
            AddressType addressType = ParameterManager.GetParameters(device).First() is ICodeParameter ? AddressType.Code : AddressType.Index;

            IParameterset parameterset = DeviceApplicationBuilder.ParametersetBuilder.CreateParameterset(deviceApplication, addressType);

            CreateDeviceDescription(parameterset);

            // When an import or export file is known, its program description is copied into the
            // new parameterset; otherwise the parameterset carries only the identification and
            // values added here.
            if (deviceApplicationDataElement.DeviceApplication != null)
            {  // Es ist eine Im- bzw. Exportdatei bekannt. Die Applikationsbeschreibung in diese Datei wird dann einkopiert.

                DeviceApplicationBuilder.CopyProgramDescription(deviceApplicationDataElement.DeviceApplication, parameterset);
            }

            // Values are copied after the description and identification so the parameterset is
            // complete before it is added as a file to the application.
            CopyParameterValues(parameterset);

            DeviceApplicationBuilder.AddParametersetFile(deviceApplication, parameterset);

            CreateLoaderConfigurationFile(deviceApplication);

            // Safety data goes last because its supplements attach to files added to the same
            // application.
            StoreSafetyData(deviceApplication, safetyPasswords);

            return deviceApplication;
        }

        /// <summary>
        /// Store safety parameterset and other safety specific stuff, if the device contains a safety option, which is parameterised.
        /// </summary>
        /// <param name="deviceApplication">The device application to store to</param>
        /// <param name="safetyPasswords">Safety passwords</param>
        public void StoreSafetyData(IDeviceApplication deviceApplication, SafetyPasswords safetyPasswords)
        {
            // Nothing is written for devices without a parameterised safety option, so passwords
            // passed in are ignored in that case.
            if (SafetyManager.HasParameterisedSafetyOption(device, HostApplication.Engineering))
            { // Ein parametrierter Safety-Eintrag für diese Applikation wurde gefunden.
                // Stays null when no safety parameterset exists, which later prevents the edit
                // password from being stored, since it lives as a supplement on that file.
                IFileInformation safetyParameterSet = null;

                // Das dazugehörige Paramtersatz abrufen
                SafetyManager.StoreSafetyData(device);

                // StoreSafetyData is called first so the parameterset, version, drive mode and
                // checksum read below come from the data just stored.
                byte[] safetyParameterset = SafetyManager.GetSafetyParameterset(device);
                if (safetyParameterset != null)
                {  // ein Paramtersatz wurde gefunden
                    safetyParameterSet = DeviceApplicationBuilder.AddFile(deviceApplication,
                                                                            safetyParameterset,
                                                                            FileType.ParameterSet,
                                                                            deviceApplication.SafetyParameterSetFileName);

                    Version parameterSetVersion = SafetyManager.GetParametersetVersion(device);
                    if (parameterSetVersion != null)
                    {  // Die Versionsinformationen aus der .caf wurden gefunden
                        DeviceApplicationBuilder.SetSupplement(safetyParameterSet, "ParametersetVersion", parameterSetVersion.ToString());
                    }

                    // DriveMode in Supplementdaten hinterlegen.
                    if (SafetyManager.GetDriveMode(device) != DriveMode.ModeUndefined)
                    {
                        DeviceApplicationBuilder.SetSupplement(safetyParameterSet, "DriveMode", SafetyManager.GetDriveMode(device).ToString());
                    }

                    ulong parameterSetCrc = SafetyManager.GetSafetyParametersetCrc(device);
                    // The checksum is written as eight uppercase hex digits with invariant
                    // culture, e.g. 305419896 becomes "12345678".
                    DeviceApplicationBuilder.SetSupplement(safetyParameterSet, "SafetyParameterCrc", parameterSetCrc.ToString("X8", CultureSettings.InvariantSettings));
                }

                if (safetyPasswords != null)
                {
                    // The edit password needs the safety parameterset file to hang on, unlike the
                    // loader and download passwords, which become files of their own.
                    if ((safetyParameterSet != null) && (!string.IsNullOrEmpty(safetyPasswords.EditPassword.ToString())))
                    {
                        DeviceApplicationBuilder.SetSupplement(safetyParameterSet, "EditPassword", safetyPasswords.EditPassword.ToString());
                    }

                    // Loader and download passwords are stored as separate parameterset files even
                    // when no safety parameterset was found.
                    if (!Password.IsNullOrEmpty(safetyPasswords.LoaderPassword))
                    {
                        DeviceApplicationBuilder.AddFile(deviceApplication,
                                                        safetyPasswords.LoaderPassword.ToByteArray(),
                                                        FileType.ParameterSet,
                                                        deviceApplication.SafetyLoaderPasswordFileName);
                    }
                    if (!Password.IsNullOrEmpty(safetyPasswords.DownloadPassword))
                    {
                        DeviceApplicationBuilder.AddFile(deviceApplication,
                                                        safetyPasswords.DownloadPassword.ToByteArray(),
                                                        FileType.ParameterSet,
                                                        deviceApplication.SafetyDownloadPasswordFileName);
                    }
                }
            }
        }

        /// <summary>
        /// Copy all the parameter values to the given parameterset
        /// </summary>
        /// <param name="parameterset">parameterset to write the parameter values to</param>
        public void CopyParameterValues(IParameterset parameterset)
        {
            // The parameter manager is fetched from the system manager here rather than through
            // the injected property.
            IParameterManager parameterManager = SystemManager.GetService<IParameterManager>();
            // Values come from the cache, not the device, so the package reflects the offline
            // project state.
            ReadOnlyCollection<IParameterResult> parameterValuesSource = parameterManager.Read(parameterManager.GetParameters(device), ParameterValueDataSource.Cache);
            var parameterValuesTarget = new List<IParameterValue>();
            foreach (var result in parameterValuesSource)
            {
                // Results that failed to read are dropped silently, so the package can hold fewer
                // values than the device defines.
                if (!result.HasError)
                {
                    parameterValuesTarget.Add(result.ParameterValue);
                }
            }

            CopyParameterValues(parameterValuesTarget, parameterset);
        }

        /// <summary>
        /// Create the device description as a file within the project manager structure
        /// </summary>
        /// <param name="parameterset">the parameterset object which is targeted for adding the device description</param>
        private void CreateDeviceDescription(IParameterset parameterset)
        {
            // device identification from LXD (master device)
            DorsaVo.LXDDevice deviceLxd = LxdDescriptionManager.GetLxd(device);
            ParametersetBuilder.AddDeviceIdentification(parameterset, deviceLxd);

            // device module identifications from LXD (auxiliary modules)
            foreach (var deviceModule in DeviceModuleManager.GetDeviceModules(device))
            {
                Lanrovel.Model.Device.ISlot deviceSlot = DeviceModuleManager.GetSlot(deviceModule);

                DorsaVo.LXDDeviceModuleBase deviceModuleLxd = LxdDescriptionManager.GetLxd(deviceModule);

                // Module identifications are keyed by the id of the slot each module sits in.
                ParametersetBuilder.AddDeviceModuleIdentification(parameterset, deviceSlot.Id, deviceModuleLxd);
            }
        }

        /// <summary>
        /// Copy the assigned parameter values to the parameterset
        /// </summary>
        /// <param name="parameterValues">the given parameter values to be included to the parameterset</param>
        /// <param name="parameterset">the parameterset object to add the parameter value informations to</param>
        private void CopyParameterValues(IEnumerable<IParameterValue> parameterValues, IParameterset parameterset)
        {
            List<ParameterValue> values = new List<ParameterValue>();

            foreach (var parameterValue in parameterValues)
            {
                // Only verified values go into the parameterset; unverified ones are skipped
                // without notice.
                if (parameterValue.IsVerified)
                {
                    ICodeParameter codeParameter = parameterValue.Parameter as ICodeParameter;
                    if (codeParameter != null)
                    {
                        // A parameter that is both code- and index-addressed would be added twice,
                        // once per form.
                        values.Add(new ParameterValue(codeParameter.Code, codeParameter.SubCode, parameterValue.Value, codeParameter.ValueDataType));
                    }

                    IIndexParameter indexParameter = parameterValue.Parameter as IIndexParameter;
                    if (indexParameter != null)
                    {
                        values.Add(new ParameterValue(indexParameter.Index, indexParameter.SubIndex, parameterValue.Value, indexParameter.ValueDataType));
                    }
                }
            }
            // The builder receives only the collected values and is left to fill up the rest of
            // the parameterset.
            ParametersetBuilder.SetAndFillUpParameterValues(parameterset, values);
        }

        /// <summary>
        /// Create an loaderconfiguration file and add it to the device application
        /// </summary>
        /// <param name="deviceApplication">the object of a device application necessary for the job of adding a loaderconfiguration file</param>
        private void CreateLoaderConfigurationFile(IDeviceApplication deviceApplication)
        {
            DorsaVo.LXDDevice deviceLxd = LxdDescriptionManager.GetLxd(device);
            string deviceSoftwareEncodedType = deviceLxd.Identity.LanrovelSoftwareIdentification.EncodedType;
            string deviceSoftwareVersion = deviceLxd.Identity.LanrovelSoftwareIdentification.Version;

            var loaderConfiguration = LoaderConfigurationBuilder.Create(deviceSoftwareEncodedType, deviceSoftwareVersion);
            foreach (var deviceModule in DeviceModuleManager.GetDeviceModules(device))
            {
                Lanrovel.Model.Device.ISlot deviceSlot = DeviceModuleManager.GetSlot(deviceModule);
                DorsaVo.LXDDeviceModuleBase deviceModuleLxd = LxdDescriptionManager.GetLxd(deviceModule);

                string deviceModuleSoftwareEncodedType = deviceModuleLxd.Identity.LanrovelSoftwareIdentification.EncodedType;
                string deviceModuleSoftwareVersion = deviceModuleLxd.Identity.LanrovelSoftwareIdentification.Version;

                // The strategy depends only on the device, yet it is looked up again for each
                // module.
                LdaDeviceStrategyBase ldaDeviceStrategy = LdaDeviceStrategyFactory.GetStrategy(device);
                ApplicationModuleSlot applicationModuleSlot = ApplicationModuleSlot.Undefined;
                if (ldaDeviceStrategy != null)
                {
                    applicationModuleSlot = ldaDeviceStrategy.GetModuleSlot(deviceSlot);
                }

                // Modules without a slot mapped by the device strategy, or all modules when no
                // strategy exists, are left out of the loader configuration.
                if (applicationModuleSlot != ApplicationModuleSlot.Undefined)
                {
                    LoaderConfigurationBuilder.AddDeviceModule(
                                                            loaderConfiguration,
                                                            applicationModuleSlot,
                                                            deviceModuleSoftwareEncodedType,
                                                            deviceModuleSoftwareVersion);
                }
            }

            DeviceApplicationBuilder.AddLoaderConfigurationFile(deviceApplication, loaderConfiguration);
        }

        #endregion methods

        #region private properties

        /// <summary>
        /// Reference to the ParameterSetBuilder service
        /// </summary>
        private IParametersetBuilder ParametersetBuilder
        {
            get { return DeviceApplicationBuilder.ParametersetBuilder; }
        }

        /// <summary>
        /// Reference to the LoaderConfigurationBuilder service
        /// </summary>
        private ILoaderConfigurationBuilder LoaderConfigurationBuilder
        {
            get { return DeviceApplicationBuilder.LoaderConfigurationBuilder; }
        }

        #endregion private properties

        #region members

        /// <summary>
        /// device which is taken for the device application
        /// </summary>
        private readonly IDevice device;

        #endregion members
    }
}
