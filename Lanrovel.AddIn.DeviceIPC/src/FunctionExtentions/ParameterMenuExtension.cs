/*
 * Answers each parameter menu query with false, so no special menu handling is requested for this
 * device type; Context is stored but never read here.
 */
namespace Lanrovel.AddIn.DeviceIPC.FunctionExtentions
{
    using global::Engineering.ComponentModel.FunctionStrategies;
    using Lanrovel.FunctionExtensions.ParameterMenu;

    public class ParameterMenuExtension : IParameterMenuExtension
    {
        public object Context { get; set; }

        public bool IsIpsDevice
        {
            get { return false; }
        }

        public bool RootNodeRequired
        {
            get { return false; }
        }

        public bool SubMenuJalousieOptimized
        {
            get { return false; }
        }
    }
}
