/*
 * Lets the user start or stop optical tracking on the selected online devices for a chosen
 * duration in seconds. The command owns a fixed list of OpticalTrackingTime choices that behave
 * like radio buttons: checking one first clears the others through ClearTrackingTimes. Execute
 * takes the duration from its parameter when one is given, otherwise from the checked choice.
 * StartOpticalTracking then applies that duration to each selected device that supports tracking,
 * and a duration of zero means stop.
 */
using System.Collections.Generic;
using Lanrovel.Engineering.WpfInfrastructure;
using Lanrovel.Services.Device;
using System.Windows.Forms;

namespace Lanrovel.EASYStarter.Commands
{
    public class OpticalTrackingCommand : CommandBase
    {

        public OpticalTrackingCommand()
        {
            // Durations are in seconds, so 300 is five minutes. The 10 s entry starts checked; it
            // is set through the constructor, so no other entry gets cleared.
            TrackingTimes = new List<OpticalTrackingTime>(new[]
            {
                new OpticalTrackingTime(this, Properties.Resources.OpticalTrackingOffText, 0, false),
                new OpticalTrackingTime(this, Properties.Resources.OpticalTracking10secText, 10, true),
                new OpticalTrackingTime(this, Properties.Resources.OpticalTracking60secText, 60, false),
                new OpticalTrackingTime(this, Properties.Resources.OpticalTracking5minText, 300, false),
                new OpticalTrackingTime(this, Properties.Resources.OpticalTracking10minText, 600, false),
                new OpticalTrackingTime(this, Properties.Resources.OpticalTracking30minText, 1800, false),
                new OpticalTrackingTime(this, Properties.Resources.OpticalTracking60minText, 3600, false),
            });
        }

        #region Properties

        [Unity.Dependency]
        public IOpticalTracking OpticalTracking { get; set; }

        public override string Text
        {
            get { return Properties.Resources.OpticalTrackingText; }
        }

        public override string Tooltip
        {
            get { return Properties.Resources.OpticalTrackingTooltip; }
        }

        public IEnumerable<OpticalTrackingTime> TrackingTimes { get; }

        #endregion

        public override void Execute(object parameter)
        {
            // Zero is the fallback. With no checked entry, or with an unparsable parameter such as
            // "abc", tracking is stopped rather than started.
            ushort newTimes = 0;
            if (parameter == null)
            {
                // The loop has no break, so if several entries were checked the last one would
                // win; the IsChecked setter keeps the count at one.
                foreach (var trackingTime in TrackingTimes)
                {
                    if (trackingTime.IsChecked)
                    {
                        newTimes = trackingTime.Time;
                    }
                }
            }
            else
            {
                // A parameter of "600" starts tracking for 600 s. Negative values or values above
                // 65535 fail to parse and fall back to 0, which means stop.
                if (!ushort.TryParse(parameter.ToString(), out newTimes))
                {
                    newTimes = 0;
                }
            }
            StartOpticalTracking(newTimes);
        }

        /// <summary>
        /// Sets IsChecked to false on every entry, including the one about to be checked, which
        /// raises a change notification for each entry.
        /// </summary>
        public void ClearTrackingTimes()
        {
            foreach (var trackingTime in TrackingTimes)
            {
                trackingTime.IsChecked = false;
            }
        }

        public override Shortcut Shortcut
        {
            get
            {
                return Shortcut.CtrlT;
            }
        }

        private void StartOpticalTracking(ushort trackTime)
        {
            foreach (var device in Navigator.SelectedOnlineDevices)
            {
                // Devices without optical tracking are skipped without any message.
                if (OpticalTracking.HasOpticalTracking(device))
                {
                    if (trackTime == 0)
                    {
                        OpticalTracking.StopOpticalTracking(device);
                    }
                    else
                    {
                        OpticalTracking.StartOpticalTracking(device, trackTime);
                    }
                }                
            }
        }
    }

    /// <summary>
    /// One selectable duration. It keeps a reference to its command so that checking it can uncheck
    /// its sibling entries.
    /// </summary>
    public class OpticalTrackingTime : BindableObject
    {        
        private bool isChecked;

        public OpticalTrackingTime(OpticalTrackingCommand command, string text, ushort time, bool isChecked)
        {
            Command = command;
            Text = text;
            Time = time;
            this.isChecked = isChecked;
        }

        public OpticalTrackingCommand Command { get; }

        public string Text { get; }

        public ushort Time { get; }

        public bool IsChecked
        {
            get => isChecked;
            set
            {
                // Clearing first and then assigning leaves exactly this entry checked. Setting
                // false changes no other entry.
                if (value)
                {
                    Command.ClearTrackingTimes();
                }
                isChecked = value;
                OnPropertyChanged(nameof(IsChecked));
            }
        }
    }
}
