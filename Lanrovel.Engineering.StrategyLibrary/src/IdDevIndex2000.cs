/*
 * Decides whether the device on Connection matches a device description by reading two identity
 * strings from object 0x2000, sub-indexes 5 and 4, and checking them against the description's LXD
 * data. The sub 4 string is reduced to a bare version number before comparison.
 * ReadSoftwareVersion uses the same read and reduction to return a Version. Connection and
 * OnlineIdentification must be set before either call, and both calls read from the device each
 * time.
 */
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
  /// Identification strategy implementation for IPOS[plus] V5 firmware.
  /// </summary>
  [StrategyComponent]
  public class IdDevIndex2000 : IIdentification, IConnectionStrategy
  {

    #region IIdentification Members

    /// <summary>
    /// Gets or sets the <see cref="IOnlineIdentification"/> instance.
    /// </summary>
    [Dependency]
    public IOnlineIdentification OnlineIdentification { get; set; }

    /// <summary>
    /// Gets or sets the <see cref="ILxdDescriptionManager"/> instance.
    /// </summary>
    [Dependency]
    public ILxdDescriptionManager LxdDescriptionManager { get; set; }

    #endregion

    #region IConnectionStrategy Members

    /// <summary>
    /// Gets or sets the communication connection.
    /// </summary>
    public IConnection Connection { get; set; }

    #endregion

    /// <summary>
    /// Determines whether a given device is compatible to a given device description.
    /// </summary>
    /// <param name="deviceDescription">The device description.</param>
    /// <returns><c>true</c> if the given device is compatible to the given device description.</returns>
    public bool IsCompatible(IDeviceDescription deviceDescription)
    {
      var tracing = SystemManager.GetTracing(this);

      // Without tracing the check returns false before touching the device; every later exit pairs
      // LeaveMethod with the returned value.
      if(null == tracing)
      {
        return false;
      }

      tracing.EnterMethod(deviceDescription);

      if (null == deviceDescription)
      {
        tracing.LeaveMethod(false);
        return false;
      }

      // Sub 5 is used unchanged as the firmware type key; any read error means not compatible.
      var deviceCodeAndVersionParameter = OnlineIdentification.ReadString(Connection, new IndexId(0x2000, 5));

      if (deviceCodeAndVersionParameter.HasError)
      {
        tracing.Debug("Reading 0x2000/5 failed.");
        tracing.LeaveMethod(false);
        return false;
      }

      tracing.Debug("Object 0x2000/5 read with value: {0}", deviceCodeAndVersionParameter.ResultObject);

      var fwTypeKey = deviceCodeAndVersionParameter.ResultObject;

      var deviceVersionParameter = OnlineIdentification.ReadString(Connection, new IndexId(0x2000, 4));

      if (deviceVersionParameter.HasError)
      {
        tracing.Debug("Reading 0x2000/4 failed.");
        tracing.LeaveMethod(false);
        return false;
      }

      tracing.Debug("Object 0x2000/4 read with value: {0}", deviceVersionParameter.ResultObject);

      var fwVersion = this.PrepareOnlineVersionString(deviceVersionParameter.ResultObject);
      tracing.Debug("Prepared online version string: {0}", fwVersion);

      var description = LxdDescriptionManager.GetLxd(deviceDescription);

      // Type key and version are checked first; the pattern check reads further objects over the
      // same connection only if that check passes.
      if (!IdMethodLibrary.CheckFwTypeKeyAndVersion(fwTypeKey, fwVersion, description))
      {
        tracing.Debug("Checking firmware type key and version result failed.");
        tracing.LeaveMethod(false);
        return false;
      }

      if (!IdMethodLibrary.CheckObjectValuePatterns(Connection, OnlineIdentification, description.Device.Identity.LanrovelSoftwareIdentification))
      {
        tracing.Debug("Object value patterns do not match.");
        tracing.LeaveMethod(false);
        return false;
      }

      tracing.LeaveMethod(true);
      return true;
    }

    /// <summary>
    /// Reads the version of a device firmware.
    /// </summary>
    public IResult<IConnection, Version> ReadSoftwareVersion()
    {
      // A read error is returned together with the connection and a null version instead of being
      // thrown.
      var deviceVersionParameter = OnlineIdentification.ReadString(Connection, new IndexId(0x2000, 4));

      if (deviceVersionParameter.HasError)
      {
        return new Result<IConnection, Version>(Connection, null, deviceVersionParameter.ErrorObject);
      }

      var device = IdMethodLibrary.ParseOnlineVersionString(this.PrepareOnlineVersionString(deviceVersionParameter.ResultObject));

      return new Result<IConnection, Version>(Connection, device, null);
    }

    /// <summary>
    /// Trims, drops one leading "V" or "v" and keeps the text before the first space, e.g. " V1.2.3
    /// COM" becomes "1.2.3"; a null raw value throws on Trim.
    /// </summary>
    private string PrepareOnlineVersionString(string rawValue)
    {
      var cleanedRawValue = rawValue.Trim();

      // remove leading V
      if (cleanedRawValue.StartsWith("V", StringComparison.OrdinalIgnoreCase))
      {
        cleanedRawValue = cleanedRawValue.Substring(1).Trim();
      }

      // remove com string
      return cleanedRawValue.Split(' ')[0].Trim();
    }
  }
}
