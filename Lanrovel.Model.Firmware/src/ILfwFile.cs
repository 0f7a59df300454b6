using Lanrovel.Engineering;

namespace Lanrovel.Model.Firmware
{
    /// <summary>
    /// This interface represents a file path with name
    /// </summary>
    public interface ILfwFile
    {
        /// <summary>
        /// File name inc. of Extension
        /// </summary>
        string FileName { get; }
        /// <summary>
        /// Path and file name
        /// </summary>
        string FullFileName { get; }
        /// <summary>
        /// Path and config file name
        /// </summary>
        string FullConfigFileName { get;  }
    }
}
