namespace Lanrovel.Implementations.ParameterFileManager
{
    using System.Collections.Generic;
    using System.IO;
    using Lanrovel.Model.Device;
    using Lanrovel.Model.ParameterFileManager;
    using Lanrovel.Model.Parameter;

    /// <summary>
    /// ParameterFile  Information
    /// </summary>
    public struct ParameterInfo
    {
        /// <summary>
        /// Pdb ID
        /// </summary>
        public string PdbId { get; set; }

        /// <summary>
        /// Pdb ID Reference
        /// </summary>
        public string PdbIdRef { get; set; }

        /// <summary>
        /// Product name
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        /// Product name Reference
        /// </summary>
        public string ProductNameRef { get; set; }

        /// <summary>
        /// Device Display Name
        /// </summary>
        public string DeviceDisplayName { get; set; }

        /// <summary>
        /// Device Display Name Reference
        /// </summary>
        public string DeviceDisplayNameRef { get; set; }

        /// <summary>
        /// Description name
        /// </summary>
        public string DescriptionName { get; set; }

        /// <summary>
        /// Description name Reference
        /// </summary>
        public string DescriptionNameRef { get; set; }

        /// <summary>
        /// Information about the parameter file
        /// </summary>
        public FileInfo FileInformation { get; set; }

        /// <summary>
        /// Parameter Values
        /// </summary>
        public IEnumerable<IParameterValue> ParameterValues { get; set; }

        /// <summary>
        /// Reference Parameter Values Addtional
        /// </summary>
        public IEnumerable<IParameterValue> ParameterValuesRef { get; set; }

        /// <summary>
        /// Device type
        /// </summary>      
        public AxesDeviceType DeviceType { get; set; }

        /// <summary>
        /// Device 
        /// </summary>
        public IDevice Device { get; set; }
    } 
}
