#region
using Lanrovel.AddIn.DeviceI700Base;
using Lanrovel.Engineering;
using Lanrovel.FunctionStrategies.Device;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;
using System;
using System.Collections.Generic;
#endregion

namespace Lanrovel.AddIn.DeviceI700.FunctionExtensions
{
  /// <summary>
  /// DriveFaultFunctionStrategy.
  /// Reads the drive fault state of the device.
  /// </summary>
  internal class DriveFaultFunctionStrategy : IDriveFaultStrategy
  {
    #region Private members

    /// <summary>
    /// One shared equator per strategy instance decides whether the device has one or two axes.
    /// </summary>
    private readonly I700EncodedTypeEquator _i700EncodedTypeEquator = new I700EncodedTypeEquator();

    #endregion Private members

    #region Functions

    /// <summary>
    /// Determines whether [is double axis] [the specified device].
    /// </summary>
    /// <param name="device">The device.</param>
    /// <returns>
    ///   <c>true</c> if [is double axis] [the specified device]; otherwise, <c>false</c>.
    /// </returns>
    private bool IsDoubleAxis(IDevice device)
    {
      return _i700EncodedTypeEquator.IsDoubleAxis(device);
    }

    #endregion Functions

    #region Public Functions

    /// <summary>
    /// Gets the device
    /// </summary>
    public IDevice Device { get; set; }

    /// <summary>
    /// Gets the context
    /// </summary>
    public object Context { get; set; }

    /// <summary>
    /// Gets a value indicating whether the drive fault state is available
    /// </summary>
    public bool HasDriveFaultState
    {
      get { return true; }
    }

    /// <summary>
    /// Gets Drive Fault state
    /// </summary>
    /// <returns>command state</returns>
    public IDriveFaultResult ReadDriveFaultState()
    {
      // Device is always taken from Context here, so any value assigned to the Device property
      // beforehand is overwritten. If Context is not an IDevice, Device becomes null.
      Device = Context as IDevice;
      // The two-axis path reads a second status word at index 0x6841 and returns entries keyed
      // Axis1 and Axis2. The one-axis path returns a single SingleAxis entry.
      return IsDoubleAxis(Device) ? ReadDriveFaultStateDouble() : ReadDriveFaultStateSingle();
    }

    /// <summary>
    /// Read Drive Fault state for single axis device
    /// </summary>
    /// <returns></returns>
    private IDriveFaultResult ReadDriveFaultStateSingle()
    {
      var parameterManager = SystemManager.GetService<IParameterManager>();
      var parameter = parameterManager.GetParameter(Device, new IndexId(0x6041, 0));
      var dict = new Dictionary<AxisSpecifier, DriveFaultState>();

      // A missing parameter or a null read result yields a single Undefined entry instead of a
      // fault state.
      if (parameter == null)
      {
        dict.Add(AxisSpecifier.SingleAxis, DriveFaultState.Undefined);
        return new DriveFaultStateResult(dict);
      }

      var parameterResult = parameterManager.Read(parameter);

      if (parameterResult == null)
      {
        dict.Add(AxisSpecifier.SingleAxis, DriveFaultState.Undefined);
        return new DriveFaultStateResult(dict);
      }

      dict.Add(AxisSpecifier.SingleAxis,
        GetDriveFaultState(parameterResult.ParameterValue.DeviceValue, parameterResult.ParameterValue.IsVerified));
      return new DriveFaultStateResult(dict);
    }

    /// <summary>
    /// Read Drive Fault state for double axis device
    /// </summary>
    /// <returns></returns>
    private IDriveFaultResult ReadDriveFaultStateDouble()
    {
      var parameterManager = SystemManager.GetService<IParameterManager>();
      var parameter = parameterManager.GetParameter(Device, new IndexId(0x6041, 0));
      var dict = new Dictionary<AxisSpecifier, DriveFaultState>();

      // Any failed lookup or read on either axis returns one SingleAxis entry set to Undefined,
      // not per-axis entries.
      if (parameter == null)
      {
        dict.Add(AxisSpecifier.SingleAxis, DriveFaultState.Undefined);
        return new DriveFaultStateResult(dict);
      }

      var parameterResult = parameterManager.Read(parameter);

      if (parameterResult == null)
      {
        dict.Add(AxisSpecifier.SingleAxis, DriveFaultState.Undefined);
        return new DriveFaultStateResult(dict);
      }

      var parameterOfAxis2 = parameterManager.GetParameter(Device, new IndexId(0x6841, 0));

      if (parameterOfAxis2 == null)
      {
        dict.Add(AxisSpecifier.SingleAxis, DriveFaultState.Undefined);
        return new DriveFaultStateResult(dict);
      }

      var parameterResults = parameterManager.Read(parameterOfAxis2);

      if (parameterResults == null)
      {
        dict.Add(AxisSpecifier.SingleAxis, DriveFaultState.Undefined);
        return new DriveFaultStateResult(dict);
      }

      // This point is reached only when both reads succeeded, so the result holds exactly the
      // Axis1 and Axis2 entries.
      dict = new Dictionary<AxisSpecifier, DriveFaultState>();
      dict.Add(AxisSpecifier.Axis1,
        GetDriveFaultState(parameterResult.ParameterValue.DeviceValue, parameterResult.ParameterValue.IsVerified));

      dict.Add(AxisSpecifier.Axis2,
        GetDriveFaultState(parameterResults.ParameterValue.DeviceValue, parameterResults.ParameterValue.IsVerified));
      return new DriveFaultStateResult(dict);
    }

    /// <summary>
    /// Determines the drive fault state from the status word.
    /// Bit 3 of the status word signals a fault.
    /// </summary>
    /// <param name="parameterValue">status word</param>
    /// <param name="isVerified">True if the value is verified, otherwise false</param>
    /// <returns>the drive fault state</returns>
    private DriveFaultState GetDriveFaultState(object parameterValue, bool isVerified)
    {
      // Status word bit 3 (value 8).
      const ushort controlFaultMask = 0x8; // (1 << 3)  ;

      // For example, 0x0237 & 0x8 = 0, which gives Ready, while 0x0208 & 0x8 = 8, which gives
      // Not_Ready. An unverified value counts as Not_Ready whatever its bits are. Convert.ToUInt16
      // throws for values outside 0..65535.
      if ((Convert.ToUInt16(parameterValue, CultureSettings.RegionalSettings) & controlFaultMask) != 0 ||
          !isVerified)
      {
        return DriveFaultState.Not_Ready;
      }

      return DriveFaultState.Ready;
    }

    #endregion
  }
}
