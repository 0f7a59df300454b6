using System.Drawing;
using Lanrovel.Datalogger.Contracts.Model.Application;

namespace Lanrovel.Datalogger.Core.HelperClasses
{
    /// <summary>
    /// Represents the Legend information for a channel
    /// </summary>
    public class Legend : ILegend
    {
        /// <summary>
        /// Gets or sets the Channel Number
        /// </summary>
        public int ChannelNumber { get; set; }

        /// <summary>
        /// Gets or sets the Channel Symbol
        /// </summary>
        public Image ChannelSymbol { get; set; }

        /// <summary>
        /// Gets or sets the Curve Color
        /// </summary>
        public Color CurveColor { get; set; }
    }
}
