namespace Lanrovel.Model.Parameter
{
    using System;

    public class ParameterResultEventArgs : EventArgs
    {
        public ParameterResultEventArgs(IParameterResult parameterResult)
        {
            this.ParameterResult = parameterResult;
        }

        public IParameterResult ParameterResult { get; }
    }
}
