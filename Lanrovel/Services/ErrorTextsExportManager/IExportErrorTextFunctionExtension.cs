using System.Collections.Generic;
using Engineering.ComponentModel.FunctionStrategies;
using Lanrovel.Model.Device;
using Lanrovel.Model.ErrorTextsExportManager;

namespace Lanrovel.Services.ErrorTextsExportManager
{
    /// <summary>
    /// The function extension of a device family that gives its error texts for the export, by
    /// section (the parameter that shows the error).
    /// </summary>
    public interface IExportErrorTextFunctionExtension : IFunctionStrategy
    {
        bool SupportsErrorTextsExport(IDevice device);

        Dictionary<string, List<ErrorTextData>> GetExportDataForErrorText();
    }
}
