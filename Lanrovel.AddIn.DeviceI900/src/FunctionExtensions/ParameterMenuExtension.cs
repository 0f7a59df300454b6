using Lanrovel.Engineering;
using Lanrovel.FunctionExtensions.ParameterMenu;

namespace Lanrovel.AddIn.DeviceI900.FunctionExtensions
{
    /// <summary>
    /// For the device i900.
    /// </summary>
    public class ParameterMenuExtension : IParameterMenuExtension
    {
        /// <summary>
        /// Gets or sets the context for the parameter menu strategy.
        /// </summary>
        public object Context { get; set; }

        /// <summary>
        /// Gets a value indicating whether the device is a ips device (ips = ixx product series).
        /// </summary>
        /// <value>
        /// <c>true</c> if ips device; otherwise, <c>false</c>.
        /// </value>
        public bool IsIpsDevice
        {
            // Fixed for this device; it does not depend on Context.
            get { return true; }
        }

        /// <summary>
        /// Gets a value indicating whether the root menu is visible or not.
        /// </summary>
        /// <value>
        /// Returns <c>true</c> if the ROOT Menu Element is required. Otherwise returns <c>false</c>.
        /// </value>
        public bool RootNodeRequired
        {
            // Fixed for this device; the root menu element is always requested.
            get { return true; }
        }

        /// <summary>
        /// Gets a value indicating whether [sub menu jalousie optimized].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [sub menu jalousie optimized]; otherwise, <c>false</c>.
        /// </value>
        public bool SubMenuJalousieOptimized
        {
            // Fixed for this device; it does not depend on Context.
            get { return true; }
        }
    }
}
