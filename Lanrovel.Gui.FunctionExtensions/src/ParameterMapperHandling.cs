#region using directives
using System.Collections.ObjectModel;
using Engineering.ComponentModel.FunctionStrategies;
using Lanrovel.Model.Device;

#endregion

namespace Lanrovel.Gui.FunctionExtensions
{
    /// <summary>
    /// Model definition.
    /// </summary>
    public class ParameterDetails
    {
        /// <summary>
        /// Gets or sets the name of the parameter control (for data binding usage).
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// Gets or sets the full name of the parameter.
        /// </summary>
        public string FullName { get; set; }

        /// <summary>
        /// Gets or sets the parameter index.
        /// </summary>
        public string Index { get; set; }

        /// <summary>
        /// Gets or sets the parameter-sub-index.
        /// </summary>
        public string SubIndex { get; set; }

        /// <summary>
        /// Gets or sets the parameter id.
        /// </summary>
        public string ParameterId { get; set; }

        /// <summary>
        /// Gets or sets the parameter code.
        /// </summary>
        public string DisplayCode { get; set; }
    }

    /// <summary>
    /// Model definition.
    /// </summary>
    public class ParamControl
    {
        /// <summary>
        /// Gets or sets the name of a parameter control.
        /// </summary>
        public string ControlName { get; set; }

        /// <summary>
        /// Gets or sets the parameter collection.
        /// </summary>
        public Collection<ParameterDetails> ParameterList { get; set; }
    }

    /// <summary>
    /// The IParameterMapperExtension interface provides functionality for device parameter mapping.
    /// </summary>
    public interface IParameterMapperExtension : IFunctionStrategy
    {
        /// <summary>
        /// Creates a device parameter mapping for all SPV-user interfaces (excluding the layout for SPV's monitor tab).
        /// </summary>
        /// <param name="device">The instance of the device for which the parameter mappings are to be created.</param>
        /// <returns>True if all controls were successfully parsed and no exception was thrown, false otherwise.</returns>
        bool CreateDeviceParameterMapping(IDevice device);

        /// <summary>
        /// Save the device parameter mapping into the Xml file.
        /// </summary>
        /// <param name="paramControlsList">The list of param controls to be saved.</param>
        /// <param name="filePath">The file path of the destination file.</param>
        /// <returns>True if the file has been successfully written and no exception was thrown, false otherwise.</returns>
        bool CreateXML(Collection<ParamControl> paramControlsList, string filePath);

        /// <summary>
        /// Retrieves the path of the destination folder to which each device's files are to be backed up.
        /// </summary>
        /// <param name="device">The instance of the device for which the destination folder is to be found.</param>
        /// <returns>The path of the destination folder.</returns>
        string GetDestinationFolder(IDevice device);

        /// <summary>
        /// Gets a boolean value that indicates whether device has SPV, and is thus able to support SPV settings search, or not.
        /// </summary>
        bool SupportSettingsSearch { get; }
    }
}
