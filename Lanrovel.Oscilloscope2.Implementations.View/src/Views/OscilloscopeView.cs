/*
 * Builds the oscilloscope screen: the constructor loads device defaults, creates one channel per
 * device channel, wraps them in a new online oscillogram, and registers it in ToolBase as the
 * selected oscillogram. It then creates the child views from the view factory and docks each one
 * into its panel through its property setter. The presenter is attached through Presenter, which
 * cleans up any previous presenter before initializing the new one. OnShowControl and
 * OnHideControl mark the GUI as active or inactive and start or stop a one-second timer, whose
 * ticks are passed on as TimerElapsed. CleanUp unhooks the timer, cleans up the presenter and
 * child views, and removes all controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Lanrovel.Oscilloscope2.Contracts;
using Lanrovel.Oscilloscope2.Contracts.Model.Device;
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;
using Lanrovel.Oscilloscope2.Contracts.Model.Settings;
using Lanrovel.Oscilloscope2.Contracts.Model.Settings.Controlword;
using Lanrovel.Oscilloscope2.Contracts.Presenter;
using Lanrovel.Oscilloscope2.Contracts.View;

namespace Lanrovel.Oscilloscope2.Implementations.View.Views
{
    public sealed class OscilloscopeView : UserControl, IOscilloscopeView
    {
        private IGraphView _graphView;
        private IChannelListView _channelListView;
        private ISettingsView _recordingSetupView;
        private IToolBarView _toolBarView;
        private IOscilloscopePresenter _presenter;
        private IStatusView _statusView;
        /// <summary>
        /// Re-entrancy guards for OnShowControl and OnHideControl. A nested call made while the
        /// method is still running returns at once, and the finally blocks reset the flags even if
        /// an exception is thrown.
        /// </summary>
        private bool _isOnShowExecuting;
        private bool _isOnHideExecuting;
        /// <summary>
        /// Holds the last assigned shape. Only Idle and Wait change the control's Cursor.
        /// </summary>
        private MouseCursorShape _mouseCursorShape;
        private IContainer components;
        private SplitContainer OscillogramAndChannelSplitView;
        private Panel RecordingSetupPanel;
        private Panel ToolBarPanel;
        private Timer timer;

        public OscilloscopeView(IToolBase toolBase)
        {
            // Must run first, because the view setters below add controls to the panels and split
            // container created here.
            InitializeComponent();
            ToolBase = toolBase;
            var channels = new List<IChannel>();
            (ToolBase.DeviceFacade as IDefaultSettingsAccess)?.LoadDefaultSettings();

            // Channel numbers are 1-based and inclusive. A ChannelCount of 4 creates channels 1,
            // 2, 3 and 4, and a count of 0 leaves the list empty. The count is read after
            // LoadDefaultSettings, which only runs when the facade implements
            // IDefaultSettingsAccess.
            for (var channelNumber = 1u; channelNumber <= ToolBase.DeviceFacade.ChannelCount; channelNumber++)
            {
                channels.Add(ToolBase.ModelFactory.CreateChannel<IChannel>(channelNumber));
            }

            var oscillogram = ToolBase.ModelFactory.CreateOscillogram<IOnlineOscillogram>(
                ToolBase.ModelFactory.CreateChannelList(channels));
            // Named by the device it records (its tab's title, the file name Save proposes).
            oscillogram.DeviceIdentificationData = ToolBase.DeviceFacade.DeviceAdapter?.DeviceIdentificationData;
            // The new oscillogram is added to the shared collection and selected. ChannelListView,
            // SettingsView and the toolbar's collection are then each given this same instance
            // explicitly.
            ToolBase.Oscillograms.Add(oscillogram);
            ToolBase.Oscillograms.SelectedOscillogram = oscillogram;

            GraphView = ToolBase.ViewFactory.CreateView<IGraphView>(ToolBase);
            ChannelListView = ToolBase.ViewFactory.CreateView<IChannelListView>(ToolBase);
            ChannelListView.Oscillogram = oscillogram;
            SettingsView = ToolBase.ViewFactory.CreateView<ISettingsView>(ToolBase);
            SettingsView.Oscillogram = oscillogram;
            ToolBarView = ToolBase.ViewFactory.CreateView<IToolBarView>(ToolBase);
            ToolBarView.Oscillograms.SelectedOscillogram = oscillogram;
            // One separated toolbar instance is shared: the main toolbar gets it through
            // AssignSeparatedToolBarView, and the settings view gets it as its local toolbar.
            var separatedToolBarView = ToolBase.ViewFactory.CreateView<ISeparatedToolBarView>(ToolBase);
            ToolBarView.AssignSeparatedToolBarView(separatedToolBarView);
            SettingsView.LocalToolBarView = separatedToolBarView;
            StatusView = ToolBase.ViewFactory.CreateView<IStatusView>(ToolBase);

            // With large icons the toolbar panel keeps the height from resources. Otherwise it is
            // reduced to 32 pixels. The early return skips only that height change.
            if (ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().IsLargeIconSetPreferred)
            {
                return;
            }

            ToolBarPanel.Height = 32;
        }

        public bool IsEnabled
        {
            get => Enabled;
            set => Enabled = value;
        }

        public IToolBase ToolBase { get; private set; }

        /// <summary>
        /// The old presenter is cleaned up before the new value is checked. If the value is null or
        /// not an IOscilloscopePresenter, _presenter is already null when the exception is thrown,
        /// so the view is left with no presenter. The new presenter is initialized with this view
        /// only after the type check passes.
        /// </summary>
        public IPresenter Presenter
        {
            get => _presenter;
            set
            {
                _presenter?.Cleanup();
                _presenter = value as IOscilloscopePresenter;

                if (_presenter == null)
                {
                    throw new InvalidCastException("Presenter instance is of wrong type.");
                }

                _presenter.Initialize(this);
            }
        }

        /// <summary>
        /// The inverse of IsEnabled; both properties read and write the same Enabled flag.
        /// </summary>
        public bool IsReadOnly
        {
            get => !Enabled;
            set => Enabled = !value;
        }

        /// <summary>
        /// Forces a refresh of the view and its contents
        /// </summary>
        public void RefreshView()
        {
            GraphView.RefreshView();
            ChannelListView.RefreshView();
            SettingsView.RefreshView();
            ToolBarView.RefreshView();
        }

        /// <summary>
        /// Assigning the current instance does nothing. Otherwise the old view is removed from
        /// Panel1 if present, and the new value is stored even if it is not a Control. Only a
        /// Control is added and filled into the panel. Assigning null just empties the panel, which
        /// CleanUp relies on.
        /// </summary>
        public IGraphView GraphView
        {
            get => _graphView;
            private set
            {
                if (value == _graphView)
                {
                    return;
                }

                if (_graphView != null && OscillogramAndChannelSplitView.Panel1.Controls.Contains(_graphView as Control))
                {
                    OscillogramAndChannelSplitView.Panel1.Controls.Remove(_graphView as Control);
                }

                _graphView = value;

                if (!(value is Control instanceAsControl))
                {
                    return;
                }

                OscillogramAndChannelSplitView.Panel1.Controls.Add(instanceAsControl);
                instanceAsControl.Dock = DockStyle.Fill;
            }
        }

        /// <summary>
        /// Same replace-and-dock rules as GraphView, applied to Panel2 of the split container.
        /// </summary>
        public IChannelListView ChannelListView
        {
            get => _channelListView;
            private set
            {
                if (value == _channelListView)
                {
                    return;
                }

                if (_channelListView != null && OscillogramAndChannelSplitView.Panel2.Controls.Contains(_channelListView as Control))
                {
                    OscillogramAndChannelSplitView.Panel2.Controls.Remove(_channelListView as Control);
                }

                _channelListView = value;

                if (!(value is Control instanceAsControl))
                {
                    return;
                }

                OscillogramAndChannelSplitView.Panel2.Controls.Add(instanceAsControl);
                instanceAsControl.Dock = DockStyle.Fill;
            }
        }

        /// <summary>
        /// Same replace-and-dock rules, applied to RecordingSetupPanel.
        /// </summary>
        public ISettingsView SettingsView
        {
            get => _recordingSetupView;
            private set
            {
                if (value == _recordingSetupView)
                {
                    return;
                }

                if (_recordingSetupView != null && RecordingSetupPanel.Controls.Contains(_recordingSetupView as Control))
                {
                    RecordingSetupPanel.Controls.Remove(_recordingSetupView as Control);
                }

                _recordingSetupView = value;

                if (!(value is Control instanceAsControl))
                {
                    return;
                }

                RecordingSetupPanel.Controls.Add(instanceAsControl);
                instanceAsControl.Dock = DockStyle.Fill;
            }
        }

        /// <summary>
        /// Same replace-and-dock rules, applied to ToolBarPanel.
        /// </summary>
        public IToolBarView ToolBarView
        {
            get => _toolBarView;
            private set
            {
                if (value == _toolBarView)
                {
                    return;
                }

                if (_toolBarView != null && ToolBarPanel.Controls.Contains(_toolBarView as Control))
                {
                    ToolBarPanel.Controls.Remove(_toolBarView as Control);
                }

                _toolBarView = value;

                if (!(value is Control instanceAsControl))
                {
                    return;
                }

                ToolBarPanel.Controls.Add(instanceAsControl);
                instanceAsControl.Dock = DockStyle.Fill;
            }
        }

        /// <summary>
        /// Unlike the other child views, this one is added straight to the control's own Controls
        /// and docked at the bottom instead of filling a panel.
        /// </summary>
        public IStatusView StatusView
        {
            get => _statusView;
            private set
            {
                if (value == _statusView)
                {
                    return;
                }

                if (_statusView != null && Controls.Contains(_statusView as Control))
                {
                    Controls.Remove(_statusView as Control);
                }

                _statusView = value;

                if (!(value is Control instanceAsControl))
                {
                    return;
                }

                Controls.Add(instanceAsControl);
                instanceAsControl.Dock = DockStyle.Bottom;
            }
        }

        /// <summary>
        /// The interval is in milliseconds and overwrites any earlier value before starting.
        /// </summary>
        public void StartTimer(int interval)
        {
            timer.Interval = interval;
            timer.Start();
        }

        /// <summary>
        /// Calling this when the timer is not running does nothing.
        /// </summary>
        public void StopTimer()
        {
            if (timer.Enabled)
            {
                timer.Stop();
            }
        }

        public event EventHandler TimerElapsed;

        /// <summary>
        /// Presenter.UpdateView is called without a null check, so a presenter must be assigned
        /// before the control is shown. The 1000 ms timer then raises TimerElapsed about once per
        /// second while the control is visible.
        /// </summary>
        public void OnShowControl()
        {
            if (_isOnShowExecuting)
            {
                return;
            }

            _isOnShowExecuting = true;

            try
            {
                ToolBase.IsGuiActive = true;
                Presenter.UpdateView();
                _presenter?.CheckIfOscillogramIsAvailableAsync();
                StartTimer(1000);
            }
            finally
            {
                _isOnShowExecuting = false;
            }
        }

        /// <summary>
        /// Clears the GUI-active flag and stops the timer so no TimerElapsed events are raised
        /// while hidden.
        /// </summary>
        public void OnHideControl()
        {
            if (_isOnHideExecuting)
            {
                return;
            }

            _isOnHideExecuting = true;

            try
            {
                ToolBase.IsGuiActive = false;
                StopTimer();
            }
            finally
            {
                _isOnHideExecuting = false;
            }
        }

        /// <summary>
        /// Shapes other than Idle and Wait are stored but leave the current Cursor unchanged.
        /// </summary>
        public MouseCursorShape MouseCursorShape
        {
            get => _mouseCursorShape;

            set
            {
                _mouseCursorShape = value;

                if (_mouseCursorShape == MouseCursorShape.Idle)
                {
                    Cursor = Cursors.Default;
                }
                else if (_mouseCursorShape == MouseCursorShape.Wait)
                {
                    Cursor = Cursors.WaitCursor;
                }
            }
        }

        /// <summary>
        /// Passes each timer tick on as TimerElapsed, with this view as the sender.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            TimerElapsed?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// The timer is unhooked first so that no tick reaches the presenter after it has been
        /// cleaned up. The child views are then cleaned up, and each is set to null, which removes
        /// its control through its setter. Controls.Clear drops the designer panels, and clearing
        /// ToolBase means members such as OnShowControl must not be used afterwards.
        /// </summary>
        public void CleanUp()
        {
            timer.Tick -= timer_Tick;
            Presenter?.Cleanup();

            StatusView?.CleanUp();
            SettingsView?.CleanUp();
            ToolBarView?.CleanUp();
            ChannelListView?.CleanUp();
            GraphView?.CleanUp();

            StatusView = null;
            SettingsView = null;
            ToolBarView = null;
            ChannelListView = null;
            GraphView = null;

            Controls.Clear();

            ToolBase = null;
        }

        /// <summary>
        /// components owns the timer, so disposing it also disposes the timer. The presenter's
        /// Cleanup runs here whether disposing is true or false, and after any earlier CleanUp or
        /// presenter swap, so it can be called more than once.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            _presenter?.Cleanup();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout, sizes and docking come from the resource file through ApplyResources. The timer
        /// is created inside components so Dispose frees it, and its Tick handler is attached here
        /// and detached in CleanUp.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(OscilloscopeView));
            OscillogramAndChannelSplitView = new SplitContainer();
            RecordingSetupPanel = new Panel();
            ToolBarPanel = new Panel();
            timer = new Timer(components);
            ((ISupportInitialize)OscillogramAndChannelSplitView).BeginInit();
            OscillogramAndChannelSplitView.SuspendLayout();
            SuspendLayout();
            // 
            // OscillogramAndChannelSplitView
            // 
            OscillogramAndChannelSplitView.BackColor = SystemColors.ButtonShadow;
            resources.ApplyResources(OscillogramAndChannelSplitView, "OscillogramAndChannelSplitView");
            OscillogramAndChannelSplitView.Name = "OscillogramAndChannelSplitView";
            OscillogramAndChannelSplitView.Panel1.BackColor = SystemColors.Control;
            OscillogramAndChannelSplitView.Panel2.BackColor = SystemColors.Control;
            // 
            // RecordingSetupPanel
            // 
            resources.ApplyResources(RecordingSetupPanel, "RecordingSetupPanel");
            RecordingSetupPanel.Name = "RecordingSetupPanel";
            // 
            // ToolBarPanel
            // 
            resources.ApplyResources(ToolBarPanel, "ToolBarPanel");
            ToolBarPanel.Name = "ToolBarPanel";
            // 
            // timer
            // 
            timer.Tick += timer_Tick;
            // 
            // OscilloscopeView
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(OscillogramAndChannelSplitView);
            Controls.Add(RecordingSetupPanel);
            Controls.Add(ToolBarPanel);
            Name = "OscilloscopeView";
            ((ISupportInitialize)OscillogramAndChannelSplitView).EndInit();
            OscillogramAndChannelSplitView.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
