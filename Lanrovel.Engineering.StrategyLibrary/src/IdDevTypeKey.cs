using System;
using Lanrovel.Model.Communication;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Device;
using Lanrovel.Strategies.Device;
using Lanrovel.SystemFacade.Communication;
using Unity;

namespace Lanrovel.Engineering.StrategyLibrary
{
  /// <summary>
  /// Performs controller device identification based on the
  /// controller firmware type key (code C0200)
  /// </summary>
  [StrategyComponent]
  public class IdDevTypeKey : IIdentification, IConnectionStrategy
  {
    /// <summary>
    /// Gets or sets the instance of the online identification to be used
    /// to identify the device during the identification procedure
    /// </summary>
    /// <value>The online identification to use.</value>
    [Dependency]
    public IOnlineIdentification OnlineIdentification { get; set; }

    /// <summary>
    /// Gets or sets the LXD description manager.
    /// </summary>
    /// <value>The LXD description manager.</value>
    [Dependency]
    public ILxdDescriptionManager LxdDescriptionManager { get; set; }

    #region IConnectionStrategy Members

    /// <summary>
    /// Sets the connection to be considered by the method.
    /// </summary>
    /// <value>The connection.</value>
    public IConnection Connection { get; set; }

    #endregion

    #region IDeviceStrategy Members

    /// <summary>
    /// Gets a value indicating whether the specified device description is compatible
    /// with the identification parameters.
    /// </summary>
    /// <param name="deviceDescription">The device description.</param>
    /// <returns>
    /// 	<c>true</c> if [is compatible] [the specified device description]; otherwise, <c>false</c>.
    /// </returns>
    public bool IsCompatible(IDeviceDescription deviceDescription)
    {
      // A null description can never match, so no online read is attempted.
      if (deviceDescription == null)
      {
        return false;
      }

      // read firmware type key online
      IResult<ParameterId, string> firmwareTypeKeyResult =
        this.OnlineIdentification.ReadString(this.Connection, new CodeId(200, 0));
      // Any failed read makes the device count as incompatible rather than raising an error.
      if (firmwareTypeKeyResult.HasError)
      {
        return false;
      }

      // read lanrovel firmware version online
      IResult<ParameterId, string> lanrovelFirmwareVersionResult =
        this.OnlineIdentification.ReadString(this.Connection, new CodeId(99, 0));
      if (lanrovelFirmwareVersionResult.HasError)
      {
        return false;
      }

      string firmwareTypeKeyOnline = firmwareTypeKeyResult.ResultObject;
      string lanrovelFirmwareVersionOnline = lanrovelFirmwareVersionResult.ResultObject;
      DorsaVo.LXD lxd =
        this.LxdDescriptionManager.GetLxd(deviceDescription);

      // The type key and version check runs before the pattern check, so the more costly code
      // reads happen only for candidates that already match.
      if (IdMethodLibrary.CheckFwTypeKeyAndVersion(
        firmwareTypeKeyOnline,
        lanrovelFirmwareVersionOnline,
        lxd) == false)
      {
        return false;
      }

      // Final gate: the device must also satisfy the code value patterns listed in the LXD
      // software identification.
      return IdMethodLibrary.CheckCodeValuePatterns(
        this.Connection,
        this.OnlineIdentification,
        lxd.Device.Identity.LanrovelSoftwareIdentification);
    }

    /// <summary>
    /// Reads the version number.
    /// </summary>
    /// <returns>
    /// The online version number or null if old version.
    /// <c>new Version(0,0)</c> if version code could be read but value is 0.0 or empty.
    /// </returns>
    public IResult<IConnection, Version> ReadSoftwareVersion()
    {
      // read software version
      IResult<ParameterId, string> firmwareResult =
        this.OnlineIdentification.ReadString(this.Connection, new CodeId(99, 0));
      // The connection is returned with the error so the caller can tell which device failed.
      if (firmwareResult.HasError)
      {
        return new Result<IConnection, Version>(this.Connection, null, firmwareResult.ErrorObject);
      }

      // The parsing rules for empty, zero and old version strings live in IdMethodLibrary; this
      // method only passes the string on.
      Version resultVersion = IdMethodLibrary.ParseOnlineVersionString(firmwareResult.ResultObject);

      return new Result<IConnection, Version>(this.Connection, resultVersion, null);
    }

    #endregion
  }
}
