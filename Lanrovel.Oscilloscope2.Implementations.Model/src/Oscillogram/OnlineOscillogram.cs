/*
 * Represents an oscillogram for live recording that can snapshot its acquisition settings and roll
 * them back later. BackupSetup runs once from the constructor and can be called again; it copies
 * the sample rate, time base, a cloned trigger and the upload state into RecordSetup. For a
 * channel trigger it also remembers the signal source of the triggering channel. RestoreSetup
 * writes back the rate, the time base and a fresh trigger clone, then reassigns the remembered
 * source to the channel with the trigger channel's number.
 */
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;

namespace Lanrovel.Oscilloscope2.Implementations.Model.Oscillogram
{
    internal class OnlineOscillogram : OscillogramBase, IOnlineOscillogram
    {
        private ISignalSource _signalSourceBackup;
        private bool _isChangedByUser;

        internal OnlineOscillogram(IChannelCollection channels)
            : base(channels)
        {
            BackupSetup();
        }

        public void BackupSetup()
        {
            // IsUploaded and UploadTime are recorded here, but RestoreSetup does not write them
            // back.
            RecordSetup = new OscillogramSetup
                              {
                                  IsUploaded = IsUploaded,
                                  SampleRate = SampleRate,
                                  TimeBase = TimeBase,
                                  Trigger = Trigger.Clone(),
                                  UploadTime = UploadTime
                              };

            var channelTrigger = Trigger as IChannelTrigger;
            if (channelTrigger != null)
            {
                // Only the source is kept, not the channel; RestoreSetup finds the channel again
                // by its number.
                _signalSourceBackup = channelTrigger.TriggerChannel.SignalSource;
            }
            
            OnPropertyChanged("RecordSetup");
        }

        public void RestoreSetup()
        {
            SampleRate = RecordSetup.SampleRate;
            TimeBase = RecordSetup.TimeBase;
            // Cloning again keeps RecordSetup's trigger apart from the one now in use, so the
            // snapshot can be restored more than once.
            Trigger = RecordSetup.Trigger.Clone();

            var channelTrigger = Trigger as IChannelTrigger;
            if (channelTrigger != null)
            {
                Channels[channelTrigger.TriggerChannel.Number].SignalSource = _signalSourceBackup;
            }
        }

        public IOscillogramSettings RecordSetup { get; private set; }

        /// <summary>
        /// Named by the device it records, as its identification gives it (the tab's title and
        /// the proposed file name).
        /// </summary>
        public override string ToString()
        {
            return DeviceIdentificationData?.Name ?? string.Empty;
        }

        public bool IsChangedByUser
        {
            get
            {
                return _isChangedByUser;
            }
            set
            {
                // Raises the notification on every set, even when the value does not change.
                _isChangedByUser = value;
                OnPropertyChanged("IsChangedByUser");
            }
        }
    }
}
