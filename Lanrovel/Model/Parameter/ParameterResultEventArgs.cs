using System;

namespace Lanrovel.Model.Parameter
{
    /// <summary>
    /// Carries the result of a parameter access to the handlers of a parameter event.
    /// </summary>
    public class ParameterResultEventArgs : EventArgs
    {
        public ParameterResultEventArgs(IParameterResult parameterResult)
        {
            this.ParameterResult = parameterResult;
        }

        public IParameterResult ParameterResult { get; private set; }
    }
}
