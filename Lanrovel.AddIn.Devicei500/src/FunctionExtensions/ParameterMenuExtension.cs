namespace Lanrovel.AddIn.Devicei500.FunctionExtensions
{
    using Engineering;
    using global::Engineering.ComponentModel.FunctionStrategies;
    using Lanrovel.FunctionExtensions.ParameterMenu;
    using Gui.ParameterToolbox;
    using Model.Device;
    using Model.Parameter;
    using Services.Device;
    using Services.Parameter;
    using static Gui.Deviceixxx.ParameterDialogs.Defines;

    /// <summary>
    /// i500 implementation of IParameterMenuExtension
    /// </summary>
    public class ParameterMenuExtension : IParameterMenuExtension
    {
        /// <summary>
        /// Gets or sets context device
        /// </summary>
        public object Context { get; set; }

        /// <summary>
        /// Gets a value indicating whether context is IPS Device
        /// </summary>
        public bool IsIpsDevice => true;

        /// <summary>
        /// Gets a value indicating whether root node is required
        /// </summary>
        public bool RootNodeRequired => true;

        /// <summary>
        /// Gets a value indicating whether sub menu is jalousie optimized
        /// </summary>
        public bool SubMenuJalousieOptimized => true;
    }
}
