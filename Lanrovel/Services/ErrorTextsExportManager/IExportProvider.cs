using System.Collections.Generic;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;

namespace Lanrovel.Services.ErrorTextsExportManager
{
    /// <summary>
    /// Exports the error texts of devices into text files.
    /// </summary>
    [Service]
    public interface IExportProvider
    {
        bool WriteExportErrorFile(IEnumerable<IDevice> devices);
    }
}
