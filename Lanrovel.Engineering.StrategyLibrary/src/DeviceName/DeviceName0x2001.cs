/*
 * Reads and writes a device's name as the parameter at index 0x2001, subindex 0, through the
 * injected parameter manager. HasDeviceName, ReadDeviceName and WriteDeviceName each look the
 * parameter up again through GetDeviceNameParameter, so Device and ParameterManager must be set
 * before any of them is called. Each failed step returns a Result with the device, a null or false
 * value and an error text.
 */
using System;
using System.Globalization;

using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Device;
using Lanrovel.SystemFacade;
using Lanrovel.SystemFacade.ProgramBinFileTransfer;
using Unity;

namespace Lanrovel.Engineering.StrategyLibrary.DeviceName
{
  [StrategyComponent]
  public class DeviceName0x2001 : Strategies.Device.IDeviceName
  {
    #region Dependencies

    [Dependency]
    public Services.Parameter.IParameterManager ParameterManager
    { get; set; }

    #endregion

    #region IDeviceName Members

    public IDevice Device
    { get; set; }

    public bool HasDeviceName
    {
      get { return (GetDeviceNameParameter() != null); }
    }

    /// <summary>
    /// The checks run in order: missing parameter, null read result, error flag, then missing
    /// value. The first failure gives a null name with its own error text.
    /// </summary>
    public IResult<IDevice, string> ReadDeviceName(ParameterValueDataSource? dataSource)
    {
      IParameter parameter = GetDeviceNameParameter();
      if (parameter == null)
      {
        return new Result<IDevice, string>(Device, null, "Parameter not found");
      }

      IParameterResult r = ParameterManager.Read(parameter, dataSource);
      if (r == null)
      {
        return new Result<IDevice, string>(Device, null, "Reading parameter failed");
      }

      if (r.HasError)
      {
        return new Result<IDevice, string>(Device, null, r.Error);
      }

      if (r.ParameterValue == null)
      {
        return new Result<IDevice, string>(Device, null, "No value");
      }

      // The value is converted to text rather than cast, so non-string values also give a name.
      // Convert.ToString returns an empty string for a null value.
      string s = Convert.ToString(r.ParameterValue.Value, CultureInfo.InvariantCulture);
      return new Result<IDevice, string>(Device, s, null);
    }

    public IResult<IDevice, bool> WriteDeviceName(string deviceName)
    {
      IParameter parameter = GetDeviceNameParameter();
      if (parameter == null)
      {
        return new Result<IDevice, bool>(Device, false, "Parameter not found");
      }

      // The name is parsed against the parameter type first. A failed parse stops before any write
      // to the device.
      IParseResult p = ParameterManager.Parse(parameter, deviceName, CultureInfo.InvariantCulture);
      if (p == null || !p.Successful)
      {
        return new Result<IDevice, bool>(Device, false, "Parsing parameter value failed");
      }

      // Writes the parsed value from the parse result, not the raw string, so the device gets a
      // value already matched to the parameter's type.
      IParameterResult r = ParameterManager.Write(p.Value);
      if (r == null)
      {
        return new Result<IDevice, bool>(Device, false, "Writing parameter failed");
      }

      if (r.HasError)
      {
        return new Result<IDevice, bool>(Device, false, r.Error);
      }

      return new Result<IDevice, bool>(Device, true, null);
    }

    #endregion

    /// <summary>
    /// A null return means the device has no parameter at this index. HasDeviceName turns that into
    /// false, and the read and write methods turn it into "Parameter not found".
    /// </summary>
    public IParameter GetDeviceNameParameter()
    {
      return ParameterManager.GetParameter(Device, new IndexId(0x2001, 0));
    }
  }
}
