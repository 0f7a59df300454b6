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
    public class ApplicationStateByValueCode : IApplicationState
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
            get
            {
                // Always reports the full range of function, without asking the device.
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

            // Code 2108 holds a whole value rather than a bit field, and only 10000 and 20000 are
            // recognised.
            var result = ParameterCommunication.ReadUInt(Device, new Lanrovel.Model.Parameter.CodeId(2108, 0));

            if (result.HasError)
            {
                return new ApplicationStateResult(applicationState, result.ErrorObject);
            }

            // Any other value, including 0, leaves the state Unknown and is still returned without
            // an error.
            switch (result.ResultObject)
            {
                case 10000:
                    applicationState = Lanrovel.Model.Device.ApplicationState.Offline;
                    break;
                case 20000:
                    applicationState = Lanrovel.Model.Device.ApplicationState.Online;
                    break;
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
            // map application states to code values
            uint bitField;
            // These are the same values the read side recognises, so a successful write reads back
            // as the requested state.
            if (applicationState == ApplicationState.Offline)
            {
                bitField = 10000;
            }
            else if (applicationState == ApplicationState.Online)
            {
                bitField = 20000;
            }
            else
            {
                // Unknown or any other state is echoed back with no error and without writing.
                return new ApplicationStateResult(applicationState, null);
            }

            var result = ParameterCommunication.WriteUInt(Device, new CodeId(2108, 0), bitField);

            if (result.HasError)
            {
                // On a failed write the requested state is still returned together with the error
                // object. Callers must check the error rather than the state.
                return new ApplicationStateResult(applicationState, result.ErrorObject);
            }

            return new ApplicationStateResult(applicationState, null);
        }

        #endregion IApplicationState Members
    }
}
