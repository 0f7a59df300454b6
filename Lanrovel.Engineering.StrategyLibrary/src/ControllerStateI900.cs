using System;
using System.Globalization;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;
using Lanrovel.Strategies.Device;
using Lanrovel.SystemFacade.Parameter;
using Unity;

namespace Lanrovel.Engineering.StrategyLibrary
{
    /// <summary>
    ///     The i900 ControllerState strategy.
    /// </summary>
    [StrategyComponent]
    public class ControllerStateI900 : IControllerState
    {
        /// <summary>
        ///     Gets or sets the parameter communication.
        /// </summary>
        /// <value>
        ///     The parameter communication.
        /// </value>
        [Dependency]
        public IParameterCommunication ParameterCommunication { get; set; }

        /// <summary>
        ///     Gets or sets the parameter manager.
        /// </summary>
        /// <value>
        ///     The parameter manager.
        /// </value>
        [Dependency]
        public IParameterManager ParameterManager { get; set; }

        /// <summary>
        ///     Gets the device.
        /// </summary>
        /// <value>
        ///     The device.
        /// </value>
        public IDevice Device { get; set; }

        /// <summary>
        ///     Gets a value indicating whether this <see cref="IControllerState" /> has controller state.
        /// </summary>
        /// <value>
        ///     <c>true</c> if has controller state; otherwise, <c>false</c>.
        /// </value>
        public Boolean HasControllerState
        {
            get { return true; }
        }

        /// <summary>
        ///     Reads the state of the controller.
        /// </summary>
        /// <returns>
        ///     The state of the controller.
        /// </returns>
        public IControllerStateResult ReadControllerState()
        {
            ControllerState controllerState = default(ControllerState);

            // Index 24641 subindex 0 holds the state word; only bit 2 (mask 4) is evaluated below.
            IParameter parameter = ParameterManager.GetParameter(Device, new IndexId(24641, 0));
            if (parameter == null)
            {
                // A missing parameter yields the default state with no error object, so callers
                // cannot tell it from a failed read by error alone.
                return new ControllerStateResult(controllerState, null);
            }

            IParameterResult parameterResult = ParameterManager.Read(parameter);
            if (parameterResult == null)
            {
                return new ControllerStateResult(controllerState, null);
            }

            if (parameterResult.HasError)
            {
                // The default state is returned together with the read error; the state value is
                // not meaningful here.
                return new ControllerStateResult(controllerState, parameterResult.Error);
            }

            // Bit 2 set means inverter mode, clear means controller mode. Example: 0x0014 & 4 = 4
            // gives Inverter, 0x0010 & 4 = 0 gives Controller. Convert.ToUInt16 throws if the
            // device value does not fit 0..65535.
            if ((Convert.ToUInt16(parameterResult.ParameterValue.DeviceValue, CultureInfo.InvariantCulture) & 4) == 4)
            {
                controllerState = ControllerState.Inverter;
            }
            else
            {
                controllerState = ControllerState.Controller;
            }

            return new ControllerStateResult(controllerState);
        }

        /// <summary>
        ///     Sets the state of the controller.
        /// </summary>
        /// <param name="controllerState">State of the controller.</param>
        /// <returns>
        ///     The set state result.
        /// </returns>
        public IControllerStateResult SetControllerState(ControllerState controllerState)
        {
            // Inverter writes 52 and Controller writes 51 to index 0x2822 subindex 0; these values
            // are not the bit tested by the read.
            UInt32 value;
            if (controllerState == ControllerState.Inverter)
            {
                value = 52;
            }
            else if (controllerState == ControllerState.Controller)
            {
                value = 51;
            }
            else
            {
                // Any other state is reported back as requested without writing anything to the
                // device.
                return new ControllerStateResult(controllerState);
            }

            IResult<ParameterId, Boolean> result = ParameterCommunication.WriteUInt(Device, new IndexId(0x2822, 0),
                                                                                    value);
            if (result.HasError)
            {
                // On a write error the returned state is the default, not the requested one.
                return new ControllerStateResult(default(ControllerState), result.ErrorObject);
            }

            return new ControllerStateResult(controllerState);
        }
    }
}
