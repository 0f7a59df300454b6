using Engineering.ComponentModel.FunctionStrategies;
using Lanrovel.FunctionStrategies.Device;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;
using System;
using System.Collections.Generic;
using Lanrovel.Engineering;

namespace Lanrovel.AddIn.Devicei400.FunctionExtensions
{
    /// <summary>
    /// A function strategy to check the drive fault according to pervious
    /// device.
    /// Example: Widget DriveFaultWidget
    /// </summary>
    class DriveFaultFunctionStrategy : IDriveFaultStrategy, IFunctionStrategy
    {
        /// <summary>
        /// ReadDriveFaultState overwrites this from Context on every call, so a value set from
        /// outside is not kept.
        /// </summary>
        public IDevice Device { get; set; }

        #region IDriveFaultStrategy Members

        /// <summary>
        /// Gets a value indicating whether the drive fault state can be read.
        /// </summary>
        public bool HasDriveFaultState => true;

        /// <summary>
        /// Retrieves the current DriveFault state.
        /// </summary>
        /// <returns>Returns the current drive fault state </returns>
        public IDriveFaultResult ReadDriveFaultState()
        {
            // The factory sets only Context, so Device is derived from it here before the
            // parameter lookup.
            Device = Context as IDevice;
            var paraManager = SystemManager.GetService<IParameterManager>();
            // Index 0x6041 subindex 0 is read; the summary of GetDriveFaultState refers to it as
            // the status word, 24641.0 in decimal.
            var paraInt16 = paraManager.GetParameter(Device, new IndexId(0x6041, 0));
            var stateDic = new Dictionary<AxisSpecifier, DriveFaultState>();
            var state = DriveFaultState.NoError;

            // Check it only when the parameter is valid
            if (paraInt16 == null)
            {
                // When the parameter is missing, axis 1 is reported as NoError rather than as a
                // failure, so callers see no fault.
                stateDic.Add(AxisSpecifier.Axis1, state);
                return new DriveFaultStateResult(stateDic, null);
            }

            var parameterResult = paraManager.Read(paraInt16);

            if (parameterResult == null)
            {
                // A null read result is also reported as NoError, same as a missing parameter.
                stateDic.Add(AxisSpecifier.Axis1, state);
                return new DriveFaultStateResult(stateDic, null);
            }
            // Only axis 1 is ever filled, matching the single-drive device type used for parameter
            // files.
            stateDic.Add(AxisSpecifier.Axis1, GetDriveFaultState(parameterResult.ParameterValue.DeviceValue,
                parameterResult.ParameterValue.IsVerified));
            return new DriveFaultStateResult(stateDic, null);
        }

        /// <summary>
        /// Gets the Drive Fault State from the status word
        /// parameter 24641.0 > this is compatibel with C5 and C6 arrangement
        /// </summary>
        /// <param name="parameterValue"></param>
        /// <param name="isVerified"></param>
        /// <returns></returns>
        private DriveFaultState GetDriveFaultState(object parameterValue, bool isVerified)
        {
            // if the parameter is not valid
            if ((Convert.ToUInt16(parameterValue, CultureSettings.RegionalSettings) & 0x8) != 0 || isVerified == false)
            {
                // Bit 3 (mask 0x8) set, or an unverified value, gives UndefinedState; e.g. a word
                // of 0x0008 or 0x0027 is undefined, 0x0027 & 0x8 being 0 only when verified gives
                // Verified.
                return DriveFaultState.UndefinedState;
            }
            // If parameter valid, generate a drive fault error code with verified value
            return DriveFaultState.Verified;
        }

        /// <summary>
        /// Set by the factory to the device as IDevice, so a non-device context becomes null.
        /// </summary>
        public object Context { get; set; }
        #endregion
    }
}
