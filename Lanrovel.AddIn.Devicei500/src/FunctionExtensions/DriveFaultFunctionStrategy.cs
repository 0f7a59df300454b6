/*
 * Reports the drive fault state of the device by reading one parameter through the parameter
 * manager and mapping its value to faulted or not faulted. The result always holds exactly one
 * entry, keyed by axis 0. A missing parameter or a failed read yields Unknown_Init. The device
 * comes from Context, which is copied into Device on each read.
 */
using Lanrovel.Engineering;
using Lanrovel.FunctionStrategies.Device;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;
using System;
using System.Collections.Generic;

namespace Lanrovel.AddIn.Devicei500.FunctionExtensions
{
    class DriveFaultFunctionStrategy : IDriveFaultStrategy
    {
        public IDevice Device { get; set; }
        public object Context { get; set; }

        public bool HasDriveFaultState => true;

        public IDriveFaultResult ReadDriveFaultState()
        {
            // Device is overwritten from Context on every call, so a value set directly beforehand
            // is replaced; a Context that is not an IDevice makes it null.
            this.Device = this.Context as IDevice;

            var parameterManager = SystemManager.GetService<IParameterManager>();

            var parameter = parameterManager.GetParameter(this.Device, new IndexId(0x6041, 0x00));

            var driveFaultStates = new Dictionary<AxisSpecifier, DriveFaultState>();
            if (parameter == null)
            {
                driveFaultStates.Add(0, DriveFaultState.Unknown_Init);
                return new DriveFaultStateResult(driveFaultStates, null);
            }

            var parameterResult = parameterManager.Read(parameter);

            if (parameterResult == null)
            {
                driveFaultStates.Add(0, DriveFaultState.Unknown_Init);
                return new DriveFaultStateResult(driveFaultStates, null);
            }

            driveFaultStates.Add(0, this.GetDriveFaultState(parameterResult.ParameterValue.DeviceValue, parameterResult.ParameterValue.IsVerified));
            return new DriveFaultStateResult(driveFaultStates, null);
        }

        /// <summary>
        /// Example: a verified value of 0x0027 has bit 3 clear and gives DriveNotFaulted. A value
        /// of 0x0008, or any unverified value, gives DriveFaulted.
        /// </summary>
        private DriveFaultState GetDriveFaultState(object parameterValue, bool isVerified)
        {
            // bit 3 in status word signalizes a fault, an unverified value is treated as fault as well
            if ((Convert.ToUInt16(parameterValue, CultureSettings.RegionalSettings) & (0x8)) != 0 || !isVerified)
            {
                return DriveFaultState.DriveFaulted;
            }

            return DriveFaultState.DriveNotFaulted;
        }
    }
}
