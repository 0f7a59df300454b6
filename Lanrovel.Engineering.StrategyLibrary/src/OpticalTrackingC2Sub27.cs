using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Strategies.Device;
using Lanrovel.SystemFacade.Parameter;
using Unity;

namespace Lanrovel.Engineering.StrategyLibrary
{
  /// <summary>
  /// Provides methods necessary for optical tracking based on code C2 sub 27.
  /// </summary>
  [StrategyComponent]
  [System.CLSCompliant(false)]
  public class OpticalTrackingC2Sub27 : IOpticalTracking, IDeviceStrategy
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
        // Needs both subcode 27 of code 2 and array code 181, since start and stop write to both.
        DorsaVo.LXDCode code = this.LxdDescriptionManager.GetLxd(this.Device).CodeList.GetCode(2);
        if (code != null && code.IsArrayCode)
        {
          foreach (DorsaVo.LXDSingleArraySubCode subCode in code.SubCodeArray.SubCodes)
          {
            if (subCode.Number == 27)
            {
              DorsaVo.LXDCode trackingCode =
                this.LxdDescriptionManager.GetLxd(this.Device).CodeList.GetCode(181);
              if (trackingCode != null && trackingCode.IsArrayCode)
              {
                return true;
              }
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
      // The result of the track time write is overwritten by the next line, so only a failure of
      // the start byte is reported.
      IResult<ParameterId, bool> writeTrackTimeResult = this.ParameterCommunication.WriteUShort(
        this.Device, new Model.Parameter.CodeId(181, 1), trackTime);

      writeTrackTimeResult = this.ParameterCommunication.WriteByte(
        this.Device, new Model.Parameter.CodeId(2, 27), 01);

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
      IResult<ParameterId, bool> activeControlRegisterResult =
        this.ParameterCommunication.WriteByte(
        this.Device, new Model.Parameter.CodeId(2, 27), 0);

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
        this.Device, new Model.Parameter.CodeId(181, 1));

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
