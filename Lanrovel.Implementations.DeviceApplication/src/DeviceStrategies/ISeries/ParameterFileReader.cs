/*
 * Turns a binary i-series parameter set file into parameter values of one device.
 * ParametersetFileiSeries yields raw index, subindex and data dumps, the parameter manager looks
 * up each parameter, and LdaDeviceStrategyi900.GetValue converts the bytes into a value.
 */
using System.Collections.Generic;
using System.IO;
using Lanrovel.Engineering;
using Lanrovel.Implementations.DeviceApplication.DeviceStrategies;
using Lanrovel.Implementations.DeviceApplication.DeviceStrategies.ISeries;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;

namespace Lanrovel.Services.DeviceApplication
{
    /// <summary>
    /// Reads the parameter values of an i-series binary parameter set file (PLC_0_0.pprm), the file the
    /// i900 device application strategy writes: entries without a parameter of the device are skipped.
    /// </summary>
    public static class ParameterFileReader
    {
        public static IEnumerable<IParameterValue> ReadParameterValues(string fileName, IDevice device)
        {
            using (var stream = File.OpenRead(fileName))
            {
                // The file can be closed on return because the result is already a filled list,
                // not a lazily read sequence.
                return ReadParameterValues(stream, device);
            }
        }

        public static IEnumerable<IParameterValue> ReadParameterValues(Stream stream, IDevice device)
        {
            var parameterManager = SystemManager.GetService<IParameterManager>();
            var parameterValues = new List<IParameterValue>();
            foreach (ParameterValueDump dump in new ParametersetFileiSeries().ReadParameterValues(stream))
            {
                IParameter parameter = parameterManager.GetParameter(device, new IndexId(dump.Index, dump.SubIndex));
                object value = parameter == null ? null : LdaDeviceStrategyi900.GetValue(parameter, dump.Data);
                // A dump is dropped when the device has no parameter at its index and subindex, or
                // when its bytes give no value; the file's order is kept.
                if (value != null)
                {
                    parameterValues.Add(parameterManager.CreateParameterValue(parameter, value, value));
                }
            }

            return parameterValues;
        }
    }
}
