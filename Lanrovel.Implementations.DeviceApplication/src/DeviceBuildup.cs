using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Unity;
using Lanrovel.Engineering;
using Lanrovel.Implementations.DeviceApplication.DeviceStrategies;
using Lanrovel.Model.Device;
using Lanrovel.Model.DeviceApplication;
using Lanrovel.Model.Safety;
using Lanrovel.Services.Device;
using Lanrovel.Services.DeviceApplication;
using Lanrovel.Services.Parameter;
using Lanrovel.Services.ProjectManager;
using Lanrovel.Services.Safety;

namespace Lanrovel.Implementations.DeviceApplication
{
    /// <summary>
    /// Provides the functionality to insert an LDA preview into the 
    /// project.
    /// </summary>
    internal class DeviceBuildup
    {
        /// <summary>
        /// Creates the <see cref="DeviceBuildup"/> class
        /// </summary>
        public DeviceBuildup()
        {
            if (SystemManager.IsInitialized)
            {
                // Use this because IoC container will not work in ModuleInstaller
                SystemManager.InjectServices(this); 
            }
        }

        /// <summary>
        /// Gets or sets the project manager.
        /// </summary>
        /// <remarks>
        /// This property is automatically injected by the container.
        /// </remarks>
        /// <value>The project manager.</value>
        [Dependency]
        public IProjectManager ProjectManager
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the device application builder.
        /// </summary>
        /// <remarks>
        /// This property is automatically injected by the container.
        /// </remarks>
        /// <value>The device application builder.</value>
        [Dependency]
        public IDeviceApplicationBuilder DeviceApplicationBuilder
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the parameter manager.
        /// </summary>
        /// <remarks>
        /// This property is automatically injected by the container.
        /// </remarks>
        /// <value>The parameter manager.</value>
        [Dependency]
        public IParameterManager ParameterManager
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the safety manager.
        /// </summary>
        /// <remarks>
        /// This property is automatically injected by the container.
        /// </remarks>
        /// <value>The safety manager.</value>
        [Dependency]
        public ISafetyManager SafetyManager
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the LXD description manager.
        /// </summary>
        /// <remarks>
        /// This property is automatically injected by the container.
        /// </remarks>
        /// <value>The LXD description manager.</value>
        [Dependency]
        public ILxdDescriptionManager LxdDescriptionManager
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the device manager.
        /// </summary>
        /// <remarks>
        /// This property is automatically injected by the container.
        /// </remarks>
        /// <value>The device manager.</value>
        [Dependency]
        public IDeviceManager DeviceManager
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the device module manager.
        /// </summary>
        /// <remarks>
        /// This property is automatically injected by the container.
        /// </remarks>
        /// <value>The device module manager.</value>
        [Dependency]
        public IDeviceModuleManager DeviceModuleManager
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the application manager.
        /// </summary>
        /// <remarks>
        /// This property is automatically injected by the container.
        /// </remarks>
        /// <value>The application manager.</value>
        [Dependency]
        public IApplicationManager ApplicationManager
        {
            get;
            set;
        }

        /// <summary>
        /// Creates a device from a device application preview.
        /// </summary>
        /// <param name="deviceApplicationPreview">
        /// The device application prewview.
        /// </param>
        /// <returns>
        /// The device.
        /// </returns>
        public IDevice CreateDevice(IDeviceApplicationPreview deviceApplicationPreview)
        {
            // Only previews created here are accepted, since the used slots and file are read from
            // the concrete type.
            DeviceApplicationPreview preview = deviceApplicationPreview as DeviceApplicationPreview;
            if (preview == null)
            {
                throw new ArgumentException("LDA preview object has wrong type.");
            }

            IDeviceDescription deviceDescription = preview.DeviceDescription;
            IDevice device = null;

            // Without a device description no device is created and null is returned.
            if (deviceDescription != null)
            {
                device = DeviceManager.CreateDevice(deviceDescription);

                // A slot whose module description or project slot is missing is silently skipped.
                foreach (string slotName in preview.UsedSlots)
                {
                    InsertDeviceModule(device, preview.GetDeviceModuleDescription(slotName), slotName);
                }

                IApplicationDescription applicationDescription = GetApplicationDescription(preview);
                if (applicationDescription != null)
                {
                    ApplicationManager.InsertApplication(applicationDescription, device);
                }

                DeviceApplicationDataElement deviceApplicationDataElement = ProjectManager.GetDataElement<DeviceApplicationDataElement>(device);

                IDeviceApplication deviceApplication = DeviceApplicationBuilder.Open(preview.File);
                if (deviceApplication != null)
                {
                    deviceApplicationDataElement.DeviceApplication = deviceApplication;

                    // Safety data is applied only when the application has safety files; set order
                    // is parameter set, version, drive mode, then passwords.
                    if (DeviceApplicationBuilder.ContainsFiles(deviceApplication, FileType.Safety))
                    {
                        byte[] fileContent = ReadSafetyFile(deviceApplication,
                            "SafetyParameters.bin");

                        string checksumReadFromFile = DeviceApplicationBuilder.GetSupplement(deviceApplication,
                            "SafetyParameters.bin",
                            "SafetyParameterCrc");

                        ulong checksum = 0;
                        // An empty or non-hex checksum is passed on as 0.
                        if (!string.IsNullOrEmpty(checksumReadFromFile)
                            && !ulong.TryParse(checksumReadFromFile,
                                NumberStyles.HexNumber,
                                CultureSettings.InvariantSettings,
                                out checksum))
                        {
                            checksum = 0;
                        }

                        SafetyManager.SetSafetyParameterset(
                            device,
                            fileContent,
                            checksum);

                        if (Version.TryParse(
                            DeviceApplicationBuilder.GetSupplement(deviceApplication,
                                "SafetyParameters.bin",
                                "ParametersetVersion"), out Version safeControlVersion))
                        {
                            SafetyManager.SetParametersetVersion(device, safeControlVersion);
                        }

                        string driveModeValue = DeviceApplicationBuilder.GetSupplement(deviceApplication,
                            "SafetyParameters.bin",
                            "DriveMode");

                        // Drive mode names match case-insensitively; unknown values leave the
                        // drive mode unchanged.
                        if (!string.IsNullOrEmpty(driveModeValue)
                            && Enum.TryParse(driveModeValue, true, out DriveMode resultMode))
                        {
                            SafetyManager.SetDriveMode(device, resultMode);
                        }

                        // A missing password file gives null content, which is still passed to the
                        // safety manager.
                        fileContent = ReadSafetyFile(deviceApplication, "SafePWD.pwd");

                        SafetyManager.SetDownloadPassword(device, fileContent);

                        fileContent = ReadSafetyFile(deviceApplication, "Loader.pwd");

                        SafetyManager.SetLoaderPassword(device, fileContent);

                        string editPassword = DeviceApplicationBuilder.GetSupplement(deviceApplication,
                            "SafetyParameters.bin",
                            "EditPassword");

                        // An empty edit password leaves the current one unchanged.
                        if (!string.IsNullOrEmpty(editPassword))
                        {
                            SafetyManager.SetEditPassword(device, editPassword);
                        }
                    }

                    // The strategy is told about the device only after application and safety data
                    // are set.
                    LdaDeviceStrategyBase deviceStrategy = LdaDeviceStrategyFactory.GetStrategy(preview);
                    deviceStrategy?.DeviceInserted(device, deviceApplication);
                }
            }

            return device;
        }

        private void InsertDeviceModule(IDevice device, IDeviceModuleDescription deviceModuleDescription, string slotName)
        {
            ISlot slot = DeviceModuleManager.GetSlot(device, slotName);

            if (deviceModuleDescription != null && slot != null)
            {
                DeviceModuleManager.InsertDeviceModule(deviceModuleDescription, slot);
            }
        }

        private IApplicationDescription GetApplicationDescription(DeviceApplicationPreview deviceApplicationPreview)
        {
            LdaDeviceStrategyBase deviceStrategy = LdaDeviceStrategyFactory.GetStrategy(deviceApplicationPreview);
            return deviceStrategy?.GetApplicationDescription(deviceApplicationPreview);
        }

        /// <summary>
        /// Returns null when the file is absent; otherwise reads it fully and closes the stream.
        /// </summary>
        private byte[] ReadSafetyFile(IDeviceApplication deviceApplication, string fileName)
        {
            Stream safetyParameterStream = DeviceApplicationBuilder.OpenFile(deviceApplication, fileName, FileType.Safety);
            if (safetyParameterStream != null)
            {
                byte[] readContent = ReadToEnd(safetyParameterStream);
                safetyParameterStream.Close();
                return readContent;
            }

            return null;
        }

        private byte[] ReadToEnd(Stream input)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                input.CopyTo(ms);
                return ms.ToArray();
            }
        }
    }
}
