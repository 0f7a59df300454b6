using Unity;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.ErrorTexts;
using Lanrovel.Strategies.Device;

namespace Lanrovel.Engineering.StrategyLibrary
{
    /// <summary>
    /// Strategy to change the state of the controller.
    /// </summary>
    [StrategyComponent]
    public class ControllerStateC2 : IControllerState
    {
        #region Dependencies

        /// <summary>
        /// Gets or sets the parameter communication dependency.
        /// </summary>
        [Dependency]
        public Lanrovel.SystemFacade.Parameter.IParameterCommunication ParameterCommunication { get; set; }

        /// <summary>
        /// Gets or sets the error texts manager dependency.
        /// </summary>
        [Dependency]
        public IErrorTextManager ErrorTextManager { get; set; }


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
            // Always reports the function as available, without asking the device.
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Reads the controller state of the device.
        /// </summary>
        /// <returns>The controller state.</returns>
        public Lanrovel.Model.Device.IControllerStateResult ReadControllerState()
        {
            Lanrovel.Model.Device.ControllerState controllerState = Lanrovel.Model.Device.ControllerState.Unknown;

            var result = ParameterCommunication.ReadUShort(Device, new Lanrovel.Model.Parameter.CodeId(150, 0));

            if (result.HasError)
            {
                return new ControllerStateResult(controllerState, result.ErrorObject);
            }

            // Bit 0x0080 of code 150 set means Disabled. For example, 0x0090 gives Disabled and
            // 0x0010 gives Enabled.
            if ((result.ResultObject & 0x0080) == 0x0080)
            {
                controllerState = Lanrovel.Model.Device.ControllerState.Disabled;
            }
            else
            {
                controllerState = Lanrovel.Model.Device.ControllerState.Enabled;
            }

            return new ControllerStateResult(controllerState, null);
        }

        /// <summary>
        /// Sets the controller state to the device.
        /// </summary>
        /// <param name="controllerState">The controller state.</param>
        /// <returns>The result.</returns>
        public Lanrovel.Model.Device.IControllerStateResult SetControllerState(Lanrovel.Model.Device.ControllerState controllerState)
        {
            // map controller states to command code
            uint commandCode;
            // Enabled maps to command code 42 and Disabled to 41. Any other state returns
            // unchanged, with no error and nothing sent.
            if (controllerState == Lanrovel.Model.Device.ControllerState.Enabled)
            {
                commandCode = 42;
            }
            else if (controllerState == Lanrovel.Model.Device.ControllerState.Disabled)
            {
                commandCode = 41;
            }
            else
            {
                return new ControllerStateResult(controllerState, null);
            }

            C2Command9400 command = new C2Command9400(Device, ParameterCommunication);

            if (!command.Execute(commandCode, ErrorTextManager))
            {
                // On failure the state is reported as Unknown, since the device may not have
                // switched.
                return new ControllerStateResult(Lanrovel.Model.Device.ControllerState.Unknown, command.ErrorObject);
            }
            else
            {
                return new ControllerStateResult(controllerState, null);
            }
        }

        #endregion IControllerState Members
    }
}
