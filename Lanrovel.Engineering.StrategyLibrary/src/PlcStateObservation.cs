/*
 * Watches CodeId 620 and forwards each change to the injected notification service. The device
 * value is turned into text and matched against the same two strings as the read path. The state
 * is then reported for Device as Running, Stopped or Undefined.
 */
using Lanrovel.Engineering;
using Lanrovel.Engineering.StrategyLibrary;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using System;
using System.Collections.Generic;
using System.Globalization;


#region PlcStateObservation

[StrategyComponent]
public class PlcStateObservation : Lanrovel.Strategies.Device.IParameterObservation
{
  #region Properties
  #region Public Properties

  [Unity.Dependency]
  public Lanrovel.SystemFacade.Device.IApplicationStateNotification ApplicationStateNotification { get; set; }

  #endregion // Public Properties
  #region Implemented Properties of IDeviceStrategy

  public IDevice Device { get; set; }

  #endregion // Implemented Properties of IDeviceStrategy
  #region Implemented Properties of IParameterObservation

  /// <summary>
  /// A new single-entry list is built on each get.
  /// </summary>
  public ICollection<ParameterId> ParametersToObserve
  {
    get
    {
      return new List<ParameterId>()
  {
    { new CodeId(620) },
  };
    }
  }

  #endregion // Implemented Properties of IParameterObservation
  #endregion // Properties
  #region Methods
  #region Public Methods
  #region Implemented Methods of IParameterObservation

  public void NotifyObservedValueChanged(ParameterId parameterId, IParameterValue parameterValue)
  {
    // Ids that are not a CodeId, and codes other than 620, are ignored without notifying.
    CodeId codeId = (parameterId as CodeId);
    if (codeId == null)
      return;

    if (codeId.Code == 620)
    {
      var appState = ApplicationState.Undefined;
      // A null device value converts to an empty string. That string, like any unmatched text,
      // still sends an Undefined notification.
      var valueString = Convert.ToString(parameterValue.DeviceValue, CultureInfo.InvariantCulture);
      switch (valueString)
      {
        case "PLC_STATE_RUNNING": appState = ApplicationState.Running; break;
        case "PLC_STATE_STOP": appState = ApplicationState.Stopped; break;
        default: break;
      }
      ApplicationStateNotification.NotifyApplicationStateChanged(Device, appState);
    }
  }

  #endregion // Implemented Methods of IParameterObservation
  #endregion // Public Methods
  #endregion // Methods
}

#endregion // PlcStateObservation
