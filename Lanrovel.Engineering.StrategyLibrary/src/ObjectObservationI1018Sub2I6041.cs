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
    public class ObjectObservationI1018Sub2I6041 : IParameterObservation
    {
        /// <summary>
        ///     Gets or sets SYstem Facade interface for notifications
        /// </summary>
        [Dependency]
        public IControllerStateNotification ControllerStateNotification { get; set; }

        /// <summary>
        ///     Gets or sets System Facade interface for Product Code notification
        /// </summary>
        [Dependency]
        public IProductCodeNotification ProductCodeNotification { get; set; }

        /// <summary>
        ///     Gets or sets System Facade interface for STO state notofication
        /// </summary>
        [Dependency]
        public ISTOStateNotification STOStateNotification { get; set; }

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
            // A new list is built on every read, so callers may modify the returned collection
            // without affecting later reads.
            get
            {
                return new List<ParameterId>
                {
                    new IndexId(4120, 2),
                    new IndexId(24641)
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
            // Only index-addressed parameters are handled; any other ParameterId kind is ignored
            // silently.
            var indexParameterId = parameterId as IndexId;

            if (null == indexParameterId)
            {
                return;
            }

            // 24641 is 0x6041; the subindex is not checked here, so every subindex of this index
            // lands in this branch.
            if (24641 == indexParameterId.Index)
            {
                // Bit 2 (mask 4) selects the controller state: set gives ControllerSto, clear
                // gives Normal.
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
            else if (4120 == indexParameterId.Index && 2 == indexParameterId.SubIndex)
            {
                // Handle ProductCode
                string productCode = null;
                // A null device value is passed on as a null product code rather than being
                // skipped, so subscribers also see the code being cleared.
                if (null != parameterValue.DeviceValue)
                {
                    productCode = parameterValue.DeviceValue.ToString();
                }

                // The product code is forwarded as text; this class does not parse it.
                this.ProductCodeNotification.NotifyProductCodeChanged(this.Device, productCode);
            }
        }

        /// <summary>
        /// Returns STOActive only for a verified value with bit 15 clear; in every other case it
        /// returns Unknown, never a "not active" state.
        /// </summary>
        private STOState GetSTOState(IParameterValue parameterValue)
        {
            // The conversion runs before the verification check, so an unconvertible value throws
            // even when the result would be Unknown.
            ushort axisState = Convert.ToUInt16(parameterValue.DeviceValue, CultureSettings.RegionalSettings);

            // Unverified values are treated as buffered data and never reported as STOActive.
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
        /// Bit 3 (mask 0x8) clear means no fault; when it is set the result is only Unknown, not a
        /// specific fault state.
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
