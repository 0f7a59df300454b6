using System;
using System.Globalization;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;
using Lanrovel.Strategies.Device;
using Unity;

namespace Lanrovel.Engineering.StrategyLibrary
{
    /// <summary>
    ///     The I900 Release 0.8 controller state retriever for speed controller.
    /// </summary>
    [StrategyComponent]
    public class ControllerStateI900R08 : IControllerState
    {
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

            // Same state word and bit test as the i900 strategy; only reading is supported for
            // this release.
            IParameter parameter = ParameterManager.GetParameter(Device, new IndexId(24641, 0));
            if (parameter == null)
            {
                return new ControllerStateResult(controllerState, null);
            }

            IParameterResult parameterResult = ParameterManager.Read(parameter);
            if (parameterResult == null)
            {
                return new ControllerStateResult(controllerState, null);
            }

            if (parameterResult.HasError)
            {
                // A read error is passed on with the default state, which callers should ignore.
                return new ControllerStateResult(controllerState, parameterResult.Error);
            }

            // Bit 2 of the state word selects Inverter when set and Controller when clear.
            // Example: 6 & 4 = 4 gives Inverter.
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
            // not implemented
            return new ControllerStateResult(default(ControllerState));
        }
    }
}
