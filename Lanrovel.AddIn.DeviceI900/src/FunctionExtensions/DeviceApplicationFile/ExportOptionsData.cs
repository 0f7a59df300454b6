/*
 * Holds the single export option that tells whether communication parameters are left out.
 */
using Lanrovel.Model.DeviceApplication;

namespace Lanrovel.AddIn.DeviceI900.FunctionExtensions.DeviceApplicationFile
{
    internal class ExportOptionsData : ILdaOptions
    {
        public bool ExcludeCommunicationParameters { get; set; }
    }
}
