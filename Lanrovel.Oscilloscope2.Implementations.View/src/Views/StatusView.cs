/*
 * Shows a status strip for the oscilloscope view: a message, device status, cursor positions and a
 * progress bar that estimates recording time. The presenter drives the bar with
 * ShowRecordingTimePrediction, StartRecordingTimePrediction and ResetRecordingTimePrediction, and
 * a timer advances it between those calls. Cursor text is refreshed whenever the attached
 * oscillogram raises PropertyChanged. CleanUp detaches these event links and drops the presenter
 * and tool references.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Globalization;

using Lanrovel.Oscilloscope2.Common;
using Lanrovel.Oscilloscope2.Contracts;
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;
using Lanrovel.Oscilloscope2.Contracts.Presenter;
using Lanrovel.Oscilloscope2.Contracts.View;

namespace Lanrovel.Oscilloscope2.Implementations.View.Views
{
    public partial class StatusView : UserControl, IStatusView
    {
        private IOscillogram _oscillogram;

        /// <summary>
        /// ToolBase is stored before InitializeComponent runs. The designer's default device image
        /// is replaced only when every link in the chain down to DeviceImage16X16 is non-null.
        /// </summary>
        public StatusView(IToolBase toolBase)
        {
            ToolBase = toolBase;
            InitializeComponent();

            Image deviceImage = ToolBase?.FrameAdapterFactory?.CreateFrameEnvironmentAdapter()?.ResourceProvider?.DeviceImage16X16;
            if (deviceImage != null)
                OscilloscopeStatusLabel.Image = deviceImage;
        }

        public IToolBase ToolBase { get; private set; }
        
        public IPresenter Presenter { get; set; }

        /// <summary>
        /// Read-only is the inverse of Enabled, so a read-only view also disables its child
        /// controls.
        /// </summary>
        public bool IsReadOnly
        {
            get { return !Enabled; }
            set { Enabled = !value; }
        }

        public void RefreshView()
        {
        }

        public IOscillogram Oscillogram
        {
            get { return _oscillogram; }
            // The old oscillogram is unsubscribed before it is replaced, so it can no longer
            // rewrite the cursor label. Null is allowed and simply leaves the view detached.
            set
            {
                if (_oscillogram != null)
                    _oscillogram.PropertyChanged -= Oscillogram_PropertyChanged;

                _oscillogram = value;

                if (_oscillogram != null)
                    _oscillogram.PropertyChanged += Oscillogram_PropertyChanged;
            }
        }

        public string OscilloscopeStatus
        {
            get { return OscilloscopeStatusLabel.Text; }
            set { OscilloscopeStatusLabel.Text = value; }
        }

        public string Message
        {
            get { return MessageTextLabel.Text; }
            // Setting the text this way also clears any yellow highlight left by SetMessage.
            set
            {
                MessageTextLabel.BackColor = SystemColors.ButtonFace;
                MessageTextLabel.Text = value;
            }
        }

        public void SetMessage(string messageText, bool isOnline)
        {
            // A yellow background marks online messages; the plain colour matches the strip.
            MessageTextLabel.BackColor = isOnline ? System.Drawing.Color.Yellow : SystemColors.ButtonFace;
            MessageTextLabel.Text = messageText;
        }

        /// <summary>
        /// This resets and shows the bar without starting the timer. Refresh repaints at once
        /// instead of waiting for the message loop.
        /// </summary>
        public void ShowRecordingTimePrediction()
        {
            RecordTimePredictionProgressBar.Value = 0;
            RecordTimePredictionProgressBar.Visible = true;
            Refresh();
        }

        public bool IsRecordingTimePredictionVisible => RecordTimePredictionProgressBar.Visible;

        public void StartRecordingTimePrediction(Int32 milliSeconds)
        {
            // The bar starts at 10 so the first tenth shows at once. Step 10 overrides the
            // designer's step of 1, and calling this again restarts the bar from 10.
            RecordTimePredictionProgressBar.Value = 10;
            RecordTimePredictionProgressBar.Step = 10;
            RecordTimePredictionProgressBar.Visible = true;
            // The bar starts at 10 and steps by 10, so nine ticks fill it, at nine tenths of
            // milliSeconds. For example, 5000 ms gives 500 ms ticks and a full bar after 4500 ms.
            // Below 10 ms the interval is held at 1, since a Windows Forms timer rejects 0.
            RecordingProgressPredictionTimer.Interval = System.Math.Max(1, milliSeconds / 10);
            RecordingProgressPredictionTimer.Start();
        }

        public void ResetRecordingTimePrediction()
        {
            RecordingProgressPredictionTimer.Stop();
            RecordTimePredictionProgressBar.Value = 0;
            RecordTimePredictionProgressBar.Visible = false;
        }

        /// <summary>
        /// Only the four cursor-related properties update the label; other property changes are
        /// ignored.
        /// </summary>
        private void Oscillogram_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(IOscillogram.CursorChannel):
                case nameof(IOscillogram.IsCursorVisible):
                case nameof(IOscillogram.Cursor1Index):
                case nameof(IOscillogram.Cursor2Index):
                    string cursorXUnit = Oscillogram.GetCursorXUnit();
                    string cursor1PosText = Converter.ToString(Oscillogram.GetCursor1X()) + cursorXUnit;
                    string cursor2PosText = Converter.ToString(Oscillogram.GetCursor2X()) + cursorXUnit;
                    string cursorDurationText = Converter.ToString(Oscillogram.GetCursor2X().Sub(Oscillogram.GetCursor1X())) + cursorXUnit;
                    // This relies on ToolBase still being set. CleanUp detaches this handler
                    // before it clears ToolBase.
                    CultureInfo regionalCulture = ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().RegionalCulture;
                    // When the cursor is hidden, the label is emptied, even though all three texts
                    // above were computed.
                    CursorPositionStatusLabel.Text = Oscillogram.IsCursorVisible ? string.Format(regionalCulture, ViewResources.XPositionText, cursor1PosText, cursor2PosText, cursorDurationText) : string.Empty;                    
                    break;
            }
        }

        /// <summary>
        /// PerformStep runs only below 100, and the timer stops once the bar reaches 100, so the
        /// bar stays full until ResetRecordingTimePrediction hides it.
        /// </summary>
        private void RecordingProgressPredictionTimer_Tick(Object sender, EventArgs e)
        {
            if (RecordTimePredictionProgressBar.Value < 100)
                RecordTimePredictionProgressBar.PerformStep();

            if (RecordTimePredictionProgressBar.Value >= 100)
                RecordingProgressPredictionTimer.Stop();
        }

        /// <summary>
        /// The presenter is cleaned up first while its references still exist. Setting Oscillogram
        /// to null goes through the setter, which unsubscribes the property handler.
        /// </summary>
        public void CleanUp()
        {
            Presenter?.Cleanup();
            Oscillogram = null;

            RecordingProgressPredictionTimer.Tick -= RecordingProgressPredictionTimer_Tick;
            Presenter = null;
            ToolBase = null;
        }
    }
}
