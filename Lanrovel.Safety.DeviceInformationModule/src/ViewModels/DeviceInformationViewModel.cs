/*
 * View model that exposes device identity and checksum data for display and tells bindings when to
 * reread it. Each value is computed on read from imported services and a lazily resolved device
 * strategy. Three things trigger change notifications: aggregator events for the project and
 * device parameter sets, the strategy's connection-state event, and a ten-second dispatcher timer
 * that re-announces the device checksums.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.ComponentModel.Composition;
using Microsoft.Practices.Prism.Events;
using Lanrovel.Safety.Model;
using Lanrovel.Safety.Events;
using System.Windows.Threading;
using Lanrovel.Safety.Services;
using Lanrovel.Safety.Strategies;

namespace Lanrovel.Safety.DeviceInformationModule.ViewModels
{
    [Export]
    public class DeviceInformationViewModel : Observable<DeviceInformationViewModel>, IDisposable
    {
        private IDeviceInformation deviceInformationStrategy;
        private readonly DispatcherTimer pollingTimer;

        [ImportingConstructor]
        public DeviceInformationViewModel(IEventAggregator eventAggregator)
        {
            eventAggregator.GetEvent<ParametersetChangedEvent>()
                    .Subscribe(this.ParametersetChanged);

            var safeDeviceParametersetChanged = eventAggregator.GetEvent<DeviceParametersetChangedEvent>();
            // When the aggregator returns no event, this subscription is skipped, and device-side
            // changes then reach bindings only through the timer and connection events.
            safeDeviceParametersetChanged?.Subscribe(this.DeviceParametersetChanged);

            // Ticks on the dispatcher of the thread that creates it, so the handler runs on the UI
            // thread when the view model is built there; the first tick comes ten seconds after
            // Start.
            this.pollingTimer = new DispatcherTimer
            {
                Interval = new TimeSpan(0, 0, 10)
            };
            this.pollingTimer.Tick += this.PollChecksumInformation;
            this.pollingTimer.Start();
        }

        private void PollChecksumInformation(object sender, EventArgs e)
        {
            // Reuses the device handler, which ignores its argument, so passing null just makes
            // bindings reread the device checksums and the mismatch flag.
            this.DeviceParametersetChanged(null);
        }

        public string DeviceName
        {
            // Falls back to a dash, while the other text properties fall back to an empty string.
            get { return this.DeviceInformationStrategy?.DeviceName ?? "-"; }
        }

        public string DeviceTypeName
        {
            get
            {
                if (this.CommonSettings?.DeviceInformation != null)
                {
                    var deviceTypeDefinition = this.CommonSettings.DeviceInformation;
                    return deviceTypeDefinition.DeviceType;
                }

                return string.Empty;
            }
        }

        public string SafetyOptionName
        {
            get
            {
                if (this.DescriptionManager?.SafetyOptionDescription != null)
                {
                    var safetyOptionDefinition = this.DescriptionManager.SafetyOptionDescription;
                    return safetyOptionDefinition.DeviceTypeName;
                }

                return string.Empty;
            }
        }


        #region Checksum

        /// <summary>
        /// Built once per type and reused for every notification of these two properties.
        /// </summary>
        private static readonly PropertyChangedEventArgs ProjectChecksumProperty = CreateArgs(x => x.ProjectChecksum);
        private static readonly PropertyChangedEventArgs HasDifferentChecksumsProperty = CreateArgs(x => x.HasDifferentChecksums);

        public string ProjectChecksum
        {
            get
            {
                var checksum = this.SafetyParameterManager.ParametersetChecksum;
                return checksum != null ? checksum.ToString() : string.Empty;
            }
        }

        public string SerialNumber
        {
            get { return this.DeviceInformationStrategy?.SerialNumber ?? string.Empty; }
        }

        public string SafetyModuleChecksum
        {
            get { return this.DeviceInformationStrategy?.SafetyModuleChecksum ?? string.Empty; }
        }

        public string MemoryModuleChecksum
        {
            get { return this.DeviceInformationStrategy?.MemoryModuleChecksum ?? string.Empty; }
        }

        public bool HasMemoryModuleChecksum
        {
            get { return this.DeviceInformationStrategy?.HasMemoryModuleChecksum ?? false; }
        }

        public bool HasDifferentChecksums
        {
            get
            {
                // While disconnected, no mismatch is reported, whatever the two checksums hold.
                if (this.DeviceCommunication.ConnectionState == Adapters.ConnectionState.Disconnected)
                    return false;

                // Compares the text forms exactly: a project checksum of "1A2B" against an empty
                // module checksum (no strategy found yet) gives true while connected.
                return !this.ProjectChecksum.Equals(this.SafetyModuleChecksum);
            }
        }

        /// <summary>
        /// Raised by the strategy on connection changes; refreshes every device-dependent value,
        /// including the mismatch flag, whose result depends on the disconnected state.
        /// </summary>
        private void ConnectionStateChanged(object sender, EventArgs e)
        {
            this.OnPropertyChanged(nameof(SerialNumber));
            this.OnPropertyChanged(nameof(DeviceName));
            this.OnPropertyChanged(nameof(ProjectChecksum));
            this.OnPropertyChanged(nameof(SafetyModuleChecksum));
            this.OnPropertyChanged(nameof(MemoryModuleChecksum));
            this.OnPropertyChanged(nameof(HasDifferentChecksums));
        }

        private void DeviceParametersetChanged(DeviceParametersetChangedEvent e)
        {
            this.OnPropertyChanged(nameof(SafetyModuleChecksum));
            this.OnPropertyChanged(nameof(MemoryModuleChecksum));
            this.OnPropertyChanged(HasDifferentChecksumsProperty);
        }

        /// <summary>
        /// The passed checksum is not used, because ProjectChecksum rereads it from the manager.
        /// </summary>
        private void ParametersetChanged(Checksum parametersetChecksum)
        {
            this.OnPropertyChanged(ProjectChecksumProperty);
            this.OnPropertyChanged(HasDifferentChecksumsProperty);
        }

        #endregion

        private IDeviceInformation DeviceInformationStrategy
        {
            get
            {
                // Resolved on first read from the device type in CommonSettings. If the strategy
                // manager returns nothing that implements IDeviceInformation, the field stays null
                // and the lookup repeats on every later read.
                if (this.deviceInformationStrategy == null)
                {
                    this.deviceInformationStrategy = this.DeviceStrategyManager.GetStrategy(this.CommonSettings.DeviceInformation) as IDeviceInformation;

                    if (this.deviceInformationStrategy != null)
                    {
                        // Hooked only once, when the strategy is first found, so its connection
                        // changes refresh the bindings.
                        this.deviceInformationStrategy.DeviceConnectionStateChanged += this.ConnectionStateChanged;
                    }
                }

                return this.deviceInformationStrategy;
            }
        }
        /// <summary>
        /// MEF sets these imports after the constructor runs, so the constructor must not use them.
        /// </summary>
        [Import]
        public IDescriptionManager DescriptionManager { get; set; }

        [Import]
        public IDeviceStrategyManager DeviceStrategyManager { get; set; }

        [Import]
        public ISafetyParameterManager SafetyParameterManager { get; set; }

        [Import]
        public ICommonSettings CommonSettings { get; set; }

        [Import]
        public IDeviceCommunication DeviceCommunication { get; set; }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the timer is stopped and unhooked; when disposing is false, nothing happens.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing && this.pollingTimer != null)
            {
                this.pollingTimer.Stop();
                this.pollingTimer.Tick -= this.PollChecksumInformation;
            }
        }
    }
}
