using System;
using System.Collections.Generic;
using Unity;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Strategies.Device;
using Lanrovel.SystemFacade.Device;

namespace Lanrovel.Engineering.StrategyLibrary
{
    /// <summary>
    /// Strategy to observe the state code bit of the device.
    /// </summary>
    [StrategyComponent]
    public class ControllerAndApplicationStateObservation : IParameterObservation
    {
        #region Injected dependencies

        /// <summary>
        /// Gets or sets the controller state notification service.
        /// </summary>
        /// <value>The state notification service.</value>
        [Dependency]
        public IControllerStateNotification ControllerStateNotification { get; set; }

        /// <summary>
        /// Gets or sets the application state notification service.
        /// </summary>
        /// <value>The state notification service.</value>
        [Dependency]
        public IApplicationStateNotification ApplicationStateNotification { get; set; }

        #endregion Injected dependencies

        #region IParameterObservation Members

        /// <summary>
        /// Gets or sets the device.
        /// </summary>
        /// <value>The device.</value>
        public IDevice Device { get; set; }

        /// <summary>
        /// Gets the parameters to observe.
        /// </summary>
        /// <value>The parameters to observe.</value>
        public ICollection<ParameterId> ParametersToObserve
        {
            get
            {
                // A new list is returned on every call.
                return new List<ParameterId>() { new CodeId(150, 0), new CodeId(2108, 0) };
            }
        }

        /// <summary>
        /// Notifies the observed value changed.
        /// </summary>
        /// <param name="parameterId">The parameter id.</param>
        /// <param name="parameterValue">The parameter value.</param>
        public void NotifyObservedValueChanged(ParameterId parameterId, IParameterValue parameterValue)
        {
            // Ids that are not CodeIds are ignored.
            CodeId codeId = parameterId as CodeId;
            if (codeId == null)
            {
                return;
            }

            if (codeId.Code == 150)
            {
                ControllerState controllerState;
                // Bit 0x0080 of code 150 set means Disabled. For example, 0x0081 gives Disabled
                // and 0x0001 gives Enabled. The conversion uses the regional culture settings.
                if ((Convert.ToUInt16(parameterValue.DeviceValue, CultureSettings.RegionalSettings) & 0x0080) == 0x0080)
                {
                    controllerState = ControllerState.Disabled;
                }
                else
                {
                    controllerState = ControllerState.Enabled;
                }

                // A notification is sent for every reported change of code 150, even when the
                // derived state is the same as before.
                ControllerStateNotification.NotifyControllerStateChanged(Device, controllerState);
            }

            if (codeId.Code == 2108)
            {
                ApplicationState applicationState = ApplicationState.Unknown;

                // Only 10000 and 20000 are recognised. Any other value still sends a notification,
                // with the state Unknown.
                switch (Convert.ToUInt32(parameterValue.DeviceValue, CultureSettings.RegionalSettings))
                {
                    case 10000: // Offline state
                        applicationState = ApplicationState.Offline;
                        break;
                    case 20000: // Online state
                        applicationState = ApplicationState.Online;
                        break;
                }

                ApplicationStateNotification.NotifyApplicationStateChanged(Device, applicationState);
            }
        }

        #endregion IParameterObservation Members
    }
}
