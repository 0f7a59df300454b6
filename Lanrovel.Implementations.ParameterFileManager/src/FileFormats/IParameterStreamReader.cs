using System.IO;
using Lanrovel.Model.ParameterFileManager;

namespace Lanrovel.Implementations.ParameterFileManager.FileFormats
{
    /// <summary>
    /// Interface to parameter file reader which reads from streams
    /// </summary>
    ///<remarks>Mainly needed to parse archives</remarks>
    internal interface IParameterStreamReader
    {
        /// <summary>
        /// Read the specified parameter file
        /// </summary>
        /// <param name="stream">Parameter file stream</param>
        /// <param name="fileFormat">Format of the parameter file</param>
        /// <returns>Parameter file information</returns>
        IParameterFileInfo ReadParameterFileInfo(Stream stream, ParameterSetFileFormat fileFormat);
    }
}
