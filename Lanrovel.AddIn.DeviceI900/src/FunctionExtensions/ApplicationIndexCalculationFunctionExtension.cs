/*
 * Maps an application index to a per-axis index by adding the axis number, so index 5 on axis 2
 * gives 7. Context is not used.
 */
using Lanrovel.Gui.ApplicationDialogs;

namespace Lanrovel.AddIn.DeviceI900.FunctionExtensions
{
    /// <inheritdoc cref="IApplicationIndexCalculationFunctionExtension" />
    public class ApplicationIndexCalculationFunctionExtension : IApplicationIndexCalculationFunctionExtension
    {
        /// <inheritdoc />
        public object Context { get; set; }

        /// <inheritdoc cref="IApplicationIndexCalculationFunctionExtension" />
        public int ApplicationIndexCalculation(int index, int axisNumber)
        {
            return index + axisNumber;
        }
    }
}
