/*
 * Answers the parameter menu's questions with constants, so every qualifying device gets the same
 * menu layout.
 */
using Engineering.ComponentModel.FunctionStrategies;
using Lanrovel.FunctionExtensions.ParameterMenu;

namespace Lanrovel.AddIn.SliceIO.DeviceView.FunctionExtensions
{
    public class ParameterMenuExtension : IParameterMenuExtension
    {
        public object Context { get; set; }

        /// <summary>
        /// Each value is fixed and does not depend on Context.
        /// </summary>
        public bool IsIpsDevice
        {
            get { return false; }
        }

        public bool RootNodeRequired
        {
            get { return true; }
        }

        public bool SubMenuJalousieOptimized
        {
            get { return true; }
        }
    }
}
