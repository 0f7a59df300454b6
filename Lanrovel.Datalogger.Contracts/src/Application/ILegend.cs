namespace Lanrovel.Datalogger.Contracts.Model.Application
{
    using System.Drawing;

    /// <summary> 
    /// Interface that provides all the infomation the adapter should access.
    /// </summary>
    public interface ILegend
    {
        /// <summary>
        /// Returns the channel number.
        /// </summary>
        int ChannelNumber
        {
            set;
            get;
        }

        /// <summary>
        /// Returns the curve color.
        /// </summary>
        Color CurveColor
        {
            set;
            get;
        }

        /// <summary>
        /// Returns the image representing channel symbol.
        /// </summary>
        Image ChannelSymbol
        {
            set;
            get;
        }
    }
}
