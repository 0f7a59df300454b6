/*
 * Describes one channel's settings as read-write properties: an integer channel number plus text
 * for the names, the unit and the Y division, offset and position. The Y values are strings here,
 * while IChannel holds its Y scaling as doubles, so any conversion between the two is left to
 * implementers.
 */
namespace Lanrovel.Datalogger.Contracts.Model.Application
{
    /// <summary> 
    /// Interface that provides all the infomation the adapter should access.
    /// </summary>
    public interface IChannelConfiguration
    {
        int ChannelNumber
        {
            set;
            get;
        }

         string ChannelName
        {
            set;
            get;
        }

         string DeviceName
        {
             set;
             get;
        }

        string Unit
        {
            set;
            get;
        }

        string YDiv
        {
            set;
            get;
        }

        string YOffset
        {
            set;
            get;
        }

        string YPosition
        {
            set;
            get;
        }
    }
}
