/*
 * Resets a device error by writing the byte value 1 to code parameter 2, subcode 19, and reports
 * failures through tracing.
 */
using System;
using Lanrovel.Engineering;
using Lanrovel.FunctionStrategies.Device;
using Lanrovel.Model.Device;
using Lanrovel.Services.Parameter;

namespace Lanrovel.AddIn.Device8400.FunctionExtensions
{
    internal class ResetErrorStrategy : IResetErrorFunctionStrategy
    {
        private readonly ITracing _tracing;

        public object Context { get; set; }

        public ResetErrorStrategy()
        {
            _tracing = SystemManager.GetTracing(this);
        }

        /// <summary>
        /// Always reports axis 1, whatever device is passed.
        /// </summary>
        public int GetAxis(IDevice device)
        {
            return 1;
        }

        /// <summary>
        /// Returns true only when the write reports no error. A missing parameter gives false
        /// without tracing. Write errors and exceptions are traced and give false, including the
        /// exception raised when the service lookup returns null.
        /// </summary>
        public bool ResetError(IDevice device, int axis)
        {
            var codeParameterManager = SystemManager.GetService<ICodeParameterManager>();

            try
            {
                var errorReset = codeParameterManager.GetCodeParameter(device, 2, 19);
                if (errorReset == null)
                {
                    return false;
                }

                var errorResetValue = codeParameterManager.CreateParameterValue(errorReset, null, (byte)1);
                var result = codeParameterManager.Write(errorResetValue);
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
