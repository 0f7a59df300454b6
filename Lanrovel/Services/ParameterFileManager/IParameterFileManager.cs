/*
 * Declares the service for parameter-set files. It writes a device's parameter values to a file,
 * optionally for one axis, in a write mode and against a reference device. It reads a file back
 * from a path, or from a stream of a given format, and evaluates what it read against a device. It
 * also gives an id and the axes type for a device and copies values to the clipboard.
 */
using System.Collections.Generic;
using System.IO;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.ParameterFileManager;

namespace Lanrovel.Services.ParameterFileManager
{
    /// <summary>
    /// Writes and reads the parameter-set files of devices.
    /// </summary>
    [Service]
    public interface IParameterFileManager
    {
        string GetPdbId(IDevice device);

        AxesDeviceType GetAxesDeviceType(IDevice device);

        bool IsBeckhoffFileFormatSupported(IDevice device);

        void WriteParameterFile(FileInfo file, IDevice device, IEnumerable<IParameterValue> parameterValues);

        void WriteParameterFile(FileInfo file, IDevice device, int axis, IEnumerable<IParameterValue> parameterValues);

        void WriteParameterFile(FileInfo file, IDevice device, int axis, ParameterSetWriteMode writeMode, IEnumerable<IParameterValue> parameterValues);

        /// <summary>
        /// The reference device and its values are passed beside the device's own values.
        /// </summary>
        void WriteParameterFile(FileInfo file, IDevice device, IDevice deviceRef, int axis, ParameterSetWriteMode writeMode, IEnumerable<IParameterValue> parameterValues, IEnumerable<IParameterValue> parameterValuesRef);

        IParameterFileInfo ReadParameterFile(FileInfo file);

        /// <summary>
        /// A stream has no file name to go by, so the format is passed in explicitly.
        /// </summary>
        IParameterFileInfo ReadParameterFile(Stream stream, ParameterSetFileFormat fileFormat);

        IParameterFileDataSet EvaluateParameterFile(IParameterFileInfo parameterFileInfo, IDevice device, bool downloadParametersOnly);

        IParameterFileDataSet EvaluateParameterFile(IParameterFileInfo parameterFileInfo, IDevice device, bool downloadParametersOnly, int axis);

        /// <summary>
        /// The returned StreamWriter belongs to the caller, who must dispose it to flush and close
        /// the file.
        /// </summary>
        StreamWriter WriteServiceParameterFile(FileInfo file, IDevice device, IEnumerable<IParameterValue> parameterValues);

        void WriteDataToClipBoard(IEnumerable<IParameterValue> parameterValue);
    }
}
