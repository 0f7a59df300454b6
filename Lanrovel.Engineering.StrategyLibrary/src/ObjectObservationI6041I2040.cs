namespace Lanrovel.Engineering.StrategyLibrary
{
    using System;
    using System.Collections.Generic;
    using Unity;
    using Model.Device;
    using Model.Parameter;
    using Model.WriteAccessProtection;
    using Services.ErrorTexts;
    using Services.Parameter;
    using Strategies.Device;
    using SystemFacade.Device;
    using SystemFacade.Parameter;
    using SystemFacade.WriteAccessProtection;

    /// <summary>
    ///     Class to update controller state
    /// </summary>
    /// <remarks>
    ///     This sseh strategy ist used for devices which uses SD Z420 Profile 402.
    /// </remarks>
    [StrategyComponent]
    public class ObjectObservationI6041I2040 : IParameterObservation
    {
        /// <summary>
        ///     Gets or sets SYstem Facade interface for notifications
        /// </summary>
        [Dependency]
        public IControllerStateNotification ControllerStateNotification { get; set; }

        /// <summary>
        ///     Gets or sets System Facade interface for STO state notofication
        /// </summary>
        [Dependency]
        public ISTOStateNotification STOStateNotification { get; set; }

        /// <summary>
        ///     Gets or sets System Facade interface for WriteAccessProtection notofication
        /// </summary>
        [Dependency]
        public IWriteAccessProtectionNotification WriteAccessProtectionNotification { get; set; }

        /// <summary>
        ///     Gets or sets System Facade interface for drive fault state notofication
        /// </summary>
        [Dependency]
        public IDriveFaultNotification DriveFaultNotification { get; set; }

        /// <summary>
        ///     Gets or sets device
        /// </summary>
        public IDevice Device { get; set; }

        /// <summary>
        ///     Gets collection of parameters to observe
        /// </summary>
        public ICollection<ParameterId> ParametersToObserve
        {
            get
            {
                // 24641 is 0x6041 and 8256 is 0x2040; only the index numbers of these entries are
                // compared when values are dispatched.
                return new List<ParameterId>
                {
                    new IndexId(24641),
                    new IndexId(8256)
                };
            }
        }

        /// <summary>
        ///     Statemachine for controller state
        /// </summary>
        /// <param name="parameterId"> Parameter Id.</param>
        /// <param name="parameterValue">Current parameter value.</param>
        public void NotifyObservedValueChanged(ParameterId parameterId, IParameterValue parameterValue)
        {
            var indexParameterId = parameterId as IndexId;

            if (null == indexParameterId)
            {
                return;
            }

            // Any subindex of 0x6041 is treated as the status word.
            if (24641 == indexParameterId.Index)
            {
                ControllerState controllerState;

                // Handle ControllerState
                if ((Convert.ToUInt16(parameterValue.DeviceValue, CultureSettings.RegionalSettings) & 4) == 4)
                {
                    // Controller STO
                    controllerState = ControllerState.ControllerSto;
                }
                else
                {
                    // Normal function
                    controllerState = ControllerState.Normal;
                }

                // The controller, STO and drive fault notifications are all derived from the same
                // status word, and they are sent in that order on every change.
                this.ControllerStateNotification.NotifyControllerStateChanged(
                    this.Device,
                    controllerState);

                // Handle STOState
                this.STOStateNotification.NotifySTOStateChanged(
                    this.Device,
                    new AxisSTOState
                    {
                        State = this.GetSTOState(parameterValue),
                        AxisSpecifier = AxisSpecifier.Main
                    });

                // Handle Drive Fault state
                this.DriveFaultNotification.NotifyDriveFaultStateChanged(
                    this.Device,
                    new AxisDriveFaultState
                    {
                        State = this.GetDriveFaultState(parameterValue),
                        AxisSpecifier = AxisSpecifier.Main
                    });
            }
            else if (8256 == indexParameterId.Index)
            {
                // Handle Write protection
                var writeProtectionState = WriteProtectionState.Unknown;

                // 8256 is 0x2040; any subindex of this index reaches this branch.
                ushort writeAccessProtectionState =
                    Convert.ToUInt16(parameterValue.DeviceValue, CultureSettings.RegionalSettings);
                // Bit 0 takes precedence over bit 1: for example, a value of 3 yields InBackup.
                // When neither bit is set the state stays Unknown.
                if ((writeAccessProtectionState & 0x1) == 0x1)
                {
                    writeProtectionState = WriteProtectionState.InBackup;
                }
                else if ((writeAccessProtectionState & 0x2) == 0x2)
                {
                    writeProtectionState = WriteProtectionState.Locked;
                }

                this.WriteAccessProtectionNotification.NotifyWriteProtectionStateChanged(
                    this.Device,
                    writeProtectionState);
            }
        }

        /// <summary>
        /// Returns STOActive only for a verified value with bit 15 clear; in every other case it
        /// returns Unknown.
        /// </summary>
        private STOState GetSTOState(IParameterValue parameterValue)
        {
            // The conversion runs before the verification check, so an unconvertible value throws
            // even when the result would be Unknown.
            ushort axisState = Convert.ToUInt16(parameterValue.DeviceValue, CultureSettings.RegionalSettings);

            if (!parameterValue.IsVerified)
            {
                // get buffer data - safe region must be triggered
                return STOState.Unknown;
            }

            if ((axisState & 0x8000) == 0)
            {
                return STOState.STOActive;
            }
            else
            {
                return STOState.Unknown;
            }
        }

        /// <summary>
        /// Bit 3 (mask 0x8) clear means no fault; when it is set the result is only Unknown.
        /// </summary>
        private DriveFaultState GetDriveFaultState(IParameterValue parameterValue)
        {
            if ((Convert.ToUInt16(parameterValue.DeviceValue, CultureSettings.RegionalSettings) & 0x8) == 0)
            {
                return DriveFaultState.NoFaultRepresented;
            }
            else
            {
                return DriveFaultState.Unknown;
            }
        }
    }
}
