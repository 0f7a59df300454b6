using System;
using System.Collections.Generic;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Strategies.Device;
using Lanrovel.SystemFacade.Device;
using Unity;

namespace Lanrovel.Engineering.StrategyLibrary
{
  /// <summary>
  /// Represents the strategy for observation of 0x6041 used by devices using the firmware
  /// of the new generation, e.g. i700, devices.
  /// </summary>
  [StrategyComponent]
  public class ObjectObservationI6041 : IParameterObservation, IDeviceStrategy
  {
    /// <summary>
    /// Sub-index 0 of this status word is observed. Each change updates both the STO state and the
    /// drive fault state.
    /// </summary>
    private const int VeidicationObjectDs402DriveStatusWord = 0x6041;

    /// <summary>
    /// Gets or sets the <see cref="IControllerStateNotification"/> instance.
    /// </summary>
    [Dependency]
    public IControllerStateNotification ControllerStateNotification { get; set; }

    /// <summary>
    /// Gets or sets the <see cref="ISTOStateNotification"/> instance.
    /// </summary>
    [Dependency]
    public ISTOStateNotification STOStateNotification { get; set; }

    /// <summary>
    /// Gets or sets the <see cref="IDriveFaultNotification"/> instance.
    /// </summary>
    [Dependency]
    public IDriveFaultNotification DriveFaultNotification { get; set; }

    /// <summary>
    /// Gets or sets the device.
    /// </summary>
    public IDevice Device { get; set; }

    /// <summary>
    /// Gets the collection of <see cref="ParameterId"/>s which should be observed.
    /// </summary>
    /// <remarks>These parameter are observed, i.e. the value of the parameter get changed, whenever the device reads out this value 
    /// from the controller. This is done during online coupling or a Go Online command. The user should be notified about the changed value.</remarks>
    public ICollection<ParameterId> ParametersToObserve
    {
      get
      {
        return new List<ParameterId>
        {
          new IndexId(VeidicationObjectDs402DriveStatusWord, 0x00)
        };
      }
    }

    /// <summary>
    /// Called when an observed value was changed.
    /// </summary>
    /// <param name="parameterId">The <see cref="ParameterId"/> of the observed parameter.</param>
    /// <param name="parameterValue">The <see cref="IParameterValue"/> which contains the new observed value.</param>
    public void NotifyObservedValueChanged(ParameterId parameterId, IParameterValue parameterValue)
    {
      var parameter = parameterId as IndexId;

      // Only index-based ids are handled. Any other kind of parameter id is ignored.
      if (parameter == null)
      {
        return;
      }

      switch (parameter.Index)
      {
        case VeidicationObjectDs402DriveStatusWord:
          // Both notifications use the default axis specifier, so the device is handled as a
          // single axis.
          STOStateNotification.NotifySTOStateChanged(this.Device, new AxisSTOState {State = GetSTOState(parameterValue), AxisSpecifier = default(AxisSpecifier)});
          DriveFaultNotification.NotifyDriveFaultStateChanged(this.Device, new AxisDriveFaultState { State = GetDriveFaultState(parameterValue), AxisSpecifier = default(AxisSpecifier) });
          break;
      }
    }

    private STOState GetSTOState(IParameterValue parameterValue)
    {
      const int axisBitSTO = 0x8000;
      // The value is converted before the verification check, so an unverified value must still be
      // convertible to a 16-bit value.
      var deviceValue = Convert.ToUInt16(parameterValue.DeviceValue, CultureSettings.RegionalSettings);

      if (!(parameterValue.IsVerified))
      {
        // An unverified read never reports STO as enabled.
        return STOState.CheckingIfStoHasBeenEnabled;
      }

      // STO counts as enabled only when bit 15 (0x8000) is clear. For example, 0x0237 gives
      // Enabled and 0x8237 does not.
      if ((deviceValue & axisBitSTO) == 0)
      {
        return STOState.Enabled;
      }

      return STOState.CheckingIfStoHasBeenEnabled;
    }

    private DriveFaultState GetDriveFaultState(IParameterValue parameterValue)
    {
      const int axisDriveFaultBit = 0x0008;
      var deviceValue = Convert.ToUInt16(parameterValue.DeviceValue, CultureSettings.RegionalSettings);

      // Bit 3 (0x0008) set means a drive fault is present. For example, 0x0008 gives Enabled and
      // 0x0000 gives Disabled.
      if ((deviceValue & axisDriveFaultBit) == 0)
      {
        return DriveFaultState.Disabled;
      }

      return DriveFaultState.Enabled;
    }
  }
}
