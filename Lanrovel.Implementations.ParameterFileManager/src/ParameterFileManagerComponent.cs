namespace Lanrovel.Implementations.ParameterFileManager
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using Lanrovel.Engineering;
    using Lanrovel.FunctionExtensions.ParameterFileManager;
    using Lanrovel.Implementations.ParameterFileManager.FileFormats;
    using Lanrovel.Model.Device;
    using Lanrovel.Model.Parameter;
    using Lanrovel.Model.ParameterFileManager;
    using Lanrovel.Services.Device;
    using Lanrovel.Services.Parameter;
    using Lanrovel.Services.ParameterFileManager;
    using Unity;

    /// <summary>
    /// Implements the <see cref="IParameterFileManager"/> interface.
    /// </summary>
    [Component]
    public class ParameterFileManagerComponent : IParameterFileManager
    {
        /// <summary>
        /// The tracing instance.
        /// </summary>
        private readonly ITracing tracing;

        /// <summary>
        /// The description manager.
        /// </summary>
        private IDescriptionManager descriptionManager;

        /// <summary>
        /// The LXD description manager.
        /// </summary>
        private ILxdDescriptionManager lxdDescriptionManager;

        /// <summary>
        /// The parameter manager.
        /// </summary>
        private IParameterManager parameterManager;

        /// <summary>
        /// The device module manager.
        /// </summary>
        private IDeviceModuleManager deviceModuleManager;

        /// <summary>
        /// The device manager.
        /// </summary>
        private IDeviceManager deviceManager;

        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterFileManagerComponent"/> class.
        /// </summary>
        public ParameterFileManagerComponent()
        {
            this.tracing = SystemManager.GetTracing(this);
        }

        /// <summary>
        /// Gets or sets the description manager.
        /// </summary>
        /// <value>The description manager.</value>
        [Dependency]
        public IDescriptionManager DescriptionManager
        {
            get
            {
                if (this.descriptionManager == null)
                {
                    // InjectServices is expected to fill every [Dependency] property, so a null
                    // getter triggers a full injection; the field is returned even if it stays
                    // null.
                    SystemManager.InjectServices(this);
                }

                return this.descriptionManager;
            }

            set
            {
                this.descriptionManager = value;
            }
        }

        /// <summary>
        /// Gets or sets the LXD description manager.
        /// </summary>
        /// <value>The LXD description manager.</value>
        [Dependency]
        [CLSCompliant(false)]
        public ILxdDescriptionManager LxdDescriptionManager
        {
            get
            {
                if (this.lxdDescriptionManager == null)
                {
                    SystemManager.InjectServices(this);
                }

                return this.lxdDescriptionManager;
            }

            set
            {
                this.lxdDescriptionManager = value;
            }
        }

        /// <summary>
        /// Gets or sets the parameter manager.
        /// </summary>
        /// <value>The parameter manager.</value>
        [Dependency]
        public IParameterManager ParameterManager
        {
            get
            {
                if (this.parameterManager == null)
                {
                    SystemManager.InjectServices(this);
                }

                return this.parameterManager;
            }

            set
            {
                this.parameterManager = value;
            }
        }

        /// <summary>
        /// Gets or sets the device module manager.
        /// </summary>
        /// <value>The device module manager.</value>
        [Dependency]
        public IDeviceModuleManager DeviceModuleManager
        {
            get
            {
                if (this.deviceModuleManager == null)
                {
                    SystemManager.InjectServices(this);
                }

                return this.deviceModuleManager;
            }

            set
            {
                this.deviceModuleManager = value;
            }
        }

        /// <summary>
        /// Gets or sets the device manager.
        /// </summary>
        /// <value>The device manager.</value>
        [Dependency]
        public IDeviceManager DeviceManager
        {
            get
            {
                if (this.deviceManager == null)
                {
                    SystemManager.InjectServices(this);
                }

                return this.deviceManager;
            }

            set
            {
                this.deviceManager = value;
            }
        }

        /// <summary>
        /// Get PDB Id of the device
        /// </summary>
        /// <param name="device">Device</param>
        /// <returns>PDB Id of the device device</returns>
        /// <exception cref="ArgumentNullException">Thrown when device is null.</exception>
        public string GetPdbId(IDevice device)
        {
            this.tracing.EnterService(new object[] { device });
            if (device == null)
            {
                throw new ArgumentNullException("device");
            }

            // The device's own PDB id comes first, and the id of each module is appended in module
            // order with no separator.
            string pdbId = GetPdbIdEntry(device);

            // All modules
            ReadOnlyCollection<IDeviceModule> deviceModules = this.DeviceModuleManager.GetDeviceModules(device);

            // Skip when no module active
            if (deviceModules != null && 0 < deviceModules.Count)
            {
                foreach (IDeviceModule deviceModule in deviceModules)
                {
                    // The extension is looked up per device, not per module, so the same strategy
                    // is used for every module.
                    IDeviceModulePdbIdExtension deviceModulePdbFile = SystemManager.FunctionStrategyManager.GetFunctionStrategy<IDeviceModulePdbIdExtension>(device);

                    if (deviceModulePdbFile != null)
                    {
                        pdbId += deviceModulePdbFile.GetDeviceModulePdbId(deviceModule);
                    }
                    else
                    {
                        // When there is no extension, a module adds nothing unless its description
                        // carries a non-empty PDBID.
                        DorsaVo.LXDDeviceModuleBase lxdModule = this.LxdDescriptionManager.GetLxd(deviceModule);
                        if ((lxdModule != null) && (lxdModule.EnclosingLXD != null) && (lxdModule.EnclosingLXD.DescriptionInformation != null) && !string.IsNullOrEmpty(lxdModule.EnclosingLXD.DescriptionInformation.PDBID))
                        {
                            pdbId += lxdModule.EnclosingLXD.DescriptionInformation.PDBID;
                        }
                    }
                }
            }

            this.tracing.LeaveService(new object[] { pdbId });
            return pdbId;
        }

        /// <summary>
        /// Get the device type of the device
        /// </summary>
        /// <param name="device">Device</param>
        /// <returns>Type of the device</returns>
        public AxesDeviceType GetAxesDeviceType(IDevice device)
        {
            this.tracing.EnterService(new object[] { device });
            // Slave is the default when the device has no parameter file extension.
            AxesDeviceType devicetype = AxesDeviceType.Slave;

            IParameterFileExtension parameterFileExtension = SystemManager.FunctionStrategyManager.GetFunctionStrategy<IParameterFileExtension>(device);
            if (parameterFileExtension != null)
            {
                devicetype = parameterFileExtension.DeviceType;
            }

            this.tracing.LeaveService(new object[] { devicetype });
            return devicetype;
        }

        /// <summary>
        /// Check whether beckoff file format is supported for this device or not
        /// </summary>
        /// <param name="device">Device</param>
        /// <returns>True if supported, else false.</returns>
        public bool IsBeckhoffFileFormatSupported(IDevice device)
        {
            this.tracing.EnterService(new object[] { device });

            bool isSupported = false;

            IParameterFileExtension parameterFileExtension = SystemManager.FunctionStrategyManager.GetFunctionStrategy<IParameterFileExtension>(device);
            if (parameterFileExtension != null)
            {
                isSupported = parameterFileExtension.SupportsBeckhoffFileFormat;
            }

            this.tracing.LeaveService(new object[] { isSupported });

            return isSupported;
        }

        /// <summary>
        /// Writes the parameter file.
        /// </summary>
        /// <param name="file">The file.</param>
        /// <param name="device">The device.</param>
        /// <param name="parameterValues">The parameter values.</param>
        /// <exception cref="ArgumentNullException">Thrown when file, device or parameter values are null.</exception>
        public void WriteParameterFile(FileInfo file, IDevice device, IEnumerable<IParameterValue> parameterValues)
        {
            this.tracing.EnterService(new object[] { file, device, parameterValues });

            // Axis 0 is taken as the main axis; see the axis check in the full overload.
            this.WriteParameterFile(file, device, 0, parameterValues);

            this.tracing.LeaveService(new object[] { });
        }

        /// <summary>
        /// Writes the parameter file.
        /// </summary>
        /// <param name="file">The file.</param>
        /// <param name="device">The device.</param>
        /// <param name="axis">The Axis of these parameters.</param>
        /// <param name="parameterValues">The parameter values.</param>
        /// <exception cref="ArgumentNullException">Thrown when file, device or parameter values are null.</exception>
        public void WriteParameterFile(FileInfo file, IDevice device, int axis, IEnumerable<IParameterValue> parameterValues)
        {
            this.tracing.EnterService(new object[] { file, device, axis, parameterValues });
            
            // Without a write mode, every parameter is exported.
            this.WriteParameterFile(file, device, axis, ParameterSetWriteMode.AllParameters, parameterValues);

            this.tracing.LeaveService(new object[] { });
        }

        /// <summary>
        /// Writes the parameter file.
        /// </summary>
        /// <param name="file">The file.</param>
        /// <param name="device">The device.</param>
        /// <param name="axis">The Axis of these parameters.</param>
        /// <param name="writeMode">Write mode to decide what parameters to export</param>
        /// <param name="parameterValues">The parameter values.</param>
        /// <exception cref="ArgumentNullException">Thrown when file, device or parameter values are null.</exception>
        public void WriteParameterFile(FileInfo file, IDevice device, int axis, ParameterSetWriteMode writeMode, IEnumerable<IParameterValue> parameterValues)
        {
            // With no reference device and no reference values, the file is written without
            // comparison columns.
            this.WriteParameterFile(file, device, null, axis, writeMode, parameterValues, null);
        }

        /// <summary>
        /// Writes the parameter file.
        /// </summary>
        /// <param name="file">The file.</param>
        /// <param name="device">The device.</param>
        /// <param name="deviceRef">The device reference for comparison.</param>
        /// <param name="axis">The Axis of these parameters.</param>
        /// <param name="writeMode">Write mode to decide what parameters to export</param>
        /// <param name="parameterValues">The parameter values.</param>
        /// <param name="parameterValuesRef">The reference parameter values.</param>
        /// <exception cref="ArgumentNullException">Thrown when file, device or parameter values are null.</exception>
        public void WriteParameterFile(FileInfo file, IDevice device, IDevice deviceRef, int axis, ParameterSetWriteMode writeMode, IEnumerable<IParameterValue> parameterValues, IEnumerable<IParameterValue> parameterValuesRef)
        {
            this.tracing.EnterService(new object[] { file, device, axis, writeMode, parameterValues });
            if (file == null)
            {
                throw new ArgumentNullException("file");
            }

            if (device == null)
            {
                throw new ArgumentNullException("device");
            }

            if (parameterValues == null)
            {
                throw new ArgumentNullException("parameterValues");
            }

            // Filtering happens before the extension's own export selection, so the extension sees
            // only the filtered list.
            switch (writeMode)
            {
                case ParameterSetWriteMode.OnlyChangedFromDefault:
                    // keep only the changed from default value
                    parameterValues = FilterParameterList(parameterValues);
                    break;

                case ParameterSetWriteMode.OnlySettingParameters:
                    // In settings mode the reference list is filtered the same way, so both sides
                    // stay comparable.
                    parameterValues = parameterValues.Where(parameter => parameter.Parameter.Attributes.IsSetting()).ToList();
                    if (parameterValuesRef != null)
                    {
                        parameterValuesRef = parameterValuesRef.Where(parameter => parameter.Parameter.Attributes.IsSetting()).ToList();
                    }
                    
                    break;
            }

            AxesDeviceType axesDeviceType = AxesDeviceType.Slave;
            IParameterFileExtension parameterFileExtension = SystemManager.FunctionStrategyManager.GetFunctionStrategy<IParameterFileExtension>(device);
            if (parameterFileExtension != null)
            {
                parameterValues = parameterFileExtension.GetExportParameterList(axis, parameterValues);

                // Any axis above 0 is written as a slave; only axis 0 takes the device type from
                // the extension.
                if (axis > 0)
                { 
                    axesDeviceType = AxesDeviceType.Slave;
                }
                else
                {
                    axesDeviceType = parameterFileExtension.DeviceType;
                }
            }

            ParameterInfo parameterInfo;
            // Reference fields are filled only when reference values are given. The reference
            // device may still be null, and then its fields are empty strings.
            if (parameterValuesRef == null)
            {
                parameterInfo = new ParameterInfo
                {
                    FileInformation = file,
                    ParameterValues = parameterValues,
                    DeviceType = axesDeviceType,
                    PdbId = this.GetPdbId(device),
                    DescriptionName = this.GetDescriptionName(device),
                    ProductName = this.GetProductName(device),
                    DeviceDisplayName = this.DeviceManager.GetDeviceName(device),
                    Device = device
                };
            }
            else
            {
                parameterInfo = new ParameterInfo
                {
                    FileInformation = file,
                    ParameterValues = parameterValues,
                    ParameterValuesRef = parameterValuesRef,
                    DeviceType = axesDeviceType,
                    PdbId = this.GetPdbId(device),
                    PdbIdRef = deviceRef != null ? this.GetPdbId(deviceRef) : string.Empty,
                    DescriptionName = this.GetDescriptionName(device),
                    DescriptionNameRef = deviceRef != null ? this.GetDescriptionName(deviceRef) : string.Empty,
                    ProductName = this.GetProductName(device),
                    ProductNameRef = deviceRef != null ? this.GetProductName(deviceRef) : string.Empty,
                    DeviceDisplayName = this.DeviceManager.GetDeviceName(device),
                    DeviceDisplayNameRef = deviceRef != null ? this.DeviceManager.GetDeviceName(deviceRef) : string.Empty,
                    Device = device
                };
            }

            // Write errors are traced and then rethrown, so a caller can tell a failed write
            // from a successful one.
            try
            {
                // first write the parameter file
                IParameterWriter parameterWriter = ParameterReaderWriterFactory.CreateParameterWriter(parameterInfo);
                if (parameterWriter != null)
                {
                    parameterWriter.WriteParameterFile(parameterInfo);
                }
            }
            catch (Exception ex)
            {
                this.tracing.Exception("Error writing Parameter File", ex);
                throw;
            }

            this.tracing.LeaveService(new object[] { });
        }

        /// <summary>
        /// Reads the parameter file.
        /// </summary>
        /// <param name="file">The file.</param>
        /// <returns>A <see cref="IParameterFileInfo" /> containing parameter file information.</returns>
        /// <exception cref="ArgumentNullException">Thrown when file is null.</exception>
        public IParameterFileInfo ReadParameterFile(FileInfo file)
        {
            this.tracing.EnterService(new object[] { file });
            if (file == null)
            {
                throw new ArgumentNullException("file");
            }

            IParameterFileInfo parameterFileInfo = null;
            // The reader is chosen from the file; when no reader matches, the result is null.
            var fileReader = ParameterReaderWriterFactory.CreateParameterReader(file);
            if (fileReader != null)
            {
                parameterFileInfo = fileReader.ReadParameterFileInfo(file);
            }

            this.tracing.LeaveService(new object[] { parameterFileInfo });
            return parameterFileInfo;
        }

        /// <summary>
        /// Reads the parameter from open file stream.
        /// </summary>
        /// <param name="stream">The Stream.</param>
        /// <param name="fileFormat">The file format.</param>
        /// <returns>A <see cref="IParameterFileInfo" /> containing parameter file information.</returns>
        /// <exception cref="ArgumentNullException">Thrown when file is null.</exception>
        public IParameterFileInfo ReadParameterFile(Stream stream, ParameterSetFileFormat fileFormat)
        {
            this.tracing.EnterService(new object[] { stream });
            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }

            IParameterFileInfo parameterFileInfo = null;
            // Here the reader is chosen from the format given, because a stream carries no file
            // name.
            var fileReader = ParameterReaderWriterFactory.CreateParameterReader(fileFormat);
            if (fileReader != null)
            {
                parameterFileInfo = fileReader.ReadParameterFileInfo(stream, fileFormat);
            }

            this.tracing.LeaveService(new object[] { parameterFileInfo });
            return parameterFileInfo;
        }

        /// <summary>
        /// Evaluates the parameter file.
        /// </summary>
        /// <param name="parameterFileInfo">The parameter file information.</param>
        /// <param name="device">The device.</param>
        /// <param name="downloadParametersOnly">if set to <c>true</c> [download parameters only].</param>
        /// <returns>An imported parameter set in case of success, otherwise null.</returns>
        public IParameterFileDataSet EvaluateParameterFile(IParameterFileInfo parameterFileInfo, IDevice device, bool downloadParametersOnly)
        {
            this.tracing.EnterService(new object[] { parameterFileInfo, device, downloadParametersOnly });
            IParameterFileDataSet dataSet = this.EvaluateParameterFile(parameterFileInfo, device, downloadParametersOnly, 0);
            this.tracing.LeaveService(new object[] { dataSet });
            return dataSet;
        }

        /// <summary>
        /// Evaluates the parameter file.
        /// </summary>
        /// <param name="parameterFileInfo">The parameter file information.</param>
        /// <param name="device">The device.</param>
        /// <param name="downloadParametersOnly">The flag to check if the only downloadable parameters are required.</param>
        /// <param name="axis">The axis of the device for which to evaluate parameter files.</param>
        /// <returns>A ParameterSet consisting of list of valid evaluate parameters.</returns>
        /// <exception cref="ArgumentNullException">Thrown when parameter file info or device are null.</exception>
        public IParameterFileDataSet EvaluateParameterFile(IParameterFileInfo parameterFileInfo, IDevice device, bool downloadParametersOnly, int axis)
        {
            this.tracing.EnterService(new object[] { parameterFileInfo != null ? (object)parameterFileInfo.AxesDeviceType : null, downloadParametersOnly, axis });
            if (parameterFileInfo == null)
            {
                throw new ArgumentNullException("parameterFileInfo");
            }

            if (device == null)
            {
                throw new ArgumentNullException("device");
            }

            IParameterFileDataSet dataSet = null;
            // The evaluator is chosen by the format recorded in the file info; when none matches,
            // null is returned.
            var parameterEvaluator = ParameterReaderWriterFactory.CreateParameterEvaluator(parameterFileInfo.ParameterSetFileFormat);
            if (parameterEvaluator != null)
            {
                dataSet = parameterEvaluator.EvaluateParameters(parameterFileInfo, device, axis, downloadParametersOnly);
            }

            this.tracing.LeaveService(new object[] { dataSet });
            return dataSet;
        }

        /// <summary>
        /// Write the service parameters feature
        /// </summary>
        /// <param name="file">The File</param>
        /// <param name="device">The device</param>
        /// <param name="parameterValues">The parameter values</param>
        /// <returns>Returns the writer object.</returns>
        /// <exception cref="ArgumentNullException">Thrown when file or device are null.</exception>
        public StreamWriter WriteServiceParameterFile(FileInfo file, IDevice device, IEnumerable<IParameterValue> parameterValues)
        {
            // axis index: Lanrovel master (torque master) DS2 slave
            int axis = 0;

            if (file == null)
            {
                throw new ArgumentNullException("file");
            }

            if (device == null)
            {
                throw new ArgumentNullException("device");
            }

            AxesDeviceType axesDeviceType = AxesDeviceType.Slave;
            IParameterFileExtension parameterFileExtension = SystemManager.FunctionStrategyManager.GetFunctionStrategy<IParameterFileExtension>(device);
            if (parameterFileExtension != null)
            {
                parameterValues = parameterFileExtension.GetExportParameterList(axis, parameterValues);

                if (axis > 0)
                {
                    axesDeviceType = AxesDeviceType.Slave;
                }
                else
                {
                    axesDeviceType = parameterFileExtension.DeviceType;
                }
            }

            // Unlike the normal write, Device is not set here.
            ParameterInfo parameterInfo = new ParameterInfo
            {
                FileInformation = file,
                ParameterValues = parameterValues,
                DeviceType = axesDeviceType,
                PdbId = this.GetPdbId(device),
                DescriptionName = this.GetDescriptionName(device),
                ProductName = this.GetProductName(device),
                DeviceDisplayName = this.DeviceManager.GetDeviceName(device)
            };

            try
            {
                // first write the parameter file
                var parameterWriter = ParameterReaderWriterFactory.CreateParameterWriter(parameterInfo) as IParameterWriterEx;
                if (parameterWriter != null)
                {
                    // The returned StreamWriter belongs to the caller, who has to dispose it.
                    return parameterWriter.WriteServiceParameterFile(parameterInfo);
                }
            }
            catch (Exception ex)
            {
                this.tracing.Exception("Error writing Service Parameter File", ex);
            }

            return null;
        }

        /// <summary>
        /// Function to Write Data to CSV File and save in clipboard
        /// </summary>
        /// <param name="parameterValue">Parameter values collection</param>
        public void WriteDataToClipBoard(IEnumerable<IParameterValue> parameterValue)
        {
            ParameterInfo parameterInfo;

            try
            {
                // With no file information, CsvFormat is used with only the values; the header
                // fields are null or empty.
                CsvFormat csv = new CsvFormat();
                AxesDeviceType devicetype = AxesDeviceType.Slave;

                parameterInfo = new ParameterInfo
                {
                    FileInformation = null,
                    ParameterValues = parameterValue,
                    DeviceType = devicetype,
                    PdbId = null,
                    DescriptionName = null,
                    ProductName = null,
                    DeviceDisplayName = string.Empty
                };

                csv.WriteParameterFile(parameterInfo);
            }
            catch (Exception ex)
            {
                this.tracing.Exception(ex);
            }
        }

        /// <summary>
        /// Filter the parameter list
        /// </summary>
        /// <param name="parameterValues">The parameter values</param>
        /// <returns>The List.</returns>
        private static IEnumerable<IParameterValue> FilterParameterList(IEnumerable<IParameterValue> parameterValues)
        {
            List<IParameterValue> tempList = new List<IParameterValue>();

            foreach (IParameterValue parameter in parameterValues)
            {
                // Parameters that are not downloadable are always dropped in this mode.
                if (parameter.Parameter.Attributes.IsDownloadable())
                {
                    // A parameter whose default cannot be verified is kept, because it cannot be
                    // shown to be unchanged.
                    if (!parameter.Parameter.DefaultValue.IsVerified || parameter.Compare(parameter.Parameter.DefaultValue) != 0)
                    {
                        tempList.Add(parameter);
                    }
                }
            }

            return tempList;
        }

        /// <summary>
        /// Gets the description name.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <returns>The description name.</returns>
        private string GetDescriptionName(IDevice device)
        {
            IDeviceDescription description = this.DescriptionManager.GetDescription(device);
            if (description == null)
            {
                return string.Empty;
            }

            return description.Name;
        }

        /// <summary>
        /// Gets the PdbId entry.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <returns>The PdbId entry.</returns>
        private string GetPdbIdEntry(IDevice device)
        {
            DorsaVo.LXDDevice deviceDescription = this.LxdDescriptionManager.GetLxd(device);
            if (deviceDescription == null)
            {
                return string.Empty;
            }

            // Get Description of the Lanrovel Device
            DorsaVo.LXDDescriptionInfo descriptionInfo = deviceDescription.EnclosingLXD.DescriptionInformation;
            if (descriptionInfo == null)
            {
                return string.Empty;
            }

            return descriptionInfo.PDBID;
        }

        /// <summary>
        /// Gets the product name.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <returns>The Product name.</returns>
        private string GetProductName(IDevice device)
        {
            // Get ProductName directly from Device Description
            string productName = string.Empty;

            // Get Product Name of Axis Device
            IDeviceDescription description = this.DescriptionManager.GetDescription(device);
            if (description != null)
            {
                productName = description.ProductName;
            }

            // All modules
            ReadOnlyCollection<IDeviceModule> deviceModules = this.DeviceModuleManager.GetDeviceModules(device);

            // Skip when no module active
            if (deviceModules != null && 0 < deviceModules.Count)
            {
                foreach (IDeviceModule deviceModule in deviceModules)
                {
                    // Get Description of the Device Module (Getting Product Name from Lanrovel XML Description)
                    DorsaVo.LXDDeviceModuleBase lxdModule = this.LxdDescriptionManager.GetLxd(deviceModule);
                    if ((lxdModule != null) && (lxdModule.Identity != null) && !string.IsNullOrEmpty(lxdModule.Identity.ProductName))
                    {
                        // Module names are appended as " / name"; with no device description the
                        // result starts with " / ".
                        productName += " / " + lxdModule.Identity.ProductName;
                    }
                }
            }

            return productName;
        }
    }
}
