using System;

namespace Lanrovel.Oscilloscope2.Contracts.Adapter
{
    /// <summary>
    /// Name and time stamp of a stored file, as returned by project file listings.
    /// </summary>
    public interface IFileInfo
    {
        /// <summary>
        /// Returns the fileName. The scope will not allow any path or other prefix in the file name. 
        /// </summary>
        string FileName { get; }

        /// <summary>
        /// Returns the timestamp of the file. The time zone shall be UTC time.
        /// </summary>
        DateTime TimeStamp { get; }
    }
}
