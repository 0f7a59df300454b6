using System;
using System.Collections.Generic;
using Lanrovel.AddIn.DeviceI900;
using Lanrovel.AddIn.DeviceI900Base;
using Lanrovel.Engineering;
using Lanrovel.FunctionStrategies.DeviceApplication;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;

namespace Lanrovel.AddIn.DeviceI900.FunctionExtensions
{
    /// <summary>
    /// Interface IDeviceApplicationTransfer
    /// Extends <see cref="IFunctionStrategy" />
    /// Device strategies for upload/download of device applications.
    /// <list type="bullet">
    /// <item>Allows adding specific options to the upload options form.</item>
    /// <item>Controls, at which time point download of device application takes place.</item>
    /// <item>Controls, whether download of device takes place.</item>
    /// </list>
    /// </summary>
    /// <seealso cref="Engineering.ComponentModel.FunctionStrategies.IFunctionStrategy" />
    internal class DeviceApplicationTransfer : IDeviceApplicationTransfer
    {
        private IParameterManager parameterManager;

        /// <summary>
        /// Gets or sets the context.
        /// </summary>
        public object Context
        {
            get;
            set;
        }

        /// <summary>
        /// Option name
        /// </summary>
        public string DeviceApplicationOptionName
        {
            get { return Strings.DeviceApplication; }
        }

        /// <summary>
        /// Gets or sets the export options control.
        /// </summary>
        public IExportOptionsControl ExportOptionsControl
        {
            get;
            set;
        }

        /// <summary>
        /// Determines whether safety control is available.
        /// </summary>
        /// <param name="device">Device</param>
        /// <returns>True, if safety control is available; otherwise false.</returns>
        public bool ContainsSafetyData(IDevice device)
        {
            var containsSafetyData = device.IsI900ExtendedSafety();
            return containsSafetyData;
        }

        /// <summary>
        /// Verifies safety data according to Parameter value <see cref="Parameterset"/>.
        /// If MinimumFirmwareVersion is greater than the device firmware version, an error message with information about the required firmware is shown.
        /// </summary>
        /// <param name="device">Device</param>
        /// <param name="parameterValues">Parameter values to be transferred.</param>
        /// <returns>True if operation succeeded; otherwise, false</returns>
        public IResult<bool> VerifySafetyData(IDevice device, IEnumerable<IParameterValue> parameterValues)
        {
            // Parameter sets without a version entry (8468/1) are accepted without reading the
            // device.
            var parameterSetVersion = this.GetParameterSetVersion(parameterValues);

            if (parameterSetVersion == null)
            {
                return new Result<bool>(true);
            }

            var firmwareVersion = this.GetFirmwareVersionFromDevice(device);

            if (firmwareVersion == null)
            {
                return new Result<bool>(false, Strings.ErrorReadSafetyFirmwareVersion);
            }

            // Only a firmware strictly older than the parameter set version fails; the message
            // shows major.minor only.
            return firmwareVersion < parameterSetVersion
                       ? new Result<bool>(false, string.Format(CultureSettings.InvariantSettings, Strings.ErrorSafetyParameterOptionInvalid, parameterSetVersion.ToString(2)))
                       : new Result<bool>(true);
        }

        private Version GetFirmwareVersionFromDevice(IDevice device)
        {
            const int firmwareVersionIndex = 8492;
            const int firmwareVersionSubIndex = 1;

            IParameter firmwareVer = this.ParameterManager.GetParameter(device, new IndexId(firmwareVersionIndex, firmwareVersionSubIndex));
            // Reads index 8492 subindex 1; the text must parse as a System.Version, otherwise the
            // result is treated like a failed read.
            IParameterResult paraResult = this.ParameterManager.Read(firmwareVer);

            if (paraResult == null || paraResult.HasError)
            {
                return null;
            }

            var version = Version.TryParse(paraResult.ParameterValue.ValueText, out Version firmwareVersion);

            return !version ? null : firmwareVersion;
        }

        private Version GetParameterSetVersion(IEnumerable<IParameterValue> parameterSet)
        {
            IParameterValue version = null;

            foreach (IParameterValue parameterValue in parameterSet)
            {
                // Only index/subindex addressed parameters can carry the version; the first 8468/1
                // entry wins.
                if (!(parameterValue.Parameter.Id is IndexId id))
                {
                    continue;
                }

                if (id.Index != 8468 || id.SubIndex != 1)
                {
                    continue;
                }

                version = parameterValue;
                break;
            }

            // No version included in the parameter set file
            if (version == null)
            {
                return null;
            }

            // Throws if the stored value is not convertible to an int; callers get the exception,
            // not a Result.
            var intValue = Convert.ToInt32(version.Value);

            // There was a mistake and so from the device is the version 10.03 instead of 10.3
            if (intValue == 1003)
            {
                intValue = 10003;
            }

            // Value is decoded as MMNNxx: the last two digits are dropped, then major and minor
            // are two digits each. Example: 100312 gives 1003, then major 10 and minor 3.
            int mmmm = (intValue / 100);

            int mm = (mmmm / 100);
            int nn = mmmm - (mm * 100);

            return new Version(mm, nn);
        }

        private IParameterManager ParameterManager => this.parameterManager ?? (this.parameterManager = SystemManager.GetService<IParameterManager>());
    }
}
