/*
 * Holds the content for a printout: a graph image, time and trigger configuration text, channel
 * configurations and legends. The two lists are copied from the supplied sequences by their
 * setters and exposed as read-only wrappers, which are null until the matching setter has run.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Lanrovel.Datalogger.Contracts.Model.Application;

namespace Lanrovel.Datalogger.Core
{
    public class PrintData : IPrintData
    {

        List<ILegend> legendData;
        List<IChannelConfiguration> channelConfiguration;

        public System.Drawing.Image Graph
        {
            get;
            set;
        }

        public string TimeConfiguration
        {
            get;
            set;
        }

        public string TriggerConfiguration
        {
            get;
            set;
        }


        public ReadOnlyCollection<IChannelConfiguration> ChannelConfiguration => channelConfiguration == null ? null : channelConfiguration.AsReadOnly();

        public ReadOnlyCollection<ILegend> Legends => legendData == null ? null : legendData.AsReadOnly();

        /// <summary>
        /// Each call replaces the previous list, and a null sequence makes the List constructor
        /// throw.
        /// </summary>
        public void SetLegends(IEnumerable<ILegend> newLegends)
        {
            legendData = new List<ILegend>(newLegends);
        }

        public void SetChannelConfigurations(IEnumerable<IChannelConfiguration> listChannelConfiguration)
        {
            channelConfiguration = new List<IChannelConfiguration>(listChannelConfiguration);
        }
    }
}
