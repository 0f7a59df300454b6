/*
 * Preview of an LDA file, keeping the opened device application and its parameter values.
 */
using Lanrovel.Model.DeviceApplication;
using System.Collections.Generic;

namespace Lanrovel.Implementations.ParameterFileManager.FileFormats
{
    internal class ParameterFileInfoLda : ParameterFileInfoBase
    {
        public IDeviceApplication DeviceApplication { get; set; }
        public IList<ParameterValue> ParameterValues { get; set; }
        /// <summary>
        /// ParameterValues must be assigned before this is read.
        /// </summary>
        public override int ParameterValueCount => this.ParameterValues.Count;
    }
}
