/*
 * Exposes the device application's binary parameter set file to the parameter-value service: it
 * checks whether the file exists and reads parameter values from it, both through the device
 * application builder service. The file is copied into memory before parsing, and the Context
 * object is handed to the reader as the device.
 */
using System.Collections.Generic;
using System.IO;
using Lanrovel.Engineering;
using Lanrovel.FunctionStrategies.DeviceApplication;
using Lanrovel.Model.Device;
using Lanrovel.Model.DeviceApplication;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.DeviceApplication;

namespace Lanrovel.AddIn.DeviceI900.FunctionExtensions.DeviceApplicationFile
{
    public class DeviceApplicationParameterValues : IDeviceApplicationParameterValues
    {
        /// <summary>
        /// Both methods address the same fixed file name inside the device application.
        /// </summary>
        private const string ParameterSetFileName = "PLC_0_0.pprm";
        public object Context { get; set; }

        public bool BinaryParameterSetFileExists(IDeviceApplication deviceApplication)
        {
            var builder = SystemManager.GetService<IDeviceApplicationBuilder>();
            return builder.FileExists(deviceApplication, ParameterSetFileName);
        }

        public IEnumerable<IParameterValue> GetParameterValuesFromBinaryParameterSetFile(IDeviceApplication deviceApplication)
        {
            var builder = SystemManager.GetService<IDeviceApplicationBuilder>();
            using (Stream fileStream = builder.OpenFile(deviceApplication, ParameterSetFileName))
            {
                var deviceMemoryStream = new MemoryStream();
                // The whole file is buffered into a MemoryStream before the reader sees it, so the
                // file stream can be closed before parsing.
                fileStream.CopyTo(deviceMemoryStream);
                fileStream.Close();
                // Context is cast to IDevice; any other type of Context passes null to the reader.
                var parameterValues = ParameterFileReader.ReadParameterValues(deviceMemoryStream, Context as IDevice);
                deviceMemoryStream.Close();
                return parameterValues;
            }
        }
        
        /// <summary>
        /// Both download flags are constant true, whatever parameter group is defined.
        /// </summary>
        public bool DownloadDataAffectsCommunicationEvenIfParameterGroupIsUndefined
        {
            get { return true; }
        }

        public bool DownloadDataAffectsMotorEvenIfParameterGroupIsUndefined
        {
            get { return true; }
        }
    }
}
