/*
 * Carries out error resets on an i700 by writing to subindex 0 of a per-axis object: 0x2841 for
 * axis A and 0x3041 for axis B. 0x3041 is 0x2841 plus 0x800, the axis offset that
 * ParameterSetTransferExtension applies to the 0x2800–0x2FFF range. ResetError maps an axis number
 * to one or both objects, and WriteResetError performs the writes through IParameterManager. Every
 * failure is traced and turned into false.
 */
using Lanrovel.AddIn.DeviceI700Base;
using Lanrovel.Engineering;
using Lanrovel.FunctionStrategies.Device;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;
using System;
using Engineering.ComponentModel.FunctionStrategies;

namespace Lanrovel.AddIn.DeviceI700.FunctionExtensions
{
    class ResetErrorStrategy : IResetErrorFunctionStrategy
    {
        public object Context { get; set; }

        private readonly ITracing _tracing;
        readonly I700EncodedTypeEquator _i700EncodedTypeEquator = new I700EncodedTypeEquator();

        public ResetErrorStrategy()
        {
            // Tracing is bound to this instance once, at construction, and used by both methods.
            _tracing = SystemManager.GetTracing(this);
        }

        /// <summary>
        /// Returns the number of axes rather than a selected one: 1 for a single-axis device, 2 for
        /// a double-axis device.
        /// </summary>
        public int GetAxis(IDevice device)
        {
            return _i700EncodedTypeEquator.IsDoubleAxis(device) is false ? 1 : 2;
        }

        public bool ResetError(IDevice device, int axis)
        {
            try
            {
                switch (axis)
                {
                    // Axis 0 means every axis present; on a single-axis device only axis A is
                    // written.
                    case 0: // both axis
                        if (_i700EncodedTypeEquator.IsDoubleAxis(device))
                        {
                            _tracing.Debug("Reset error at Axis A");
                            // Both writes run before the results are combined, so axis B is still
                            // attempted when axis A fails.
                            var resetA = WriteResetError(device, 0x2841);
                            _tracing.Debug("Reset error at Axis B");
                            var resetB = WriteResetError(device, 0x3041);
                            
                            return resetA && resetB;
                        }
                        else
                        {
                            _tracing.Debug("Reset error at Axis A");
                            return WriteResetError(device, 0x2841);
                        }
                    case 1:
                        _tracing.Debug("Reset error at Axis A");
                        return WriteResetError(device, 0x2841);
                    case 2:
                        _tracing.Debug("Reset error at Axis B");
                        return WriteResetError(device, 0x3041);
                    // Axis numbers outside 0 to 2 write nothing.
                    default: return false;
                }
            }
            catch (Exception ex)
            {
                _tracing.Exception("Reset error failed", ex);
                return false;
            }
        }

        private bool WriteResetError(IDevice device, int index)
        {
            var parameterManager = SystemManager.GetService<IParameterManager>();

            try
            {
                var resetParameter = parameterManager.GetParameter(device, new IndexId(index, 0));
                // A device without this object gives false with no write and no trace.
                if (resetParameter == null)
                    return false;

                // Writes 0 and then 1 to the same object; the second write is skipped if the first
                // reports an error.
                var parameterValue = parameterManager.CreateParameterValue(resetParameter, (byte)0, null);
                var result = parameterManager.Write(parameterValue);
               
                if (result.HasError)
                {
                    _tracing.Error(result.Error.ToString());
                    return false;
                }

                parameterValue = parameterManager.CreateParameterValue(resetParameter, (byte)1, null);
                result = parameterManager.Write(parameterValue);
                if (result.HasError)
                {
                    _tracing.Error(result.Error.ToString());
                    return false;
                }

                return true;
            }
            catch (Exception e)
            {
                _tracing.Exception("Reset error failed", e);
                return false;
            }
        }
    }
}
