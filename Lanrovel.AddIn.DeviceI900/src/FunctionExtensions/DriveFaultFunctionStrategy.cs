/*
 * Reports whether a device's drive is in fault by reading its status word, object 0x6041 subindex
 * 0, through the parameter manager. The result always holds one entry, under the default
 * AxisSpecifier. Context must be set to the device before ReadDriveFaultState is called, because
 * that method copies it into Device.
 */
using System;
using Lanrovel.FunctionStrategies.Device;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;

namespace Lanrovel.AddIn.DeviceI900.FunctionExtensions
{
  /// <summary>
  /// Reads the drive fault state of the device.
  /// </summary>
  internal class DriveFaultFunctionStrategy : IDriveFaultStrategy
  {
    #region IDriveFaultStrategy Members

    /// <summary>
    /// Gets or sets the Context - the context of the command strategy.
    /// </summary>
    /// <value>The device.</value>
    public IDevice Device { get; set; }

    /// <summary>
    /// Gets or sets the Context - the context of the command strategy.
    /// </summary>
    /// <value>The device.</value>
    public object Context { get; set; }

    /// <summary>
    /// Returns if a drive can fault in this device type
    /// </summary>
    public bool HasDriveFaultState => true;

    /// <summary>
    /// Reads the drive fault state from the device
    /// </summary>
    public IDriveFaultResult ReadDriveFaultState()
    {
      // Parse context
      this.Device = Context as IDevice;

      var pm = SystemManager.GetService<IParameterManager>();
      // If Context is not an IDevice, Device is null here and is passed on unchecked.
      var parameter = pm.GetParameter(Device, new IndexId(0x6041, 0));
      var driveFaultState = new System.Collections.Generic.Dictionary<AxisSpecifier, DriveFaultState>();

      // When the parameter or a read result is missing, the axis gets default(DriveFaultState)
      // rather than an evaluated state.
      if (parameter == null)
      {
        driveFaultState.Add(default(AxisSpecifier), default(DriveFaultState));
        return new DriveFaultStateResult(driveFaultState, null);
      }

      // The read value and its verification flag are both used below, so a reply that is present
      // but unverified still reaches the evaluation.
      var result = pm.Read(parameter);

      if (result == null)
      {
        driveFaultState.Add(default(AxisSpecifier), default(DriveFaultState));
        return new DriveFaultStateResult(driveFaultState, null);
      }

      // Evaluate the status word
      driveFaultState.Add(default(AxisSpecifier), this.GetDriveFaultState(result.ParameterValue.DeviceValue, result.ParameterValue.IsVerified));
      // Every path returns a result with a null second argument.
      return new DriveFaultStateResult(driveFaultState, null);
    }

    /// <summary>
    /// Gets the status of the drive fault
    /// </summary>
    /// <param name="parameterValue">The value of the read parameter value.</param>
    /// <param name="isVerified">True if the verification status returned from the device is positive.</param>
    private DriveFaultState GetDriveFaultState(object parameterValue, bool isVerified)
    {
      // Check fault bit
      bool hasFault = (Convert.ToUInt16(parameterValue, CultureSettings.RegionalSettings) & (1 << 3)) != 0
                      || isVerified == false;

      // The state counts as a fault when bit 3 of the word is set or the device did not verify the
      // value. For example, 0x000F gives 0x000F & 0x0008 = 8, a fault, while 0x0007 is a fault
      // only if unverified. A value that does not fit a UInt16 makes Convert throw out of
      // ReadDriveFaultState.
      if (hasFault == true)
      {
        return DriveFaultState.DriveFault;
      }

      return DriveFaultState.NoDriveFault;
    }

    #endregion
  }
}
