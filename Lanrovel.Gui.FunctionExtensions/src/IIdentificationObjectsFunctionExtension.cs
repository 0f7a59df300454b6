#region using directives

using Lanrovel.Engineering;
using Engineering.ComponentModel.FunctionStrategies;
using Lanrovel.Model.Parameter;
using System;

#endregion

namespace Lanrovel.Gui.FunctionExtensions
{
    /// <summary>
    /// The IIdentificationObjectsFunctionExtension interface provides the functionality to read parameters of communication device.
    /// </summary>
    public interface IIdentificationObjectsFunctionExtension : IFunctionStrategy
    {
        /// <summary>
        /// Reads the device's firmware version. The data source may be null, and the version comes
        /// back wrapped in an IResult.
        /// </summary>
        IResult<Version> ReadFirmwareVersion(ParameterValueDataSource? dataSource);
    }
}
