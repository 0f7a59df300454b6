using System;
using Lanrovel.Engineering;
using Lanrovel.Model.Parameter;

namespace Lanrovel.Services.Parameter
{
    /// <summary>
    /// The parameter manager's change events.
    /// </summary>
    [Service]
    public interface IParameterManagerEvents
    {
        event EventHandler<ParameterResultEventArgs> ParameterOfflineValueChanged;
    }
}
