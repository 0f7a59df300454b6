namespace Lanrovel.AddIn.Devicei500.FunctionExtensions
{
    using System;
    using System.Collections.Generic;
    using global::Engineering.ComponentModel.FunctionStrategies;
    using Lanrovel.FunctionExtensions.ParameterFileManager;
    using Gui.ParameterToolbox;
    using Services.Parameter;
    using SystemFacade.FactorySettings;
    using SystemFacade.ParameterSetTransfer;
    using Services.ParameterSetTransfer;
    using Strategies.ParameterSetTransfer;

    /// <summary>
    /// The i500 implementation of the type IParameterFileExtension
    /// </summary>
    internal class ParameterSetTransferExtension : IParameterFileExtension
    {
        /// <summary>
        /// Gets or sets Context
        /// </summary>
        public object Context { get; set; }

        /// <summary>
        /// Gets type of Device
        /// </summary>
        public Model.ParameterFileManager.AxesDeviceType DeviceType => Model.ParameterFileManager.AxesDeviceType.Single;

        /// <summary>
        /// Gets a value indicating whether Beckhoff file format is supported
        /// </summary>
        public bool SupportsBeckhoffFileFormat => true;

        /// <summary>
        ///Gets Export Parameter list
        /// </summary>
        /// <param name="axis">axis if having axis (e.g. ips) pass 0 if devicei500</param>
        /// <param name="parameterValues">List of parameter value read on device</param>
        /// <returns>exports all parameters</returns>
        public IEnumerable<Model.Parameter.IParameterValue> GetExportParameterList(int axis, IEnumerable<Model.Parameter.IParameterValue> parameterValues)
        {
            // Axis 0 stands for this single-axis device; values pass through unchanged and any
            // other axis yields null.
            if (axis == 0)
            {
                return parameterValues;
            }

            return null;
        }

        /// <summary>
        /// Gets import Parameter List
        /// </summary>
        /// <param name="axis">axis if having axis (e.g. ips). Pass 0 if devicei500 </param>
        /// <param name="parameterValues">List of parameter values</param>
        /// <returns>imports all the parameter.</returns>
        public Dictionary<Model.Parameter.ParameterId, object> GetImportParameterList(int axis, Dictionary<Model.Parameter.ParameterId, object> parameterValues)
        {
            // Same rule as export: only axis 0 is supported.
            if (axis == 0)
            {
                return parameterValues;
            }

            return null;
        }
    }
}
