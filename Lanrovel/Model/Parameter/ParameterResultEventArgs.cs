using System;

namespace Lanrovel.Model.Parameter
{
    /// <summary>
    /// Carries the result of a parameter read or write.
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
