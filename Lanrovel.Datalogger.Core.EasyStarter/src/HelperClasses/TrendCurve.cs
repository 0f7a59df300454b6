using Lanrovel.Datalogger.Contracts.Model.DomainModel;
using TrendViewer3.Net20;

namespace Lanrovel.Datalogger.Core.HelperClasses
{
    /// <summary>
    /// Wrapper for CTCurve object
    /// </summary>
    public class TrendCurve
    {
        /// <summary>
        /// Pairs a chart curve with the channel it draws, so the channel's settings can be reached
        /// from the curve.
        /// </summary>
        private CTVCurve curve = null;
        private IChannel channel = null;

        /// <summary>
        /// Wrapper for CTCurve object
        /// </summary>
        /// <param name="curve">Curve instance</param>
        /// <param name="channel">Cnannel</param>
        public TrendCurve(CTVCurve curve, IChannel channel)
        {
            // Both references are stored as given, with no null check.
            this.curve = curve;
            this.channel = channel;
        }

        /// <summary>
        /// Gets Curve associated with chart
        /// </summary>
        public CTVCurve AssociatedCurve
        {
            get { return curve; }
        }

        /// <summary>
        /// Gets channel associated with chart
        /// </summary>
        public IChannel AssociatedChannel
        {
            get { return channel; }
        }
    }
}
