/*
 * Turns value changes of observed device codes into controller and application state
 * notifications. ParametersToObserve names the codes, and NotifyObservedValueChanged receives each
 * new value. The value is converted to a 16-bit unsigned number and one bit is tested. The
 * resulting state is passed, with the Device property as is, to a notification service that Unity
 * injects through [Dependency]. CodeObservationC150 handles only code 150, while
 * CodeObservationC150C155 also maps code 155 to an application state.
 */
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.SystemFacade.Device;
using Unity;

namespace Lanrovel.Engineering.StrategyLibrary
{
    using Lanrovel.Strategies.Device;
    using System.Collections.Generic;

    [StrategyComponent]
    public class CodeObservationC150 : IParameterObservation
    {
        [Dependency]
        public IControllerStateNotification ControllerStateNotification
        {
            get; set;
        }

        public IDevice Device
        {
            get;
            set;
        }

        /// <summary>
        /// A new list is built on every read, so a caller that changes the returned collection does
        /// not affect later reads.
        /// </summary>
        public ICollection<ParameterId> ParametersToObserve
        {
            get
            {
                return new List<ParameterId>
                {
                    new CodeId(150, 0)
                };
            }
        }

        public void NotifyObservedValueChanged(ParameterId parameterId, IParameterValue parameterValue)
        {
            // Ids that are not a CodeId, null included, are ignored and send no notification.
            var codeId = parameterId as CodeId;
            if (codeId == null)
            {
                return;
            }

            if (codeId.Code == 150)
            {
                // Only bit 7 (mask 128) matters: a value of 130 gives 130 & 128 = 128 and so
                // HoldRequest, while 127 gives 0 and so Ready. If DeviceValue cannot be converted
                // to UInt16, Convert throws before any notification is sent.
                ControllerState controllerState = (System.Convert.ToUInt16(parameterValue.DeviceValue,
                        CultureSettings.RegionalSettings) & 128) == 128
                        ? ControllerState.HoldRequest : ControllerState.Ready;

                ControllerStateNotification.NotifyControllerStateChanged(this.Device, controllerState);
            }
        }
    }

    /// <summary>
    /// Strategy for speedDrives to observe C150 and C155 for 
    /// Controller and Application state.
    /// </summary>
    [StrategyComponent]
    public class CodeObservationC150C155 : IParameterObservation
    {
        [Dependency]
        public IControllerStateNotification ControllerStateNotification
        {
            get; set;
        }

        [Dependency]
        public IApplicationStateNotification ApplicationStateNotification
        {
            get; set;
        }

        public IDevice Device
        {
            get;
            set;
        }

        public ICollection<ParameterId> ParametersToObserve
        {
            get
            {
                return new List<ParameterId>
                {
                    new CodeId(150, 0),
                    new CodeId(155, 0)
                };
            }
        }

        public void NotifyObservedValueChanged(ParameterId parameterId, IParameterValue parameterValue)
        {
            var codeId = parameterId as CodeId;
            if (codeId == null)
            {
                return;
            }

            // C150
            if (codeId.Code == 150)
            {
                ControllerState controllerState = (System.Convert.ToUInt16(parameterValue.DeviceValue,
                        CultureSettings.RegionalSettings) & 128) == 128
                        ? ControllerState.HoldRequest : ControllerState.Ready;

                ControllerStateNotification.NotifyControllerStateChanged(this.Device, controllerState);
            }

            // C155
            if (codeId.Code == 155)
            {
                // Bit 11 (mask 2048) selects Running: 2049 & 2048 = 2048 gives Running, while 4096
                // & 2048 = 0 gives Ready. The two checks are separate ifs, so any code other than
                // 150 or 155 produces no notification.
                ApplicationState applicationState = (System.Convert.ToUInt16(parameterValue.DeviceValue,
                                                        CultureSettings.RegionalSettings) & 2048) == 2048
                                                        ? ApplicationState.Running : ApplicationState.Ready;

                ApplicationStateNotification.NotifyApplicationStateChanged(this.Device, applicationState);
            }

        }
    }
}
