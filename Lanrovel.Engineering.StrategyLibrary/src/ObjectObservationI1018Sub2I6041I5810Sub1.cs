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

    /// <summary>
    ///     Class to update controller state
    /// </summary>
    /// <remarks>
    ///     This sseh strategy ist used for devices which uses SD Z420 Profile 402.
    /// </remarks>
    [StrategyComponent]
    public class ObjectObservationI1018Sub2I6041I5810Sub1 : IParameterObservation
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
        /// Receives the application state derived from index 0x5810 subindex 1.
        /// </summary>
        [Dependency]
        public IApplicationStateNotification ApplicationStateNotification { get; set; }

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
        /// Holds the last product code seen at 4120/2, so that later 0x5810 updates can check
        /// whether a device is attached. It stays null until the first product code arrives.
        /// </summary>
        private string LastProductCode { get; set; }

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
                // 0x5810/1 is observed alongside the product code and the status word; its
                // handling depends on LastProductCode being set beforehand.
                return new List<ParameterId>
                {
                    new IndexId(4120, 2),
                    new IndexId(24641),
                    new IndexId(0x5810, 1)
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

            // 24641 is 0x6041; the subindex is not checked, so any subindex of this index is
            // treated as the status word.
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
            else if (4120 == indexParameterId.Index && 2 == indexParameterId.SubIndex)
            {
                // Handle ProductCode
                string productCode = null;
                if (null != parameterValue.DeviceValue)
                {
                    productCode = parameterValue.DeviceValue.ToString();
                }

                // Stored before notifying so that the next 0x5810 update uses this code, even when
                // it is null.
                LastProductCode = productCode;

                this.ProductCodeNotification.NotifyProductCodeChanged(this.Device, productCode);
            }
            else if (0x5810 == indexParameterId.Index && 1 == indexParameterId.SubIndex)
            {
                // Handle available devices
                var deviceMode = ApplicationState.Invalid;
                // Only the value 1 maps to Operational; any other value leaves the state as
                // Invalid.
                if (Convert.ToUInt16(parameterValue.DeviceValue, CultureSettings.RegionalSettings) == 1)
                {
                    deviceMode = ApplicationState.Operational;
                }

                uint productCodeNumeric;

                // The TA check overrides Operational and Invalid. It runs only when the last
                // product code parses as an unsigned number; a null or non-numeric code skips it.
                if (uint.TryParse(LastProductCode, out productCodeNumeric) &&
                    SystemManager.GetService<Services.Device.IProductCode>().GetTANumberFromProductCode(productCodeNumeric) == 0)
                {
                    // No TA/device attached
                    deviceMode = ApplicationState.NoDevice;
                }

                this.ApplicationStateNotification.NotifyApplicationStateChanged(this.Device, deviceMode);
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
