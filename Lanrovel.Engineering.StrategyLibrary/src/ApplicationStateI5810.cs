using Unity;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Device;
using Lanrovel.Services.ErrorTexts;
using Lanrovel.Strategies.Device;
using IApplicationState = Lanrovel.Strategies.Device.IApplicationState;

namespace Lanrovel.Engineering.StrategyLibrary
{
    /// <summary>
    /// Strategy to change the state of device.
    /// </summary>
    [StrategyComponent]
    public class ApplicationStateI5810 : IApplicationState
    {
        #region Dependencies

        /// <summary>
        /// Gets or sets the parameter communication dependency.
        /// </summary>
        [Dependency]
        public Lanrovel.SystemFacade.Parameter.IParameterCommunication ParameterCommunication { get; set; }

        /// <summary>
        /// Gets or sets the parameter manager dependency.
        /// </summary>
        [Dependency]
        public Lanrovel.Services.Parameter.IParameterManager ParameterManager { get; set; }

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
        public ApplicationStateAccess HasApplicationState
        {
            // Availability depends only on whether the device description defines index 22544
            // subindex 1. The device itself is not contacted here.
            get
            {
                if (ParameterManager.GetParameter(Device, new IndexId(    22544, 1)) == null)
                {
                    return ApplicationStateAccess.NotImplemented;
                }
                return ApplicationStateAccess.Implemented;
            }
        }

        /// <summary>
        /// Reads the application state of the device.
        /// </summary>
        /// <returns>The application state.</returns>
        public IApplicationStateResult ReadApplicationState()
        {
            // Unknown is the state reported whenever one of the reads below fails.
            ApplicationState applicationState = ApplicationState.Unknown;

            // check what kind of device (application) is connected
            var readResult = ParameterCommunication.ReadUInt(Device, new IndexId(4120, 2));

            // A failed product code read returns here, before the product code service is asked
            // for a TA number.
            if (readResult.HasError)
            {
                return new ApplicationStateResult(applicationState, readResult.ErrorObject);
            }

            uint taNumber = SystemManager.GetService<IProductCode>().GetTANumberFromProductCode(readResult.ResultObject);
            // A TA number of 0 is reported as LockState without reading 22544.1. The second read
            // happens only for a nonzero TA number.
            if (taNumber == 0)
            {
                // Operation lock mode
                return new ApplicationStateResult(ApplicationState.LockState, null);
            }

            // read 22544.1
            readResult = ParameterCommunication.ReadUInt(Device, new IndexId(22544, 1));
            if (readResult.HasError)
            {
                return new ApplicationStateResult(applicationState, readResult.ErrorObject);
            }

            // Only the exact value 1 means Offline. Any other value, such as 0 or 2, is reported
            // as Online.
            if (readResult.ResultObject == 1)
            {
                applicationState = ApplicationState.Offline;
            }
            else
            {
                applicationState = ApplicationState.Online;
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
            return ReadApplicationState();
        }

        #endregion IApplicationState Members
    }
}
