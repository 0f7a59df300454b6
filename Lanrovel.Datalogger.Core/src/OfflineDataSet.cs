using Lanrovel.Datalogger.Contracts.Model;
using Lanrovel.Datalogger.Contracts.Model.DomainModel;
using Lanrovel.Datalogger.Contracts.Model.Specification;
using System.IO;

namespace Lanrovel.Datalogger.Core
{
    /// <summary>
    /// This class implements the dataset that pertains to the offline dataset.
    /// This dataset is not connected to an actual device.
    /// </summary>
    public sealed class OfflineDataSet : DataSet
    {
        #region Fields

        private FileType loadedFileType;
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the LoadedFileType.
        /// </summary>
        public FileType LoadedFileType
        {
            get
            {
                return this.loadedFileType;
            }
        }
        #endregion

        #region Events

        /// <summary>
        /// Register all the events
        /// </summary>
        protected override void RegisterEvents()
        {
            this.RegisterOfflineEvents();
        }

        /// <summary>
        /// Register the offline channel events
        /// </summary>
        private void RegisterOfflineEvents()
        {
            if (this.TimingSpecifications != null)
            {
                this.TimingSpecifications.TimeBaseChanged += this.OnDataSetPropertyChanged;
            }

            if (this.Channels != null)
            {
                this.Channels.ChannelsUpdated += this.OnDataSetPropertyChanged;
            }
        }

        /// <summary>
        /// Notify on data set property change.
        /// </summary>
        /// <param name="sender">property change sender</param>
        /// <param name="e">property change event argument</param>
        protected override void OnDataSetPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.Property)
            {
                case Property.TimeBase:
                    {
                        this.DataSetProperties.TimeBaseChanged = true;
                        break;
                    }

                case Property.ChannelConfiguration:
                    {
                        ChannelsUpdatedEventArgs args = e.Value as ChannelsUpdatedEventArgs;
                        if (args != null)
                        {
                            this.DataSetProperties.ChannelConfigurationChanged = true;
                            if (args.Action == ChannelOperation.Deleted || args.Action == ChannelOperation.Reset)
                            {
                                foreach (IChannel channel in args.ChannelsUpdated)
                                {
                                    // Deleted or reset channels have their curves cleared from the
                                    // trend chart, keyed by channel number.
                                    this.AXTrendControl.DeleteData((TrView20Lib.enumCurveNumber)channel.ChannelNumber);
                                }
                            }
                        }
                    }

                    break;
            }

            base.OnDataSetPropertyChanged(sender, e);
        }
        #endregion

        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="OfflineDataSet" /> class.
        /// </summary>
        /// <param name="displayName">Display name of the Project</param>
        public OfflineDataSet(string displayName)
        {
            // This constructor connects no trend control, specifications or events and sets no
            // DataSetProperties.
            this.DisplayName = displayName;
            this.Channels = new DataloggerChannels();
        }

        /// <summary>
        /// Used to store the Path of the file
        /// </summary>
        private string filePath = string.Empty;

        /// <summary>
        /// Initializes a new instance of the <see cref="OfflineDataSet" /> class.
        /// </summary>
        /// <param name="filePath">File path</param>
        /// <param name="trendControl">Trend control</param>
        /// <param name="channels">Channels</param>
        /// <param name="timingSpecifications">Timing specifications</param>
        /// <param name="triggerSpecifications">Trigger Specifications</param>
        /// <param name="fileType">Type of the file.</param>
        public OfflineDataSet(string filePath, AxTrView20Lib.AxTrend trendControl, IChannels channels, ITimingSpecifications timingSpecifications, ITriggerSpecifications triggerSpecifications, FileType fileType)
        {
            this.filePath = filePath;
            this.Channels = channels;
            (this.Channels as DataloggerChannels).DataSet = this;
            this.TimingSpecifications = timingSpecifications;
            this.TriggerSpecifications = triggerSpecifications;
            this.AXTrendControl = trendControl;
            this.loadedFileType = fileType;

            // An existing file is shown by its name without extension; for a project entry, which
            // is not a file path, the name is kept as given.
            if (File.Exists(this.filePath))
            {
                this.DisplayName = Path.GetFileNameWithoutExtension(this.filePath);
            }
            else
            {
                this.DisplayName = this.filePath;
            }

            // The events are hooked before DataSetProperties is set, so an event raised in between
            // would find it null.
            this.RegisterOfflineEvents();
            this.DataSetProperties = new DataSetProperty();
        }

        #endregion

        #region Disposable implemetation

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (TimingSpecifications != null)
                {
                    TimingSpecifications.TimeBaseChanged -= OnDataSetPropertyChanged;
                }

                if (Channels != null)
                {
                    Channels.ChannelsUpdated -= OnDataSetPropertyChanged;
                    // The channels are cleared after the handlers are removed, so clearing them
                    // raises no curve deletion on the chart.
                    Channels.RemoveAll();
                }
            }

            base.Dispose(disposing);
        }
        #endregion

    }
}
