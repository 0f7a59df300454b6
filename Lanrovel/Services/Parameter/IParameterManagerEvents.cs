using Lanrovel.Engineering;
using System;
using Lanrovel.Model.Parameter;

namespace Lanrovel.Services.Parameter
{
    /// <summary>
    /// The changes of parameter values that the parameter manager announces.
    /// </summary>
    [Service]
    public interface IParameterManagerEvents
    {
        event EventHandler<ParameterResultEventArgs> ParameterOnlineValueWritten;

        event EventHandler<ParameterResultEventArgs> ParameterOfflineValueChanged;
    }
}
