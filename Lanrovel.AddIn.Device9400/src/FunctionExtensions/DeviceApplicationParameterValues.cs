/*
 * Supplies parameter values for a device application from its binary parameter set file,
 * Par000.psf, which both methods locate through the IDeviceApplicationBuilder service. Callers can
 * test for the file with BinaryParameterSetFileExists before reading it. When Context holds an
 * IDevice, it is handed to the PSF file reader. The two download flags are fixed to true.
 */
using Lanrovel.AddIn.Device9400.DeviceFiles;
using Lanrovel.Engineering;
using Lanrovel.FunctionStrategies.DeviceApplication;
using Lanrovel.Model.Device;
using Lanrovel.Model.DeviceApplication;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.DeviceApplication;
using System.Collections.Generic;
using System.IO;

namespace Lanrovel.AddIn.Device9400.FunctionExtensions
{
    /// <summary>
    /// Device application parameter values default strategy.
    /// </summary>
    public class DeviceApplicationParameterValues : IDeviceApplicationParameterValues
    {
        #region Private Constants
        private const string ParameterSetFileName = "Par000.psf";
        #endregion Private Constants

        #region IdeviceApplicationParameterValues implementation

        /// <inheritdoc/>
        public object Context
        {
            get;
            set;
        }

        /// <inheritdoc />
        public bool BinaryParameterSetFileExists(IDeviceApplication deviceApplication)
        {
            return SystemManager.GetService<IDeviceApplicationBuilder>().FileExists(deviceApplication, ParameterSetFileName, FileType.Binary);
        }

        /// <inheritdoc />
        public IEnumerable<IParameterValue> GetParameterValuesFromBinaryParameterSetFile(IDeviceApplication deviceApplication)
        {
            // The stream and reader stay open only while the values are enumerated. All results
            // are copied into a list first, so the returned collection does not depend on the
            // closed stream.
            using (Stream stream = SystemManager.GetService<IDeviceApplicationBuilder>().OpenFile(deviceApplication, ParameterSetFileName, FileType.Binary))
            {
                IList<IParameterValue> parameterValues = new List<IParameterValue>();

                using (BinaryReader binaryReader = new BinaryReader(stream))
                {
                    PsfFileReader psfFileReader = new PsfFileReader();
                    // A Context that is not an IDevice is passed as null. Null entries and entries
                    // whose IsValid is false are dropped, so the result can be shorter than what
                    // the file holds, or empty.
                    foreach (IParameterValue value in psfFileReader.ReadLesParameterValues(binaryReader, this.Context as IDevice))
                    {
                        if (value != null && value.IsValid)
                        {
                            parameterValues.Add(value);
                        }
                    }

                    binaryReader.Close();
                }

                stream.Close();
                return parameterValues;
            }
        }

        /// <inheritdoc />
        public bool DownloadDataAffectsCommunicationEvenIfParameterGroupIsUndefined
        {
            get
            {
                return true;
            }
        }

        /// <inheritdoc />
        public bool DownloadDataAffectsMotorEvenIfParameterGroupIsUndefined
        {
            get
            {
                return true;
            }
        }
        #endregion IdeviceApplicationParameterValues implementation
    }
}
