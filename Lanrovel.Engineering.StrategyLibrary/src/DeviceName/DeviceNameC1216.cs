/*
 * Reads and writes a device's name through the parameter at code 1216, subindex 0, of the Device
 * property, using the injected parameter manager. Device must be set before any member is used,
 * because every lookup goes through GetDeviceNameParameter. Both operations report failure as
 * error text in the returned result instead of throwing.
 */
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.SystemFacade;
using Lanrovel.SystemFacade.ProgramBinFileTransfer;
using Unity;

namespace Lanrovel.Engineering.StrategyLibrary.DeviceName
{
  [StrategyComponent]
  public class DeviceNameC1216 : Strategies.Device.IDeviceName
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
      // True only when the parameter manager resolves C1216/0 for the current Device; the lookup
      // is repeated on every call.
      get { return (GetDeviceNameParameter() != null); }
    }

    public IResult<IDevice, string> ReadDeviceName(ParameterValueDataSource? dataSource)
    {
      // The checks run in a fixed order (missing parameter, no result, result error, missing
      // value), and the first one that fails decides the error text.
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

      // A value that is not a string yields a null name, and any error text the read carried
      // without flagging HasError is passed along.
      return new Result<IDevice, string>(Device, r.ParameterValue.Value as string, r.Error);
    }

    public IResult<IDevice, bool> WriteDeviceName(string deviceName)
    {
      IParameter parameter = GetDeviceNameParameter();
      if (parameter == null)
      {
        return new Result<IDevice, bool>(Device, false, "Parameter not found");
      }

      // The name is wrapped into a value for the resolved parameter before the write; the third
      // argument is left null.
      IParameterValue value = ParameterManager.CreateParameterValue(parameter, deviceName, null);
      IParameterResult r = ParameterManager.Write(value);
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

    public IParameter GetDeviceNameParameter()
    {
      return ParameterManager.GetParameter(Device, new CodeId(1216, 0));
    }
  }
}
