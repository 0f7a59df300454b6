/*
 * Event data that pairs a set of channels with the ChannelOperation applied to them. Both are
 * passed to the constructor and can only be read afterwards.
 */
namespace Lanrovel.Datalogger.Contracts.Model
{
    using System;
    using System.Collections.ObjectModel;

    using Lanrovel.Datalogger.Contracts.Model.DomainModel;

    public class ChannelsUpdatedEventArgs : EventArgs
    {
        /// <summary>
        /// Keeps the caller's collection reference as given, with no null check, so a null argument
        /// reads back as null.
        /// </summary>
        private ReadOnlyCollection<IChannel> channels;
        private ChannelOperation action;

        #region Properties

        public ReadOnlyCollection<IChannel> ChannelsUpdated
        {
            get
            {
                return this.channels;
            }
        }

        public ChannelOperation Action
        {
            get
            {
                return this.action;
            }
        }

        #endregion

        #region Constructor

        public ChannelsUpdatedEventArgs(ReadOnlyCollection<IChannel> channels, ChannelOperation action)
        {
            this.channels = channels;
            this.action = action;
        }

        #endregion
    }
}
