using System;

namespace Lanrovel.Model.Firmware
{
    /// <summary>
    /// This interface should be implemented by a LFW common file handler (LfwConfigHandler)
    /// </summary>
    public interface ILfwConfigCommon
    {
        /// <summary>
        /// Displayable string with data from common configuration
        /// </summary>
        String DisplayText { get; }
    }
}
