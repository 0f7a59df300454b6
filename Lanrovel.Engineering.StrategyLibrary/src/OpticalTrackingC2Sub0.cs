using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Strategies.Device;
using Lanrovel.SystemFacade.Parameter;
using Unity;

namespace Lanrovel.Engineering.StrategyLibrary
{
  /// <summary>
  /// Provides methods necessary for optical tracking based on code C2 sub 0.
  /// </summary>
  [StrategyComponent]
  [System.CLSCompliant(false)]
  public class OpticalTrackingC2Sub0 : IOpticalTracking, IDeviceStrategy
  {
    /// <summary>
    /// Gets or sets the communication object.
    /// </summary>
    [Dependency]
    public IParameterCommunication ParameterCommunication { get; set; }

    /// <summary>
    /// Gets or sets the LXD description manager.
    /// </summary>
    /// <value>The LXD description manager.</value>
    [Dependency]
    public Services.Device.ILxdDescriptionManager LxdDescriptionManager { get; set; }

    #region IOpticalTracking Members

    /// <summary>
    /// Gets a value indicating whether optical tracking is supported.
    /// </summary>
    /// <value>
    /// <c>true</c> if optical tracking is supported; otherwise, <c>false</c>.
    /// </value>
    public bool HasOpticalTracking
    {
      get
      {
        // Supported when selection 27 is offered in the select list of code 2.
        DorsaVo.LXDCode code = this.LxdDescriptionManager.GetLxd(this.Device).CodeList.GetCode(2);
        if (code != null && code.SelectList != null)
        {
          foreach (DorsaVo.LXDSelectText text in code.SelectList.SelectTexts)
          {
            if (string.Compare(text.Value, "27", System.StringComparison.OrdinalIgnoreCase) == 0)
            {
              return true;
            }
          }
        }

        return false;
      }
    }
    #endregion

    #region IDeviceStrategy Members

    /// <summary>
    /// Gets or sets the device.
    /// </summary>
    /// <value>The device.</value>
    public IDevice Device { get; set; }

    /// <summary>
    /// Starts the optical tracking.
    /// </summary>
    /// <param name="trackTime">The track time.</param>
    /// <returns>Null if no errors occurred, otherwise the error object.</returns>
    public object StartOpticalTracking(ushort trackTime)
    {
      // The track time is written first. The start command, value 27, is sent only if that write
      // succeeded.
      IResult<ParameterId, bool> writeTrackTimeResult = this.ParameterCommunication.WriteUShort(
        this.Device, new Model.Parameter.CodeId(182, 0), trackTime);

      if (writeTrackTimeResult.HasError == false)
      {
        writeTrackTimeResult = this.ParameterCommunication.WriteUInt(
          this.Device, new Model.Parameter.CodeId(2, 00), 27);
      }

      if (writeTrackTimeResult.HasError)
      {
        return writeTrackTimeResult.ErrorObject;
      }

      return null;
    }

    /// <summary>
    /// Stops the optical tracking.
    /// </summary>
    /// <returns>Null if no errors occurred, otherwise the error object.</returns>
    public object StopOpticalTracking()
    {
      // Writing 28 to code 2 stops the tracking.
      IResult<ParameterId, bool> activeControlRegisterResult =
        this.ParameterCommunication.WriteUInt(
        this.Device, new Model.Parameter.CodeId(2, 00), 28);

      if (activeControlRegisterResult.HasError)
      {
        return activeControlRegisterResult.ErrorObject;
      }

      return null;
    }

    /// <summary>
    /// Gets the actual time span value.
    /// </summary>
    /// <returns>The track time.</returns>
    public uint GetActualTimeSpanValue()
    {
      IResult<ParameterId, ushort> trackTimeResult =
        this.ParameterCommunication.ReadUShort(
        this.Device, new Model.Parameter.CodeId(182, 0));

      // Falls back to 10 when the read fails, so callers always get a value.
      if (trackTimeResult.HasError)
      {
        // default value
        return 10;
      }

      return trackTimeResult.ResultObject;
    }
    #endregion
  }
}
