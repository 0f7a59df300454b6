using System.IO;
using Lanrovel.Model.ParameterFileManager;

namespace Lanrovel.Implementations.ParameterFileManager.FileFormats
{
    /// <summary>
    /// Interface for writting parameter file
    /// </summary>
    internal interface IParameterWriter
    {
        /// <summary>
        /// Write the specified parameter file (type depends on implementation)
        /// </summary>
        /// <param name="paramInfo">Parameter file information</param>
        void WriteParameterFile(ParameterInfo paramInfo);
    }
    /// <summary>
    /// Interface for writting parameter file
    /// </summary>
    internal interface IParameterWriterEx : IParameterWriter
    {
        /// <summary>
        /// Writes the parameter file for the service mode export
        /// </summary>
        /// <param name="paramInfo">Parameter file information</param>
        /// <returns>Writer of the parameter file</returns>
        StreamWriter WriteServiceParameterFile(ParameterInfo paramInfo);
    }
}
