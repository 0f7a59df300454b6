/*
 * Hosts a WinForms tool strip for oscillograms and turns each button or menu click into a command
 * name, read from the clicked item's Tag, that is passed to a toolbar presenter. Commands that
 * have no item on this strip are forwarded to an optional separated toolbar view, which also holds
 * the hint flags. The view listens to the oscillogram list, to one online oscillogram and to the
 * selected oscillogram. It rebuilds the time base combo box and switches the recording commands on
 * or off from device and view-only state. The constructor needs a tool base, assigning Presenter
 * calls its Initialize with this view, and CleanUp and Dispose release presenter, separated view
 * and event subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Lanrovel.Oscilloscope2.Common;
using Lanrovel.Oscilloscope2.Contracts;
using Lanrovel.Oscilloscope2.Contracts.Model.Device;
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;
using Lanrovel.Oscilloscope2.Contracts.Presenter;
using Lanrovel.Oscilloscope2.Contracts.View;

namespace Lanrovel.Oscilloscope2.Implementations.View.Views
{
    /// <summary>
    /// Implements IToolBarView. Enabled state, checked state and command routing are all keyed by
    /// the string Tag of tool strip items.
    /// </summary>
    public sealed class ToolBarView : UserControl, IToolBarView
    {
        #region Fields
        /// <summary>
        /// List whose add, remove and select events drive the time base combo box. It is only
        /// replaced through the Oscillograms setter, so subscriptions move with it.
        /// </summary>
        private IOscillogramList _oscillograms;
        /// <summary>
        /// Held as IToolBarPresenter because the Presenter setter rejects any other type.
        /// </summary>
        private IToolBarPresenter _presenter;
        /// <summary>
        /// Oscillogram whose PropertyChanged and ChannelSignalSourceChanged events this view is
        /// subscribed to. It is set from OscillogramSelected event args and may differ from the
        /// list's SelectedOscillogram until that event arrives.
        /// </summary>
        private IOscillogram _selectedOscillogram;
        /// <summary>
        /// Last state pushed in through OscilloscopeState. RefreshView hands it to the device
        /// facade to decide whether recording is running.
        /// </summary>
        private OscilloscopeStates _oscilloscopeState;
        /// <summary>
        /// Optional second toolbar that receives commands this strip has no item for. It also owns
        /// the user hint and settings changed hint flags.
        /// </summary>
        private ISeparatedToolBarView _separatedToolBarView;
        #endregion

        #region Construction / Destruction

        /// <summary>
        /// Throws ArgumentNullException for a null toolBase before any control is created.
        /// </summary>
        public ToolBarView(IToolBase toolBase)
        {
            ToolBase = toolBase ?? throw new ArgumentNullException(nameof(toolBase));

            // Must run first: the tool strip items used below and in the event handlers are
            // created here.
            InitializeComponent();

            // Assigning through the property subscribes to the list's events.
            Oscillograms = toolBase.Oscillograms;

            // Hide the stage selector for the time being.
            const bool visible = false;
            StageSelectorComboBox.Visible = toolStripSeparator2.Visible = visible;

            // A single adapter supplies both the host's icons and the icon size preference.
            var frameAdapter = ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter();
            // Provider images replace the designer's 32x32 icons only where the provider returns
            // non-null. A null image keeps the current one.
            var resourceProvider = frameAdapter.ResourceProvider;
            if (resourceProvider != null)
            {
                tsLoad.Image = resourceProvider.FileOpenImage ?? tsLoad.Image;
                tsLoadOscillogram.Image = resourceProvider.LoadOscilloscopeImage ?? tsLoadOscillogram.Image;
                tsSave.Image = resourceProvider.SaveImage ?? tsSave.Image;
                tsCopy.Image = resourceProvider.CopyImage ?? tsCopy.Image;
                tsPrint.Image = resourceProvider.PrintImage ?? tsPrint.Image;
                tsShowCursor.Image = resourceProvider.ShowCursorImage ?? tsShowCursor.Image;
                tsCenterCursor.Image = resourceProvider.CenterCursorImage ?? tsCenterCursor.Image;
                tsAutoscale.Image = resourceProvider.AutoScaleImage ?? tsAutoscale.Image;
                tsZoom.Image = resourceProvider.ZoomImage ?? tsZoom.Image;
                tsToolSettings.Image = resourceProvider.SettingsImage ?? tsToolSettings.Image;
            }

            // Runs after the provider block, so when small icons are preferred the built-in 16x16
            // images win even over provider images.
            if (!frameAdapter.IsLargeIconSetPreferred)
            {
                tsLoad.Image = ViewResources.open_16x16;
                tsLoadOscillogram.Image = ViewResources.upload_oscillogram_from_device_16x16;
                tsSave.Image = ViewResources.save_16x16;
                tsCopy.Image = ViewResources.copy_16x16;
                tsPrint.Image = ViewResources.print_16x16;
                tsShowCursor.Image = ViewResources.rulerImage;
                tsCenterCursor.Image = ViewResources.rulerCenteredImage;
                tsAutoscale.Image = ViewResources.auto_scaling_16x16;
                tsZoom.Image = ViewResources.zoom_16x16;
                tsToolSettings.Image = ViewResources.settings_16x16;
            }

            IsUserHintReactive = true;
        }

        /// <summary>
        /// Detaches from the oscillogram list and from the selected oscillogram even when disposing
        /// is false. Otherwise those event sources would keep referencing this control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            UnregisterEvents();

            if (_selectedOscillogram != null)
            {
                _selectedOscillogram.PropertyChanged -= SelectedOscillogram_PropertyChanged;
                _selectedOscillogram.Channels.ChannelSignalSourceChanged -= Channels_ChannelSignalSourceChanged;
                _selectedOscillogram = null;
            }

            ToolBase = null;

            base.Dispose(disposing);
        }
        #endregion


        #region Disposing
        /// <summary>
        /// Releases the separated toolbar and the presenter, each only if set. It does not detach
        /// oscillogram events; Dispose does that.
        /// </summary>
        public void CleanUp()
        {
            _separatedToolBarView?.CleanUp();
            _separatedToolBarView = null;

            Presenter?.Cleanup();
            _presenter = null;

            ToolBase = null;
        }
        #endregion

        #region Utility

        public IToolBase ToolBase { get; private set; }

        /// <summary>
        /// Setter cleans up any previous presenter first. A value that is null or not an
        /// IToolBarPresenter then leaves _presenter null and throws InvalidCastException. A valid
        /// one is initialized with this view.
        /// </summary>
        public IPresenter Presenter
        {
            get
            {
                return _presenter;
            }

            [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "Lanrovel.Oscilloscope2.Contracts.Presenter.IPresenter.Initialize(Lanrovel.Oscilloscope2.Contracts.View.IView)")]
            set
            {
                if (_presenter != null)
                {
                    _presenter.Cleanup();
                }

                _presenter = value as IToolBarPresenter;
                if (_presenter == null)
                {
                    throw new InvalidCastException("Presenter instance is of wrong type.");
                }

                _presenter.Initialize(this);
            }
        }

        /// <summary>
        /// Read-only is the inverse of Enabled on the whole user control, so every child item is
        /// disabled with it.
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                return !Enabled;
            }
            set
            {
                Enabled = !value;
            }
        }

        private IToolBarPresenter ToolBarPresenter
        {
            get
            {
                return Presenter as IToolBarPresenter;
            }
        }

        /// <summary>
        /// The local isEnabled is true when the device adapter is read-only or view-only mode is
        /// active. In that case, or when there is no list, all four recording commands are disabled
        /// and the time base combo box is left as it is. LoadOscillogram is disabled only in the
        /// first case.
        /// </summary>
        public void RefreshView()
        {
            bool isEnabled = ToolBase.DeviceFacade.DeviceAdapter.IsReadOnly;
            isEnabled |= ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().IsViewOnlyModeActive;
            if (isEnabled || Oscillograms == null)
            {
                SetCommandEnabled("StartRecording", false);
                SetCommandEnabled("StartConfiguredRecording", false);
                SetCommandEnabled("StartCharging", false);
                SetCommandEnabled("StopRecording", false);

                if (isEnabled)
                {
                    SetCommandEnabled("LoadOscillogram", false);
                }

                return;
            }

            // Recording commands apply only to an online oscillogram. Any other selection disables
            // them all.
            var oscillogram = Oscillograms.SelectedOscillogram as IOnlineOscillogram;
            if (oscillogram == null)
            {
                SetCommandEnabled("StartRecording", false);
                SetCommandEnabled("StartConfiguredRecording", false);
                SetCommandEnabled("StartCharging", false);
                SetCommandEnabled("StopRecording", false);

                return;
            }

            // Example: two signal sources and no recording running enable the three start commands
            // and disable StopRecording. While recording, only StopRecording is enabled.
            var isRecording = ToolBase.DeviceFacade.CheckIfDeviceIsRecording(OscilloscopeState);
            var isInputSelected = (oscillogram.Channels.SignalSourcesCount > 0);

            SetCommandEnabled("StartRecording", isInputSelected && !isRecording);
            SetCommandEnabled("StartConfiguredRecording", isInputSelected && !isRecording);
            SetCommandEnabled("StartCharging", isInputSelected && !isRecording);
            SetCommandEnabled("StopRecording", isRecording);

            RefreshTimeBaseComboBox();
        }

        /// <summary>
        /// Clears and refills the combo box on every call. Existing items are never reused, so
        /// selection is always re-derived from the selected oscillogram's ViewTimeBase.
        /// </summary>
        private void RefreshTimeBaseComboBox()
        {
            TimeBaseComboBox.Items.Clear();

            bool isDisabled = ToolBase.DeviceFacade.DeviceAdapter.IsReadOnly;
            isDisabled |= ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().IsViewOnlyModeActive;
            var oscillogram = Oscillograms?.SelectedOscillogram;
            // Label and combo box are disabled together when the device is read-only, view-only
            // mode is on, or nothing is selected.
            if (isDisabled || Oscillograms == null || oscillogram == null)
            {
                TimeBaseComboBox.Enabled = false;
                TimeBaseLabel.Enabled = false;
                return;
            }

            if (oscillogram.Channels.SignalSourcesCount <= 0)
            {
                TimeBaseComboBox.Enabled = false;
                TimeBaseLabel.Enabled = false;
                return;
            }

            TimeBaseComboBox.Enabled = true;
            TimeBaseLabel.Enabled = true;

            // Controls may end up enabled but empty here: the list has a selection while no
            // OscillogramSelected event has yet set _selectedOscillogram.
            if (_selectedOscillogram == null)
            {
                return;
            }

            ComboBoxImageItem<ulong> active = null;
            List<ulong> allowedTimeBaseValues = new List<ulong>();
            // Merges, without duplicates, the allowed values of every oscillogram in the tool base
            // list plus each oscillogram's own TimeBase. This keeps a current value selectable
            // even if the device would not allow it.
            foreach (IOscillogram osci in ToolBase.Oscillograms.Oscillograms)
            {
                foreach (ulong allowedValue in ToolBase.DeviceFacade.CalculateAllowedTimeBaseValues(osci))
                {
                    if (!allowedTimeBaseValues.Contains(allowedValue))
                    {
                        allowedTimeBaseValues.Add(allowedValue);
                    }
                }

                if (!allowedTimeBaseValues.Contains(osci.TimeBase))
                {
                    allowedTimeBaseValues.Add(osci.TimeBase);
                }
            }

            // Example: A allows 100, 200, 500 with TimeBase 300, and B allows 200, 1000 with
            // TimeBase 200. The sorted list is 100, 200, 300, 500, 1000.
            allowedTimeBaseValues.Sort();

            var culture = ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().RegionalCulture;
            foreach (ulong value in allowedTimeBaseValues)
            {
                // Item text is produced by Converter with the regional culture of the frame
                // environment.
                var item = new ComboBoxImageItem<ulong>(value, Converter.ToString(culture, value, 3));
                TimeBaseComboBox.Items.Add(item);
                if (item.Value == _selectedOscillogram.ViewTimeBase)
                {
                    active = item;
                }
            }

            // Because the list is ascending, this picks the first value at or above ViewTimeBase
            // and overrides the exact match found above. With the values above, ViewTimeBase 400
            // selects 500.
            foreach (var item in TimeBaseComboBox.Items)
            {
                var typedItem = item as ComboBoxImageItem<ulong>;
                if (typedItem != null && typedItem.Value >= _selectedOscillogram.ViewTimeBase)
                {
                    active = typedItem;
                    break;
                }
            }

            // When ViewTimeBase is above every value, the largest is used. ViewTimeBase 2000
            // selects 1000.
            if (active == null && TimeBaseComboBox.Items.Count > 0)
            {
                active = TimeBaseComboBox.Items[(TimeBaseComboBox.Items.Count - 1)] as ComboBoxImageItem<ulong>;
            }

            // Setting the selection raises SelectedIndexChanged, and that handler writes the
            // chosen value back to ViewTimeBase.
            TimeBaseComboBox.SelectedItem = active;
        }

        /// <summary>
        /// Setter always unsubscribes from the old list before storing the new one, so handlers are
        /// never attached twice. Null is accepted and leaves nothing subscribed.
        /// </summary>
        public IOscillogramList Oscillograms
        {
            get
            {
                return _oscillograms;
            }
            set
            {
                UnregisterEvents();

                _oscillograms = value;

                RegisterEvents();
            }
        }
        #endregion

        #region Command logic
        /// <summary>
        /// Searches top-level items and the menu items of drop-down buttons, split buttons
        /// included, by Tag. name.Equals returns false for a null or non-string Tag.
        /// </summary>
        private ToolStripItem GetItem(string name)
        {
            for (; ; )
            {
                foreach (object item in osciToolBar.Items)
                {
                    ToolStripItem toolItem = item as ToolStripItem;
                    if (toolItem != null)
                    {
                        if (name.Equals(toolItem.Tag))
                        {
                            return toolItem;
                        }

                        ToolStripDropDownButton dropDownButtonItem = item as ToolStripDropDownButton;
                        if (dropDownButtonItem != null)
                        {
                            foreach (object dropDown in dropDownButtonItem.DropDownItems)
                            {
                                ToolStripMenuItem menuItem = dropDown as ToolStripMenuItem;
                                if (menuItem != null && name.Equals(menuItem.Tag))
                                {
                                    return menuItem;
                                }
                            }
                        }
                    }
                }

                // StartRecording gets one more pass under the tag StartChargingAndRecording. Any
                // other unmatched name ends the loop and returns null.
                if (name == "StartRecording")
                {
                    name = "StartChargingAndRecording";
                    continue;
                }

                break;
            }

            return null;
        }

        /// <summary>
        /// Only top-level ToolStripButton items qualify, so checked state applies to plain buttons
        /// such as ShowCursor and Zoom, never to drop-down or menu items.
        /// </summary>
        private ToolStripButton GetButton(string name)
        {
            foreach (object item in osciToolBar.Items)
            {
                ToolStripButton buttonItem = item as ToolStripButton;
                if (buttonItem != null && name.Equals(buttonItem.Tag))
                {
                    return buttonItem;
                }
            }

            return null;
        }

        /// <summary>
        /// No item on this strip carries the Start or Stop recording tags, so those calls reach the
        /// separated toolbar when one is assigned. Unknown names are ignored if none is.
        /// </summary>
        public void SetCommandEnabled(string name, bool enabled)
        {
            var item = GetItem(name);
            if (item != null)
            {
                item.Enabled = enabled;
            }
            else if (_separatedToolBarView != null)
            {
                _separatedToolBarView.SetCommandEnabled(name, enabled);
            }
        }

        /// <summary>
        /// Returns false when neither this strip nor a separated toolbar knows the command.
        /// </summary>
        public bool GetCommandEnabled(string name)
        {
            var item = GetItem(name);
            if (item != null)
            {
                return item.Enabled;
            }
            else if (_separatedToolBarView != null)
            {
                return _separatedToolBarView.GetCommandEnabled(name);
            }

            return false;
        }

        /// <summary>
        /// Same routing as SetCommandEnabled but through GetButton. The StartRecording fallback
        /// does not apply here.
        /// </summary>
        public void SetCommandChecked(string name, bool isChecked)
        {
            var button = GetButton(name);
            if (button != null)
            {
                button.Checked = isChecked;
            }
            else if (_separatedToolBarView != null)
            {
                _separatedToolBarView.SetCommandChecked(name, isChecked);
            }
        }

        public bool GetCommandChecked(string name)
        {
            var button = GetButton(name);
            if (button != null)
            {
                return button.Checked;
            }
            else if (_separatedToolBarView != null)
            {
                return _separatedToolBarView.GetCommandChecked(name);
            }

            return false;
        }
        #endregion

        #region Oscilloscope state
        /// <summary>
        /// Every assignment refreshes command states, even when the value is unchanged.
        /// </summary>
        public OscilloscopeStates OscilloscopeState
        {
            get
            {
                return _oscilloscopeState;
            }
            set
            {
                _oscilloscopeState = value;
                RefreshView();
            }
        }
        #endregion

        #region User interface
        /// <summary>
        /// Reads false and drops writes while no separated toolbar is assigned.
        /// </summary>
        public bool IsUserHintReactive
        {
            get
            {
                return (_separatedToolBarView == null) ? false : _separatedToolBarView.IsUserHintReactive;
            }
            set
            {
                if (_separatedToolBarView != null)
                {
                    _separatedToolBarView.IsUserHintReactive = value;
                }
            }
        }
        #endregion

        #region Separated Toolbar view support
        /// <summary>
        /// Sets this view as owner of the separated toolbar before storing it. A previously
        /// assigned one is replaced without CleanUp.
        /// </summary>
        public void AssignSeparatedToolBarView(ISeparatedToolBarView toolBarView)
        {
            toolBarView.OwnerView = this;

            _separatedToolBarView = toolBarView;
        }

        /// <summary>
        /// Cleans up the passed view and clears the field regardless of whether it is the assigned
        /// one.
        /// </summary>
        public void RemoveSeparatedToolBarView(ISeparatedToolBarView toolBarView)
        {
            toolBarView.CleanUp();

            _separatedToolBarView = null;
        }
        #endregion

        #region Events

        /// <summary>
        /// Detaches from the first online oscillogram Find returns at this moment. RegisterEvents
        /// attaches in the same way.
        /// </summary>
        private void UnregisterEvents()
        {
            if (_oscillograms == null)
            {
                return;
            }

            _oscillograms.OscillogramAdded -= Oscillograms_OscillogramAdded;
            _oscillograms.OscillogramRemoved -= Oscillograms_OscillogramRemoved;
            _oscillograms.OscillogramSelected -= Oscillograms_OscillogramSelected;

            var onlineOscillogram = _oscillograms.Find<IOnlineOscillogram>();
            if (onlineOscillogram != null)
            {
                onlineOscillogram.PropertyChanged -= onlineOscillogram_PropertyChanged;
            }
        }

        private void RegisterEvents()
        {
            if (_oscillograms == null)
            {
                return;
            }

            _oscillograms.OscillogramAdded += Oscillograms_OscillogramAdded;
            _oscillograms.OscillogramRemoved += Oscillograms_OscillogramRemoved;
            _oscillograms.OscillogramSelected += Oscillograms_OscillogramSelected;

            var onlineOscillogram = _oscillograms.Find<IOnlineOscillogram>();
            if (onlineOscillogram != null)
            {
                onlineOscillogram.PropertyChanged += onlineOscillogram_PropertyChanged;
            }
        }

        /// <summary>
        /// Forwards to the separated toolbar like IsUserHintReactive. It reads false without one.
        /// </summary>
        public bool SettingsChangedHintActive
        {
            get
            {
                return (_separatedToolBarView == null) ? false : _separatedToolBarView.SettingsChangedHintActive;
            }
            set
            {
                if (_separatedToolBarView != null)
                {
                    _separatedToolBarView.SettingsChangedHintActive = value;
                }
            }
        }

        /// <summary>
        /// Sets the settings changed hint for any property name starting with Trigger and for the
        /// listed settings. Nothing here ever clears it.
        /// </summary>
        private void onlineOscillogram_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.StartsWith("Trigger"))
            {
                SettingsChangedHintActive = true;
            }

            switch (e.PropertyName)
            {
                case "Channels":
                case "SampleRate":
                case "Delay":
                case "Trigger":
                case "TimeBase":
                    SettingsChangedHintActive = true;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Keeps the ShowCursor button's checked state and the time base selection in step with the
        /// selected oscillogram.
        /// </summary>
        private void SelectedOscillogram_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "IsCursorVisible":
                    SetCommandChecked("ShowCursor", _selectedOscillogram.IsCursorVisible);
                    break;
                case "ViewTimeBase":
                    RefreshTimeBaseComboBox();
                    break;
                default:
                    break;
            }
        }

        private void Oscillograms_OscillogramRemoved(object sender, OscillogramEventArgs args)
        {
            RefreshTimeBaseComboBox();
        }

        private void Oscillograms_OscillogramAdded(object sender, OscillogramEventArgs args)
        {
            RefreshTimeBaseComboBox();
        }

        /// <summary>
        /// A selection event with no selected oscillogram in the list is ignored, and the previous
        /// subscriptions stay in place.
        /// </summary>
        private void Oscillograms_OscillogramSelected(object sender, OscillogramEventArgs args)
        {
            if (_oscillograms.SelectedOscillogram == null)
            {
                return;
            }

            // Hide the stage selector for the time being.
            const bool visible = false;
            StageSelectorComboBox.Visible = toolStripSeparator2.Visible = visible;

            // Moves both subscriptions from the old selection to the new one so that only one
            // oscillogram feeds this view.
            if (_selectedOscillogram != null)
            {
                _selectedOscillogram.PropertyChanged -= SelectedOscillogram_PropertyChanged;
                _selectedOscillogram.Channels.ChannelSignalSourceChanged -= Channels_ChannelSignalSourceChanged;
            }

            _selectedOscillogram = args.Oscillogram;

            if (_selectedOscillogram != null)
            {
                _selectedOscillogram.PropertyChanged += SelectedOscillogram_PropertyChanged;
                _selectedOscillogram.Channels.ChannelSignalSourceChanged += Channels_ChannelSignalSourceChanged;
            }

            RefreshTimeBaseComboBox();
        }

        private void Channels_ChannelSignalSourceChanged(object sender, ChannelEventArgs e)
        {
            RefreshTimeBaseComboBox();
        }

        #endregion

        /// <summary>
        /// Null checks matter because clearing or refilling the items can raise this event while
        /// nothing is selected.
        /// </summary>
        private void TimeBaseComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            var comboBox = sender as ToolStripComboBox;
            if (comboBox == null)
            {
                return;
            }

            if (_selectedOscillogram == null || comboBox.SelectedItem == null)
            {
                return;
            }

            // If the oscillogram reports this as a ViewTimeBase change, the list is rebuilt and
            // the same value is reselected.
            _selectedOscillogram.ViewTimeBase = ((ComboBoxImageItem<ulong>)comboBox.SelectedItem).Value;
        }

        /// <summary>
        /// Ignores clicks when no presenter is set, when the sender is not a tool strip item, or
        /// when its Tag is not a non-empty string. The Tag string is the command name.
        /// </summary>
        private void ToolBarButton_Click(object sender, EventArgs e)
        {
            if (ToolBarPresenter == null)
            {
                return;
            }

            var sourceItem = (sender as ToolStripItem);
            if (sourceItem == null)
            {
                return;
            }

            var command = sourceItem.Tag as string;
            if (string.IsNullOrEmpty(command))
            {
                return;
            }

            // Input focus moves to this control before the presenter handles the command.
            Focus();
            // A false result from the presenter shows a warning box. No other outcome is reported.
            if (!ToolBarPresenter.CommandClicked(command))
            {
                MessageBox.Show(ViewResources.InvalidOscilogram, ViewResources.InvalidOsciloscopeHeader, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The only strip GetItem and GetButton search. Item order here is the order they match
        /// tags in.
        /// </summary>
        private System.Windows.Forms.ToolStrip osciToolBar;
        private System.Windows.Forms.ToolStripButton tsLoad;
        private System.Windows.Forms.ToolStripButton tsSave;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripDropDownButton tsCopy;
        private System.Windows.Forms.ToolStripMenuItem tsmiCopyAsText;
        private System.Windows.Forms.ToolStripMenuItem tsmiCopyAsImage;
        private System.Windows.Forms.ToolStripMenuItem tsmiCopyAsCSV;
        private System.Windows.Forms.ToolStripButton tsZoom;
        private System.Windows.Forms.ToolStripButton tsShowCursor;
        private System.Windows.Forms.ToolStripButton tsLoadOscillogram;
        private System.Windows.Forms.ToolStripDropDownButton tsCenterCursor;
        private System.Windows.Forms.ToolStripMenuItem miCenterCursor1;
        private System.Windows.Forms.ToolStripMenuItem miCenterCursor2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton tsToolSettings;
        private System.Windows.Forms.ToolStripSplitButton tsAutoscale;
        private System.Windows.Forms.ToolStripMenuItem setAllToZeroLevelToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyAsRawToolStripMenuItem;
        private System.Windows.Forms.ToolStripLabel TimeBaseLabel;
        /// <summary>
        /// Filled by RefreshTimeBaseComboBox with ComboBoxImageItem&lt;ulong&gt; entries that carry
        /// the time base value.
        /// </summary>
        private System.Windows.Forms.ToolStripComboBox TimeBaseComboBox;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        /// <summary>
        /// Hidden together with toolStripSeparator2 in the constructor and on each selection.
        /// </summary>
        private System.Windows.Forms.ToolStripComboBox StageSelectorComboBox;
        private System.Windows.Forms.ToolStripButton tsPrint;

        /// <summary>
        /// Builds the strip and assigns each item its Tag command name. Copy and CenterCursor have
        /// no click handler, so only their menu items issue commands. Autoscale issues its command
        /// on ButtonClick, and its dropdown item issues SetAllToZeroLevel.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ToolBarView));
            this.osciToolBar = new System.Windows.Forms.ToolStrip();
            this.tsLoad = new System.Windows.Forms.ToolStripButton();
            this.tsLoadOscillogram = new System.Windows.Forms.ToolStripButton();
            this.tsSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsCopy = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmiCopyAsText = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCopyAsImage = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCopyAsCSV = new System.Windows.Forms.ToolStripMenuItem();
            this.copyAsRawToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsPrint = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tsShowCursor = new System.Windows.Forms.ToolStripButton();
            this.tsCenterCursor = new System.Windows.Forms.ToolStripDropDownButton();
            this.miCenterCursor1 = new System.Windows.Forms.ToolStripMenuItem();
            this.miCenterCursor2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsAutoscale = new System.Windows.Forms.ToolStripSplitButton();
            this.setAllToZeroLevelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsZoom = new System.Windows.Forms.ToolStripButton();
            this.tsToolSettings = new System.Windows.Forms.ToolStripButton();
            this.TimeBaseLabel = new System.Windows.Forms.ToolStripLabel();
            this.TimeBaseComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.StageSelectorComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.osciToolBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // osciToolBar
            // 
            resources.ApplyResources(this.osciToolBar, "osciToolBar");
            this.osciToolBar.CanOverflow = false;
            this.osciToolBar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.osciToolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsLoad,
            this.tsLoadOscillogram,
            this.tsSave,
            this.toolStripSeparator1,
            this.tsCopy,
            this.tsPrint,
            this.toolStripSeparator5,
            this.tsShowCursor,
            this.tsCenterCursor,
            this.toolStripSeparator4,
            this.tsAutoscale,
            this.tsZoom,
            this.tsToolSettings,
            this.TimeBaseLabel,
            this.TimeBaseComboBox,
            this.toolStripSeparator2,
            this.toolStripLabel1,
            this.StageSelectorComboBox});
            this.osciToolBar.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.osciToolBar.Name = "osciToolBar";
            this.osciToolBar.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            // 
            // tsLoad
            // 
            this.tsLoad.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsLoad.Image = ViewResources.open_32x32;
            resources.ApplyResources(this.tsLoad, "tsLoad");
            this.tsLoad.Name = "tsLoad";
            this.tsLoad.Tag = "Load";
            this.tsLoad.Click += new System.EventHandler(this.ToolBarButton_Click);
            // 
            // tsLoadOscillogram
            // 
            this.tsLoadOscillogram.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsLoadOscillogram.Image = ViewResources.upload_oscillogram_from_device_32x32;
            resources.ApplyResources(this.tsLoadOscillogram, "tsLoadOscillogram");
            this.tsLoadOscillogram.Name = "tsLoadOscillogram";
            this.tsLoadOscillogram.Tag = "LoadOscillogram";
            this.tsLoadOscillogram.Click += new System.EventHandler(this.ToolBarButton_Click);
            // 
            // tsSave
            // 
            this.tsSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsSave, "tsSave");
            this.tsSave.Image = ViewResources.save_32x32;
            this.tsSave.Name = "tsSave";
            this.tsSave.Tag = "Save";
            this.tsSave.Click += new System.EventHandler(this.ToolBarButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // tsCopy
            // 
            this.tsCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsCopy.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiCopyAsText,
            this.tsmiCopyAsImage,
            this.tsmiCopyAsCSV,
            this.copyAsRawToolStripMenuItem});
            this.tsCopy.Image = ViewResources.copy_32x32;
            resources.ApplyResources(this.tsCopy, "tsCopy");
            this.tsCopy.Name = "tsCopy";
            this.tsCopy.Tag = "Copy";
            // 
            // tsmiCopyAsText
            // 
            this.tsmiCopyAsText.Name = "tsmiCopyAsText";
            resources.ApplyResources(this.tsmiCopyAsText, "tsmiCopyAsText");
            this.tsmiCopyAsText.Tag = "CopyAsText";
            this.tsmiCopyAsText.Click += new System.EventHandler(this.ToolBarButton_Click);
            // 
            // tsmiCopyAsImage
            // 
            this.tsmiCopyAsImage.Name = "tsmiCopyAsImage";
            resources.ApplyResources(this.tsmiCopyAsImage, "tsmiCopyAsImage");
            this.tsmiCopyAsImage.Tag = "CopyAsImage";
            this.tsmiCopyAsImage.Click += new System.EventHandler(this.ToolBarButton_Click);
            // 
            // tsmiCopyAsCSV
            // 
            this.tsmiCopyAsCSV.Name = "tsmiCopyAsCSV";
            resources.ApplyResources(this.tsmiCopyAsCSV, "tsmiCopyAsCSV");
            this.tsmiCopyAsCSV.Tag = "CopyAsTable";
            this.tsmiCopyAsCSV.Click += new System.EventHandler(this.ToolBarButton_Click);
            // 
            // copyAsRawToolStripMenuItem
            // 
            this.copyAsRawToolStripMenuItem.Name = "copyAsRawToolStripMenuItem";
            resources.ApplyResources(this.copyAsRawToolStripMenuItem, "copyAsRawToolStripMenuItem");
            this.copyAsRawToolStripMenuItem.Tag = "CopyAsRawValues";
            this.copyAsRawToolStripMenuItem.Click += new System.EventHandler(this.ToolBarButton_Click);
            // 
            // tsPrint
            // 
            this.tsPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsPrint.Image = ViewResources.print_32x32;
            resources.ApplyResources(this.tsPrint, "tsPrint");
            this.tsPrint.Name = "tsPrint";
            this.tsPrint.Tag = "Print";
            this.tsPrint.Click += new System.EventHandler(this.ToolBarButton_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // tsShowCursor
            // 
            this.tsShowCursor.CheckOnClick = true;
            this.tsShowCursor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsShowCursor.Image = ViewResources.ruler_32x32;
            resources.ApplyResources(this.tsShowCursor, "tsShowCursor");
            this.tsShowCursor.Name = "tsShowCursor";
            this.tsShowCursor.Tag = "ShowCursor";
            this.tsShowCursor.Click += new System.EventHandler(this.ToolBarButton_Click);
            // 
            // tsCenterCursor
            // 
            this.tsCenterCursor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsCenterCursor.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miCenterCursor1,
            this.miCenterCursor2});
            resources.ApplyResources(this.tsCenterCursor, "tsCenterCursor");
            this.tsCenterCursor.Image = ViewResources.move_cursor_visible_32x32;
            this.tsCenterCursor.Name = "tsCenterCursor";
            this.tsCenterCursor.Tag = "CenterCursor";
            // 
            // miCenterCursor1
            // 
            this.miCenterCursor1.Name = "miCenterCursor1";
            resources.ApplyResources(this.miCenterCursor1, "miCenterCursor1");
            this.miCenterCursor1.Tag = "CenterCursor1";
            this.miCenterCursor1.Click += new System.EventHandler(this.ToolBarButton_Click);
            // 
            // miCenterCursor2
            // 
            this.miCenterCursor2.Name = "miCenterCursor2";
            resources.ApplyResources(this.miCenterCursor2, "miCenterCursor2");
            this.miCenterCursor2.Tag = "CenterCursor2";
            this.miCenterCursor2.Click += new System.EventHandler(this.ToolBarButton_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // tsAutoscale
            // 
            this.tsAutoscale.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsAutoscale.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.setAllToZeroLevelToolStripMenuItem});
            this.tsAutoscale.Image = ViewResources.auto_scaling_32x32;
            resources.ApplyResources(this.tsAutoscale, "tsAutoscale");
            this.tsAutoscale.Name = "tsAutoscale";
            this.tsAutoscale.Tag = "Autoscale";
            this.tsAutoscale.ButtonClick += new System.EventHandler(this.ToolBarButton_Click);
            // 
            // setAllToZeroLevelToolStripMenuItem
            // 
            this.setAllToZeroLevelToolStripMenuItem.Name = "setAllToZeroLevelToolStripMenuItem";
            resources.ApplyResources(this.setAllToZeroLevelToolStripMenuItem, "setAllToZeroLevelToolStripMenuItem");
            this.setAllToZeroLevelToolStripMenuItem.Tag = "SetAllToZeroLevel";
            this.setAllToZeroLevelToolStripMenuItem.Click += new System.EventHandler(this.ToolBarButton_Click);
            // 
            // tsZoom
            // 
            this.tsZoom.CheckOnClick = true;
            this.tsZoom.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsZoom, "tsZoom");
            this.tsZoom.Image = ViewResources.zoom_32x32;
            this.tsZoom.Name = "tsZoom";
            this.tsZoom.Tag = "Zoom";
            this.tsZoom.Click += new System.EventHandler(this.ToolBarButton_Click);
            // 
            // tsToolSettings
            // 
            this.tsToolSettings.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsToolSettings.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsToolSettings.Image = ViewResources.settings_32x32;
            resources.ApplyResources(this.tsToolSettings, "tsToolSettings");
            this.tsToolSettings.Name = "tsToolSettings";
            this.tsToolSettings.Tag = "ToolSettings";
            this.tsToolSettings.Click += new System.EventHandler(this.ToolBarButton_Click);
            // 
            // TimeBaseLabel
            // 
            this.TimeBaseLabel.Name = "TimeBaseLabel";
            resources.ApplyResources(this.TimeBaseLabel, "TimeBaseLabel");
            // 
            // TimeBaseComboBox
            // 
            this.TimeBaseComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.TimeBaseComboBox, "TimeBaseComboBox");
            this.TimeBaseComboBox.Name = "TimeBaseComboBox";
            this.TimeBaseComboBox.SelectedIndexChanged += new System.EventHandler(this.TimeBaseComboBox_SelectedIndexChanged);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
            // 
            // StageSelectorComboBox
            // 
            this.StageSelectorComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.StageSelectorComboBox.Name = "StageSelectorComboBox";
            resources.ApplyResources(this.StageSelectorComboBox, "StageSelectorComboBox");
            // 
            // ToolBarView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.osciToolBar);
            this.Name = "ToolBarView";
            this.osciToolBar.ResumeLayout(false);
            this.osciToolBar.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
