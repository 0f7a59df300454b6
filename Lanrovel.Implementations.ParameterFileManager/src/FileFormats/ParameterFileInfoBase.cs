/*
 * Shared base for parameter file previews: it holds the file, its format, the device identity and
 * the axes device type. All setters except ParameterSetFileFormat are internal, so only this
 * assembly fills them in. Each subclass reports how many parameter values it holds.
 */
using Lanrovel.Model.Device;
using Lanrovel.Model.ParameterFileManager;
using System.IO;

namespace Lanrovel.Implementations.ParameterFileManager.FileFormats
{
    internal abstract class ParameterFileInfoBase : IParameterFileInfo
    {
        protected ParameterFileInfoBase()
        {
            this.LoadLanrovelDefaultSetting = null;
            this.SaveUserSetting = null;
        }

        public FileInfo File { get; internal set; }
        public ParameterSetFileFormat ParameterSetFileFormat { get; set; }
        public string PdbId { get; internal set; }
        public string EncodedType { get; internal set; }
        public IDeviceDescription DeviceDescription { get; internal set; }
        public string Name { get; internal set; }
        public string PdbName { get; internal set; }
        public AxesDeviceType AxesDeviceType { get; internal set; }
        /// <summary>
        /// Null means no choice has been made yet; the constructor sets both of these to null.
        /// </summary>
        public bool? LoadLanrovelDefaultSetting { get; internal set; }
        public bool? SaveUserSetting { get; internal set; }
        public abstract int ParameterValueCount { get; }
    }
}
