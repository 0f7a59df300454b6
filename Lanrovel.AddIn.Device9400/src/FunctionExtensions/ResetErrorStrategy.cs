/*
 * Resets device errors by writing the value 43 to code parameter 2/0 through the parameter
 * manager, tracing any write error or exception and reporting success as a bool. GetAxis reports
 * axis 1 for every device.
 */
using System;
using Lanrovel.Engineering;
using Engineering.ComponentModel.FunctionStrategies;
using Lanrovel.FunctionStrategies.Device;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;

#pragma warning disable 1591

namespace Lanrovel.AddIn.Device9400.FunctionExtensions
{
    internal class ResetErrorStrategy : IResetErrorFunctionStrategy
    {
        private readonly ITracing _tracing;

        public ResetErrorStrategy()
        {
            _tracing = SystemManager.GetTracing(this);
        }

        public object Context { get; set; }

        public int GetAxis(IDevice device)
        {
            return 1;
        }

        /// <summary>
        /// Returns false when the parameter is missing, the write reports an error, or anything
        /// throws, a missing parameter manager service included; only an error-free write returns
        /// true.
        /// </summary>
        public bool ResetError(IDevice device, int axis)
        {
            IParameterManager parameterManager = SystemManager.GetService<IParameterManager>();
            try
            {
                IParameter commandParameter = parameterManager.GetParameter(device, new CodeId(2, 0));
                if (commandParameter == null)
                    return false;

                IParameterValue parameterValue = parameterManager.CreateParameterValue(commandParameter, 43, null);
                IParameterResult result = parameterManager.Write(parameterValue);
                if (result.HasError)
                {
                    _tracing.Error(result.Error.ToString());
                    return false;
                }

                return true;
            }
            catch (Exception exception)
            {
                _tracing.Exception("Reset error failed", exception);
                return false;
            }
        }
    }
}
