/*
 * Reads and sets a device's application state. Reading fetches the string at CodeId 620 and maps
 * two exact texts to Running or Stopped, treating anything else as Undefined. Setting sends 512
 * for Running or 513 for Stopped through C18CommandIPC. Device and ParameterCommunication must be
 * set before either method is called.
 */
using Lanrovel.Engineering;
using Lanrovel.Engineering.StrategyLibrary;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.ErrorTexts;
using Lanrovel.Strategies.Device;
using Lanrovel.SystemFacade.Parameter;
using System;


#region PlcApplicationState

[StrategyComponent]
public class PlcApplicationState : Lanrovel.Strategies.Device.IApplicationState
{
  #region Properties
  #region Public Properties

  [Unity.Dependency]
  public IParameterCommunication ParameterCommunication { get; set; }

  [Unity.Dependency]
  public IErrorTextManager ErrorTextManager { get; set; }
  #endregion // Public Properties
  #region Implemented Properties of IDeviceStrategy

  public IDevice Device { get; set; }

  #endregion // Implemented Properties of IDeviceStrategy
  #region Implemented Properties of IApplicationState

  public ApplicationStateAccess HasApplicationState => ApplicationStateAccess.ReadWrite;

  #endregion // Implemented Properties of IApplicationState
  #endregion // Properties
  #region Methods
  #region Public Methods
  #region Implemented Methods of IApplicationState

  public IApplicationStateResult ReadApplicationState()
  {
    var state = ApplicationState.Undefined;
    // A read error yields Undefined along with the communication error object.
    var result = ParameterCommunication.ReadString(this.Device, new CodeId(620));
    if (result.HasError)
      return new ApplicationStateResult(state, result.ErrorObject);

    var appState = result.ResultObject;
    // Null or empty text also yields Undefined, and the text is passed as the second argument.
    if (string.IsNullOrEmpty(appState))
      return new ApplicationStateResult(state, result.ResultObject);

    // Matching is exact and case-sensitive. Unknown text yields Undefined without an error.
    switch (appState)
    {
      case "PLC_STATE_RUNNING":
        state = ApplicationState.Running;
        break;
      case "PLC_STATE_STOP":
        state = ApplicationState.Stopped;
        break;
      default:
        break;
    }
    return new ApplicationStateResult(state);
  }

  public IApplicationStateResult SetApplicationState(ApplicationState applicationState)
  {
    UInt16 state;
    // Any requested state other than Running or Stopped returns at once, echoing the request
    // without any device communication.
    if (applicationState == ApplicationState.Running)
      state = 512;
    else
      if (applicationState == ApplicationState.Stopped)
      state = 513;
    else
      return new ApplicationStateResult(applicationState);
    var command = new C18CommandIPC(Device, ParameterCommunication);
    // A failed command reports Undefined with the command's error object.
    if (false == command.Execute(state))
      return new ApplicationStateResult(ApplicationState.Undefined, command.ErrorObject);

    return new ApplicationStateResult(applicationState);

  }

  #endregion // Implemented Methods of IApplicationState
  #endregion // Public Methods
  #endregion // Methods
}

#endregion // PlcApplicationState
