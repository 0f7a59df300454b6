using Unity;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;
using Lanrovel.Strategies.Device;

namespace Lanrovel.Engineering.StrategyLibrary
{
    /// <summary>
    /// Strategy to change the state of the controller.
    /// </summary>
    [StrategyComponent]
    public class ControllerStateI2822Sub1 : IControllerState
    {
        #region Dependencies

        /// <summary>
        /// Gets or sets the parameter manager dependency.
        /// </summary>
        [Dependency]
        public IParameterManager ParameterManager { get; set; }


        #endregion Dependencies

        #region IControllerState Members

        /// <summary>
        /// Gets the device.
        /// </summary>
        /// <value>The device.</value>
        public IDevice Device { get; set; }

        /// <summary>
        /// Gets an indicator that the device provides the requested function.
        /// </summary>
        /// <value>The value indicates the implementation of the function.</value>
        public bool HasControllerState
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Reads the controller state of the device.
        /// </summary>
        /// <returns>The controller state.</returns>
        public IControllerStateResult ReadControllerState()
        {
            ControllerState controllerState = ControllerState.Unknown;

            IParameterResult result;
            // A missing definition for index 0x6041, or a null read result, gives Unknown with no
            // error rather than a failure.
            IParameter parameter = ParameterManager.GetParameter(Device, new IndexId(0x6041, 0));
            if (parameter == null)
            {
                return new ControllerStateResult(controllerState, null);
            }

            result = ParameterManager.Read(parameter);
            if (result == null)
            {
                return new ControllerStateResult(controllerState, null);
            }

            if (result.HasError)
            {
                return new ControllerStateResult(controllerState, result.Error);
            }

            // Here a set bit 0x04 means Enabled, the reverse of the disable bit used on code 150
            // elsewhere. For example, 0x0027 gives Enabled and 0x0023 gives Disabled. The value is
            // converted with invariant culture.
            if ((System.Convert.ToUInt16(result.ParameterValue.DeviceValue, System.Globalization.CultureInfo.InvariantCulture) & 0x04) == 0x04)
            {
                controllerState = ControllerState.Enabled;
            }
            else
            {
                controllerState = ControllerState.Disabled;
            }

            return new ControllerStateResult(controllerState, null);
        }

        /// <summary>
        /// Sets the controller state to the device.
        /// </summary>
        /// <param name="controllerState">The controller state.</param>
        /// <returns>The result.</returns>
        public IControllerStateResult SetControllerState(ControllerState controllerState)
        {
            // map controller states to command code
            string value;
            if (controllerState == ControllerState.Enabled)
            {
                value = "1";
            }
            else if (controllerState == ControllerState.Disabled)
            {
                value = "0";
            }
            else
            {
                return new ControllerStateResult(controllerState, null);
            }

            // "1" or "0" is parsed against the definition of index 10274 subindex 1, so the
            // parameter's own type decides how the value is encoded.
            IParameter parameter = ParameterManager.GetParameter(Device, new IndexId(10274, 1));
            if (parameter == null)
            {
                // Each failure step reports Unknown together with its own error text.
                return new ControllerStateResult(ControllerState.Unknown, "Parameter not found");
            }

            IParseResult result = ParameterManager.Parse(parameter, value, System.Globalization.CultureInfo.InvariantCulture);
            if ((result == null) || (!result.Successful))
            {
                return new ControllerStateResult(ControllerState.Unknown, "Parsing parameter value failed");
            }

            IParameterResult writeResult = ParameterManager.Write(result.Value);
            if (writeResult == null)
            {
                return new ControllerStateResult(ControllerState.Unknown, "Writing parameter value failed");
            }

            if (writeResult.HasError)
            {
                return new ControllerStateResult(ControllerState.Unknown, writeResult.Error);
            }

            return new ControllerStateResult(controllerState, null);
        }

        #endregion IControllerState Members
    }
}
