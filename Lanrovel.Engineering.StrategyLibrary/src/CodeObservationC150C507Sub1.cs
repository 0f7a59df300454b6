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
      /// Strategy to observe the state and protection code bit of the device.
      /// </summary>
      [StrategyComponent]
      public class CodeObservationC150C507Sub1 : IParameterObservation
      {
            #region Injected dependencies

            /// <summary>
            /// Gets or sets the controller state notification service.
            /// </summary>
            /// <value>The state notification service.</value>
            [Dependency]
            public IControllerStateNotification ControllerStateNotification
            {
                get; set;
            }

            /// <summary>
            /// Gets or sets the protection state notification.
            /// </summary>
            /// <value>The protection state notification.</value>
            [Dependency]
            public Lanrovel.SystemFacade.Password.IProtectionStateNotification ProtectionStateNotification
            {
                get; set;
            }


            #endregion Injected dependencies

            #region IParameterObservation Members

            /// <summary>
            /// Gets or sets the device.
            /// </summary>
            /// <value>The device.</value>
            public IDevice Device
            {
                  get; set;
            }

            /// <summary>
            /// Gets the parameters to observe.
            /// </summary>
            /// <value>The parameters to observe.</value>
            public ICollection<ParameterId> ParametersToObserve
            {
                  get
                  {
                        // Subindex 1 of code 507 is registered, but the handler checks only the
                        // code number, not the subindex.
                        return new List<ParameterId>() { new CodeId(150, 0), new CodeId(507, 1) };
                  }
            }

            /// <summary>
            /// Notifies the observed value changed.
            /// </summary>
            /// <param name="parameterId">The parameter id.</param>
            /// <param name="parameterValue">The parameter value.</param>
            public void NotifyObservedValueChanged(ParameterId parameterId, IParameterValue parameterValue)
            {
                  CodeId codeId = parameterId as CodeId;
                  if (codeId == null)
                  {
                        return;
                  }

                  if (codeId.Code == 150)
                  {
                        ControllerState controllerState;
                        // Bit 0x0080 set means Disabled. For example, 0x0080 gives Disabled and
                        // 0x0000 gives Enabled.
                        if ((Convert.ToUInt16(parameterValue.DeviceValue, CultureSettings.RegionalSettings) & 0x0080) == 0x0080)
                        {
                              controllerState = ControllerState.Disabled;
                        }
                        else
                        {
                              controllerState = ControllerState.Enabled;
                        }

                        ControllerStateNotification.NotifyControllerStateChanged(Device, controllerState);
                        // Each call handles exactly one code and then returns.
                        return;
                  }

                  if (codeId.Code == 507)
                  {
                        Lanrovel.Model.Password.ProtectionState protectionState;
                        ushort protectionValue = Convert.ToUInt16(parameterValue.DeviceValue, CultureSettings.RegionalSettings);
                        // Any of the lowest three bits set means protection is enabled. For
                        // example, 0x0004 gives Enabled, while 0x0008 alone gives Disabled.
                        if (((protectionValue & 0x0001) != 0) || ((protectionValue & 0x0002) != 0) || ((protectionValue & 0x0004) != 0))
                        {
                              protectionState = Lanrovel.Model.Password.ProtectionState.Enabled;
                        }
                        else
                        {
                              protectionState = Lanrovel.Model.Password.ProtectionState.Disabled;
                        }

                        ProtectionStateNotification.NotifyProtectionStateChanged(Device, protectionState);
                        return;
                  }
            }
            #endregion IParameterObservation Members
      }
}
