using Unity;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.ErrorTexts;
using Lanrovel.Strategies.Device;

namespace Lanrovel.Engineering.StrategyLibrary
{
    /// <summary>
    /// Strategy to change the state of device.
    /// </summary>
    [StrategyComponent]
    public class ApplicationStateC2 : IApplicationState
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

        #region IApplicationState Members

        /// <summary>
        /// Gets the device.
        /// </summary>
        /// <value>The device.</value>
        public IDevice Device { get; set; }

        /// <summary>
        /// Gets an indicator that the device provides the requested function.
        /// </summary>
        /// <value>The value indicates the implementation of the function.</value>
        public Lanrovel.Model.Device.ApplicationStateAccess HasApplicationState
        {
            // Always reports the full range of function, without asking the device.
            get
            {
                return Lanrovel.Model.Device.ApplicationStateAccess.FullRangeOfFunction;
            }
        }

        /// <summary>
        /// Reads the application state of the device.
        /// </summary>
        /// <returns>The application state.</returns>
        public Lanrovel.Model.Device.IApplicationStateResult ReadApplicationState()
        {
            Lanrovel.Model.Device.ApplicationState applicationState = Lanrovel.Model.Device.ApplicationState.Unknown;

            var result = ParameterCommunication.ReadUShort(Device, new Lanrovel.Model.Parameter.CodeId(155, 0));

            if (result.HasError)
            {
                return new ApplicationStateResult(applicationState, result.ErrorObject);
            }

            // Only bit 0x0800 of code 155 decides the state, whatever the other bits hold. For
            // example, 0x0A00 gives Offline and 0x0200 gives Online.
            if ((result.ResultObject & 0x0800) == 0x0800)
            {
                applicationState = Lanrovel.Model.Device.ApplicationState.Offline;
            }
            else
            {
                applicationState = Lanrovel.Model.Device.ApplicationState.Online;
            }

            return new ApplicationStateResult(applicationState, null);
        }

        /// <summary>
        /// Sets the application state of the device.
        /// </summary>
        /// <param name="applicationState">The application state.</param>
        /// <returns>The result.</returns>
        public IApplicationStateResult SetApplicationState(ApplicationState applicationState)
        {
            // map application states to command code
            uint commandCode;
            // Offline maps to command code 31 and Online to 32. Any other requested state returns
            // at once with no error and nothing sent to the device.
            if (applicationState == ApplicationState.Offline)
            {
                commandCode = 31;
            }
            else if (applicationState == ApplicationState.Online)
            {
                commandCode = 32;
            }
            else
            {
                return new ApplicationStateResult(applicationState, null);
            }

            // A new command object is created per call, so its ErrorObject holds only this run's
            // failure.
            C2Command9400 command = new C2Command9400(Device, ParameterCommunication);

            if (!command.Execute(commandCode, ErrorTextManager))
            {
                // On failure the state is reported as Unknown rather than the requested one, since
                // the device may be in either state.
                return new ApplicationStateResult(ApplicationState.Unknown , command.ErrorObject);
            }
            else
            {
                return new ApplicationStateResult(applicationState, null);
            }
        }

        #endregion IApplicationState Members
    }
}
