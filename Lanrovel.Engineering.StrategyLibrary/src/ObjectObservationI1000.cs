using System.Collections.Generic;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Strategies.Device;

namespace Lanrovel.Engineering.StrategyLibrary
{
  /// <summary>
  /// Represents the strategy for observation of 0x1000 used by devices using the firmware
  /// of the new generation, e.g. i700, devices.
  /// </summary>
  [StrategyComponent]
  public class ObjectObservationI1000 : IParameterObservation, IDeviceStrategy
  {
    /// <summary>
    /// Only sub-index 0 of this object is observed.
    /// </summary>
    private const int ValueVendorSpecificObjects = 0x1000;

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
        // A new list is built on every read, so callers cannot change the set that is observed.
        return new List<ParameterId>
        {
          new IndexId(ValueVendorSpecificObjects, 0x00)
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
    }
  }
}
