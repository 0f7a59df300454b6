using System.Collections.ObjectModel;

namespace Lanrovel.Oscilloscope2.Contracts.Model.Device
{
    /// <summary>
    /// An interface access methods regarding function blocks, e.g. required by the logic analyzer.
    /// </summary>
    public interface IFunctionBlockAccess
    {
        /// <summary>
        /// Provides access to the function block containing the logic analyzer.
        /// </summary>
        ReadOnlyCollection<int> UsedFunctionBlockIds { get; }
    }
}
