/*
 * Reads and sets a device's controller state through IParameterCommunication. Reading takes code
 * 150 and tests bit 7. Setting sends the value 1 or 0 for index 16 through a C2Command8400 built
 * on the same Device and communication service.
 */
namespace Lanrovel.Engineering.StrategyLibrary
{
    using Lanrovel.Model.Device;
    using Lanrovel.Model.Parameter;
    using Lanrovel.SystemFacade.Parameter;
    using Lanrovel.Strategies.Device;

    using Unity;

    [StrategyComponent]
    public class ControllerStateC2Sub16 : IControllerState
    {
        [Dependency]
        public IParameterCommunication ParameterCommunication
        {
            get; set;
        }

        public IDevice Device
        {
            get; set;
        }

        public bool HasControllerState
        {
            get { return true; }
        }

        public IControllerStateResult ReadControllerState()
        {
            ControllerState controllerState = ControllerState.Unknown;
            IResult<ParameterId, ushort> result = ParameterCommunication.ReadUShort(
                this.Device,
                new CodeId(150, 0));
            if (result.HasError)
            {
                return new ControllerStateResult(
                    controllerState,
                    result.ErrorObject);
            }

            // Mask 128 selects the state: a reading of 0x80 gives HoldRequest and 0x7F gives
            // Ready. A read error returns Unknown together with the read's error object.
            if ((result.ResultObject & 128) == 128)
            {
                controllerState = ControllerState.HoldRequest;
            }
            else
            {
                controllerState = ControllerState.Ready;
            }

            return new ControllerStateResult(
                controllerState,
                null);
        }

        public IControllerStateResult SetControllerState(ControllerState controllerState)
        {
            byte setValueC2_8400_0016;
            // Ready maps to 1 and HoldRequest to 0. Any other requested state comes back unchanged
            // with no error, and nothing is sent to the device.
            if (controllerState == ControllerState.Ready)
            {
                setValueC2_8400_0016 = 1;
            }
            else if (controllerState == ControllerState.HoldRequest)
            {
                setValueC2_8400_0016 = 0;
            }
            else
            {
                return new ControllerStateResult(
                    controllerState,
                    null);
            }

            // Send the control command
            var controlCommand = new C2Command8400(
                this.Device,
                this.ParameterCommunication);
            // On failure the result carries Unknown and the command's ErrorObject instead of the
            // requested state.
            if (!controlCommand.Execute(16, setValueC2_8400_0016))
            {
                return new ControllerStateResult(
                    ControllerState.Unknown,
                    controlCommand.ErrorObject);
            }

            return new ControllerStateResult(
                controllerState,
                null);
        }
    }
}
