using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Lanrovel.Datalogger.Contracts.Adapters;
using Lanrovel.Datalogger.Contracts.Model;
using Lanrovel.Datalogger.Contracts.Model.DomainModel;
using Lanrovel.Datalogger.Contracts.Services;
using Lanrovel.Datalogger.Contracts.Session;
using Lanrovel.Datalogger.Contracts.Strategies;

namespace Lanrovel.Datalogger.Implementation.Services
{
    /// <summary>
    /// Each member resolves its adapter from the session on every call, so SetSession must have
    /// been called before any member is used, or Session is null.
    /// </summary>
    public class CommunicationService : SystemService, ICommunicationService
    {     

        #region ICommunicationService Members

        /// <summary>
        /// This method reads the complete parameter from the device.
        /// </summary>
        /// <param name="deviceDisplayName">device display name</param>
        /// <param name="deviceId">relative id of the device</param>
        /// <param name="deviceReferenceId">unique Id of the device</param>
        /// <param name="parameter">parameter to be read</param>
        /// <returns>Error Info</returns>
        public ErrorInfo ReadParameter(string deviceDisplayName, string deviceId, IDeviceIdentity deviceReferenceId, IParameter parameter)
        {
            // The adapter's error info is returned unchanged; this service adds no handling of its
            // own.
            return Session.GetAdapter<IDeviceCommunicationAdapter>()
                .ReadParameter(deviceDisplayName, deviceId, deviceReferenceId, parameter);
        }


        /// <summary>
        /// This method reads the complete parameter collection from the device.
        /// </summary>
        /// <param name="deviceDisplayName">device display name</param>
        /// <param name="deviceId">relative id of the device</param>
        /// <param name="deviceReferenceId">unique Id of the device</param>
        /// <param name="parameters">Parameter to be read</param>
        /// <returns>Error Info</returns>
        public Dictionary<IParameter, ErrorInfo> ReadParameters(string deviceDisplayName, string deviceId, IDeviceIdentity deviceReferenceId, ReadOnlyCollection<IParameter> parameters)
        {
            // Each parameter in the collection is keyed to its own error info, so one failing read
            // does not hide the results of the others.
            return Session.GetAdapter<IDeviceCommunicationAdapter>()
                .ReadParameters(deviceDisplayName, deviceId, deviceReferenceId, parameters);
        }       

        /// <summary>        
        /// This method sets the complete parameter to the device in the offline mode.
        /// </summary>
        /// <param name="deviceDisplayName">device display name</param>
        /// <param name="deviceId">relative id of the device</param>
        /// <param name="deviceReferenceId">unique Id of the device</param>
        /// <param name="parameters">Parameter to be set</param>
        public void SetParametersOffline(string deviceDisplayName, string deviceId, IDeviceIdentity deviceReferenceId, ReadOnlyCollection<IParameter> parameters)
        {
            // Nothing is returned here, so any failure shows up only as an exception from the
            // adapter.
            Session.GetAdapter<IDeviceCommunicationAdapter>()
                .SetParametersOffline(deviceDisplayName, deviceId, deviceReferenceId, parameters);
        }       

        #endregion

        /// <summary>
        /// This methods notify about the exceptions to end user
        /// </summary>
        /// <param name="message">Message to be shown</param>
        /// <param name="exception">Thrown exception</param>
        void ShowServiceMessage(string message, Exception exception)
        {
           
                // The exception service is looked up from the session rather than held, so
                // whichever one is registered at call time is used.
                IExceptionService exceptionService = Session.GetSystemService<IExceptionService>();             
                // When no exception service is registered the message is dropped silently instead
                // of throwing while reporting another error.
                if (exceptionService != null)
                    exceptionService.ShowDataloggerError(message,exception);
        
        }

    }
}
