/*
 * Reads and writes a device's name as the parameter with code 13, subindex 0, through the injected
 * parameter manager. Every member resolves the parameter again through GetDeviceNameParameter.
 * Failures return a Result carrying the device, a null or false value and an error text.
 */
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Device;
using Lanrovel.Services.Parameter;
using Lanrovel.SystemFacade;
using Lanrovel.SystemFacade.ProgramBinFileTransfer;
using Unity;

namespace Lanrovel.Engineering.StrategyLibrary.DeviceName
{
  [StrategyComponent]
  public class DeviceNameC13 : Strategies.Device.IDeviceName
  {
    #region Dependencies
    [Dependency]
    public IParameterManager ParameterManager
    { get; set; }
    #endregion

    #region IDeviceName Members
    public IDevice Device
    { get; set; }

    /// <summary>
    /// Does a fresh lookup on each get, so the answer follows whatever Device currently holds.
    /// </summary>
    public bool HasDeviceName
    {
      get
      {
        return GetDeviceNameParameter() != null;
      }
    }

    /// <summary>
    /// The checks stop at the first failure: missing parameter, null read result, error flag, then
    /// missing value. The dataSource is passed to Read unchanged, null included.
    /// </summary>
    public IResult<IDevice, string> ReadDeviceName(ParameterValueDataSource? dataSource)
    {
      IParameter parameter = GetDeviceNameParameter();
      if (parameter == null)
      {
        return new Result<IDevice, string>(this.Device, null, "Parameter not found");
      }

      IParameterResult result = this.ParameterManager.Read(parameter, dataSource);
      if (result == null)
      {
        return new Result<IDevice, string>(this.Device, null, "Reading parameter failed");
      }

      if (result.HasError)
      {
        return new Result<IDevice, string>(this.Device, null, result.Error);
      }

      if (null == result.ParameterValue)
      {
        return new Result<IDevice, string>(this.Device, null, "No value");
      }

      // Any value that is not a string becomes null, because of the as cast.
      return new Result<IDevice, string>(this.Device, result.ParameterValue.Value as string, result.Error);
    }

    public IResult<IDevice, bool> WriteDeviceName(string deviceName)
    {
      IParameter parameter = GetDeviceNameParameter();
      if (parameter == null)
      {
        return new Result<IDevice, bool>(this.Device, false, "Parameter not found");
      }

      // Writes the raw string with no parsing. A null name goes on to CreateParameterValue as it
      // is.
      IParameterValue value = this.ParameterManager.CreateParameterValue(parameter, deviceName, null);
      IParameterResult result = this.ParameterManager.Write(value);
      if (result == null)
      {
        return new Result<IDevice, bool>(this.Device, false, "Writing parameter failed");
      }
      if (result.HasError)
      {
        return new Result<IDevice, bool>(this.Device, false, result.Error);
      }

      // Success carries true and no error text. Any non-null write result with HasError false
      // counts as written.
      return new Result<IDevice, bool>(this.Device, true, null);
    }
    #endregion

    public IParameter GetDeviceNameParameter()
    {
      // Uses a CodeId where DeviceName0x2001 uses an IndexId. A null return here is what makes
      // HasDeviceName false.
      return this.ParameterManager.GetParameter(Device, new CodeId(13, 0));
    }
  }
}
