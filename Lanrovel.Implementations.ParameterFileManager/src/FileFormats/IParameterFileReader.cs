using System.IO;
using Lanrovel.Model.ParameterFileManager;

namespace Lanrovel.Implementations.ParameterFileManager.FileFormats
{
    /// <summary>
    /// Interface to parameter file reader
    /// </summary>
    internal interface IParameterFileReader
    {
        /// <summary>
        /// Read the specified parameter file
        /// </summary>
        /// <param name="file">Parameter file</param>
        /// <returns>Parameter file information</returns>
        IParameterFileInfo ReadParameterFileInfo(FileInfo file);
    }
}
