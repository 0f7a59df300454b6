using Engineering.ComponentModel.FunctionStrategies;
using Lanrovel.Model.Device;

namespace Lanrovel.Gui.ApplicationDialogs
{
  /// <summary>
  /// Interface for the application specific index calculation extension.<BR/>
  /// The Axis number is used to calculate a specific parameter index which is used inside an application
  /// </summary>
  public interface IApplicationIndexCalculationFunctionExtension : IFunctionStrategy
  {
    /// <summary>
    /// Maps an axis-independent parameter index to the index used for the given axis; returns the
    /// resulting index.
    /// </summary>
    int ApplicationIndexCalculation ( int index, int axisNumber );
  }
}
