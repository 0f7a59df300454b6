/*
 * Resets a device error by writing the value 0 to the parameter with CodeId(43, 0) through the
 * parameter manager service. The reset succeeds only when the parameter exists and the write
 * reports no error; otherwise the result is false.
 */
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;
using System;

namespace Lanrovel.AddIn.Device9300.FunctionExtension
{
    internal class ResetErrorStrategy : FunctionStrategies.Device.IResetErrorFunctionStrategy
    {
        private readonly ITracing _tracing;
        public object Context { get; set; }

        public ResetErrorStrategy()
        {
            _tracing = SystemManager.GetTracing(this);
        }

        /// <summary>
        /// Returns 1 for any device.
        /// </summary>
        public int GetAxis(IDevice device)
        {
            return 1;
        }

        public bool ResetError(IDevice device, int axis)
        {
            var parameterManager = SystemManager.GetService<IParameterManager>();
            try
            {
                var codeParameter = parameterManager.GetParameter(device, new CodeId(43, 0)); //0x2B 43
                // If the device has no such parameter there is nothing to write, so this reports
                // failure without tracing.
                if (codeParameter == null)
                {
                    return false;
                }
                var parameterValue = parameterManager.CreateParameterValue(codeParameter, 0, null);
                var result = parameterManager.Write(parameterValue);
                // A write error is traced before returning false.
                if (result.HasError)
                {
                    _tracing.Error(result.Error.ToString());
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                // An exception from the lookup or the write is traced and turned into false, so
                // callers only ever get the boolean.
                _tracing.Exception("Reset error failed", ex);
                return false;
            }
        }
    }
}
