namespace Lanrovel.Datalogger.Contracts.Model.Application
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Drawing;

    /// <summary> 
    /// Interface that provides all the infomation the adapter should access.
    /// </summary>
    public interface IPrintData
    {
        /// <summary>
        /// Returns the TimeConfiguration as a string.
        /// </summary>
        string TimeConfiguration
        {
            set;
            get;
        }


        /// <summary>
        /// Returns the TriggerConfiguration as a string
        /// </summary>
        string TriggerConfiguration
        {
            set;
            get;
        }

        /// <summary>
        /// Returns an instance of Array of ChannelConfigurations.
        /// </summary>
        ReadOnlyCollection<IChannelConfiguration> ChannelConfiguration
        {
            get;
        }

        /// <summary>
        /// Returns an instance of Array of Legends.
        /// </summary>
        ReadOnlyCollection<ILegend> Legends
        {
            get;
        }

        /// <summary>
        /// Replaces the legends rather than appending to them.
        /// </summary>
        void SetLegends(IEnumerable<ILegend> newLegends);

        /// <summary>
        /// Replaces the channel configurations rather than appending to them.
        /// </summary>
        void SetChannelConfigurations(IEnumerable<IChannelConfiguration> listChannelConfiguration);

        Image Graph
        {
            set;
            get;
        }
    }
}
