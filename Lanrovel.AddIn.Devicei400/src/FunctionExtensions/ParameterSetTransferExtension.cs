using Engineering.ComponentModel.FunctionStrategies;
using Lanrovel.FunctionExtensions.ParameterFileManager;
using Lanrovel.Model.Device;
using Lanrovel.Model.ParameterFileManager;
using Lanrovel.Model.Parameter;
using System.Collections.Generic;

namespace Lanrovel.AddIn.Devicei400.FunctionExtensions
{
    using ParameterValueList = IEnumerable<IParameterValue>;
    using ParameterValueDictionary = Dictionary<ParameterId, object>;

    /// <summary>
    /// Implementation of the IParameterFileExtension
    /// </summary>
    internal class ParameterSetTransferExtension : IParameterFileExtension
    {
        /// <summary>
        /// Gets or sets the context for the strategy.
        /// </summary>
        /// <value>
        /// The context for the strategy.
        /// </value>
        public object Context { get; set; }

        /// <summary>
        /// Gets the type of the device.
        /// </summary>
        /// <value>
        /// The type of the device.
        /// </value>
        public AxesDeviceType DeviceType => AxesDeviceType.SingleDrive;

        /// <summary>
        /// Gets a value indicating whether this extension support beckhoff file format.
        /// </summary>
        /// <value>
        ///   <c>true</c> if beckhoff file format supported; otherwise, <c>false</c>.
        /// </value>
        public bool SupportsBeckhoffFileFormat => true;

        /// <summary>
        /// Gets the export parameter list.
        /// </summary>
        /// <param name="axis">The axis.</param>
        /// <param name="parameterValues">The parameter values.</param>
        /// <returns></returns>
        public ParameterValueList GetExportParameterList(int axis, ParameterValueList parameterValues)
        {
            // Only axis 1 exists on this single-drive device; its values pass through unchanged.
            switch ((AxisSpecifier)axis)
            {
                case AxisSpecifier.Axis1:
                    return parameterValues;
            }
            
            // Any other axis number yields null, not an empty list, so callers must handle null
            // for axes beyond the first.
            return null;
        }

        /// <summary>
        /// Gets the import parameter list.
        /// </summary>
        /// <param name="axis">The axis.</param>
        /// <param name="parameterValues">The parameter values.</param>
        /// <returns></returns>
        public ParameterValueDictionary GetImportParameterList(int axis, ParameterValueDictionary parameterValues)
        {
            switch ((AxisSpecifier)axis)
            {
                case AxisSpecifier.Axis1:
                    return parameterValues;
            }
            
            // As with export, axes other than axis 1 give null.
            return null;
        }
    }
}
