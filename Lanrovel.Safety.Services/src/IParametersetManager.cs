/*
 * Saves and loads parameter sets through streams and exports them to files in a chosen format. It
 * also verifies a parameter set file by path and computes checksums.
 */
using System.Collections.ObjectModel;
using System.IO;
using Lanrovel.Safety.Model;

namespace Lanrovel.Safety.Services
{
    public interface IParametersetManager
    {
        OperationResult Save(Stream stream, ReadOnlyCollection<IParameterValue> parameterset);

        OperationResult<IParametersetDump> Load(Stream stream);

        OperationResult Export(FileInfo fileInfo, ReadOnlyCollection<IParameterValue> parameterset, ExportFormat format);

        OperationResult VerifyParametersetFile(string filePath);

        Checksum CalculateChecksum(ReadOnlyCollection<IParameterValue> parameterValues);

        /// <summary>
        /// Validating stream data yields the Checksum wrapped in the result.
        /// </summary>
        OperationResult<Checksum> ValidateStreamData(Stream stream);
    }
}
