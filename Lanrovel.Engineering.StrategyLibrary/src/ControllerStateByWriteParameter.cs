using Unity;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Strategies.Device;

namespace Lanrovel.Engineering.StrategyLibrary
{
    /// <summary>
    /// Strategy to change the state of the controller.
    /// </summary>
    [StrategyComponent]
    public class ControllerStateByWriteParameter : IControllerState
    {
        #region Dependencies

        /// <summary>
        /// Gets or sets the parameter communication dependency.
        /// </summary>
        [Dependency]
        public Lanrovel.SystemFacade.Parameter.IParameterCommunication ParameterCommunication { get; set; }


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

            // Bit 0x0080 of code 150 set means Disabled, the same rule the other strategies use
            // for code 150.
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
            if (controllerState == Lanrovel.Model.Device.ControllerState.Enabled)
            {
                // 0x2710 is 10000 in decimal, written as a UInt to code 40. Disabled writes 0.
                commandCode = 0x2710;
            }
            else if (controllerState == Lanrovel.Model.Device.ControllerState.Disabled)
            {
                commandCode = 0x0000;
            }
            else
            {
                // Any other state returns unchanged, with no error and no write.
                return new ControllerStateResult(controllerState, null);
            }

            var result = ParameterCommunication.WriteUInt(Device, new CodeId(40, 0), commandCode);

            if (result.HasError)
            {
                // On a failed write the state is reported as Unknown, together with the device
                // error.
                return new ControllerStateResult(Lanrovel.Model.Device.ControllerState.Unknown, result.ErrorObject);
            }

            return new ControllerStateResult(controllerState, null);
        }

        #endregion IControllerState Members
    }
}
