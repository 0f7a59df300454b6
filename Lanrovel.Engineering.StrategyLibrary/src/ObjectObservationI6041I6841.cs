namespace Lanrovel.Engineering.StrategyLibrary
{
    using System;
    using System.Collections.Generic;
    using Unity;
    using Model.Device;
    using Model.Parameter;
    using Services.ErrorTexts;
    using Services.Parameter;
    using Strategies.Device;
    using SystemFacade.Device;
    using SystemFacade.Parameter;

    /// <summary>
    /// Reports STO and drive fault states for the Second and Third axes only, and does not send
    /// controller state or write-protection notifications. The write-protection dependency is
    /// injected but never used here.
    /// </summary>
    [StrategyComponent]
    public class ObjectObservationI6041I6841 : IParameterObservation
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
        public SystemFacade.WriteAccessProtection.IWriteAccessProtectionNotification WriteAccessProtectionNotification { get; set; }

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
                // 24641 is 0x6041, mapped to axis Second; 26689 is 0x6841, mapped to axis Third.
                return new List<ParameterId>
                {
                    new IndexId(24641),
                    new IndexId(26689)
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

            // Any subindex of 0x6041 reaches this branch.
            if (24641 == indexParameterId.Index)
            {
                // Handle STOState
                this.STOStateNotification.NotifySTOStateChanged(
                    this.Device,
                    new AxisSTOState
                    {
                        State = this.GetSTOState(parameterValue),
                        AxisSpecifier = AxisSpecifier.Second
                    });

                // Handle Drive Fault state
                this.DriveFaultNotification.NotifyDriveFaultStateChanged(
                    this.Device,
                    new AxisDriveFaultState
                    {
                        State = this.GetDriveFaultState(parameterValue),
                        AxisSpecifier = AxisSpecifier.Second
                    });
            }

            // This is a separate if rather than an else-if, but the two index values differ, so at
            // most one branch runs.
            if (26689 == indexParameterId.Index)
            {
                // Handle STOState
                this.STOStateNotification.NotifySTOStateChanged(
                    this.Device,
                    new AxisSTOState
                    {
                        State = this.GetSTOState(parameterValue),
                        AxisSpecifier = AxisSpecifier.Third
                    });

                // Handle Drive Fault state
                this.DriveFaultNotification.NotifyDriveFaultStateChanged(
                    this.Device,
                    new AxisDriveFaultState
                    {
                        State = this.GetDriveFaultState(parameterValue),
                        AxisSpecifier = AxisSpecifier.Third
                    });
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
