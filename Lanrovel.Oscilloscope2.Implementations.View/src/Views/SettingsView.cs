/*
 * Shows and edits the recording settings of one oscillogram in a Windows Forms control: trigger,
 * edge, trigger value, delay, time base, sample rate and comments, plus a position offset for each
 * part of a merged recording. Assigning Oscillogram subscribes to the model's change events, and
 * those events call RefreshView, which rewrites every control from the model. User input flows the
 * other way, through KeyDown, Leave and Validating handlers that parse text, write the model and
 * raise property-change notifications, which come back as refreshes. The flags _updatingView,
 * _isUserEditing and _isUpdatingFromView keep the two directions from feeding into each other.
 */
namespace Lanrovel.Oscilloscope2.Implementations.View.Views
{
    using Contracts;
    using Contracts.Adapter;
    using Contracts.Exceptions;
    using Contracts.Model.Data;
    using Contracts.Model.Device;
    using Contracts.Model.Oscillogram;
    using Contracts.Presenter;
    using Contracts.View;
    using Dialogs;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// The control holds two tab pages and one panel. One page edits the next recording and the
    /// other shows the last recording read-only. The panel shows up to eight merged-part rows,
    /// fills the whole control and is brought to the front only for merged recordings. The
    /// constructor creates a presenter from the tool base, and the presenter receives this view
    /// through Initialize.
    /// </summary>
    public sealed class SettingsView : UserControl, ISettingsView
    {
        /// <summary>
        /// Backing field of Oscillogram. Handlers read it through the field or through the
        /// property, and both give the same reference. Only the property setter moves the event
        /// subscriptions, so assigning the field directly would leave handlers on the wrong
        /// recording.
        /// </summary>
        private IOscillogram _oscillogram;

        /// <summary>
        /// Held with its settings-specific type. The Presenter property exposes it as IPresenter
        /// and rejects a presenter of any other type.
        /// </summary>
        private ISettingsPresenter _presenter;

        /// <summary>
        /// Read only by RefreshView, which passes it to DeviceFacade.CheckIfDeviceIsRecording to
        /// decide whether the import button is enabled.
        /// </summary>
        private OscilloscopeStates _oscilloscopeState;

        /// <summary>
        /// Kept only so the getter can return it; the control itself is placed in ToolBarPanel.
        /// </summary>
        private ISeparatedToolBarView _localToolBarView;

        /// <summary>
        /// The four arrays are parallel: index i in each holds a control of merged row i, in
        /// designer order 1 to 8. RefreshMergedOscillogramPanel fills them by index, and the scroll
        /// handler finds a bar's row by searching _positionScrollBars. Reordering one array without
        /// the others breaks the pairing.
        /// </summary>
        private readonly Label[] _originNameLabels;

        private readonly Label[] _unitLabels;

        private readonly TextBox[] _positionTextBoxes;

        /// <summary>
        /// The scroll handler takes the index it finds in this array and uses it to read the
        /// position text box of the same row.
        /// </summary>
        private readonly HScrollBar[] _positionScrollBars;

        /// <summary>
        /// True only inside RefreshView's try block. Every change handler that writes the model
        /// returns while it is set, so texts and selections set by the refresh are not taken as
        /// user input and written back.
        /// </summary>
        private bool _updatingView;

        /// <summary>
        /// True only while PositionTextBox1_Validating runs. For that time it blocks
        /// RefreshMergedOscillogramPanel and any nested position validation.
        /// </summary>
        private bool _isUpdatingFromView;

        /// <summary>
        /// Set by a key press in the delay or sample rate box and cleared at the end of their
        /// Validating handlers. While it is set, RefreshView returns without touching any control.
        /// A failed sample rate check shows the hint dialog only while it is set.
        /// </summary>
        private bool _isUserEditing;

        /// <summary>
        /// A one-shot latch. After the first RecordSetup change of an uploaded recording has
        /// refreshed the view, it stays true and is never reset, even when another oscillogram is
        /// assigned.
        /// </summary>
        private bool _isLastSettingsUpdatedForFirstTime;

        /// <summary>
        /// Italic marks a text box whose content has been typed but not yet applied. The regular
        /// font comes back when a value is applied or when RefreshView runs.
        /// </summary>
        private readonly Font _italicFont;

        private readonly Font _regularFont;

        /// <summary>
        /// The view in <see cref="IsReadOnly"/> mode doesn't allows any user interaction.
        /// </summary>
        private bool isReadOnly;

        /// <summary>
        /// Flag to prevent double validation of the SampleRateTextBox. (workaround!)
        /// </summary>
        private bool sampleRateTextBoxValidated;

        /// <summary>
        /// The tool base must not be null: the panel colours below are read from it without a null
        /// check, although later steps use null-conditional access. The slot arrays are filled only
        /// after InitializeComponent has created the controls, and the presenter is created last,
        /// once every control exists.
        /// </summary>
        public SettingsView(IToolBase toolBase)
        {
            ToolBase = toolBase;

            // These are static settings, so they apply to every panel box drawn with
            // PanelExtensions, not only this view.
            PanelExtensions.PanelBoxBackgroundColor = Color.FromArgb(ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().PanelBoxBackgroundColor);
            PanelExtensions.PanelBoxLineColor = Color.FromArgb(ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().PanelBoxLineColor);

            // Every control referenced below is created here, so this call must come before any
            // control field is used.
            this.InitializeComponent();

            // label12 on the last-recording page and label31 on the next-settings page both take
            // the device's trigger condition text. When the device gives none, they keep their
            // resource text.
            if (!string.IsNullOrEmpty(this.ToolBase?.DeviceFacade?.TriggerConditionLabel))
            {
                this.label12.Text = this.ToolBase.DeviceFacade.TriggerConditionLabel;
                this.label31.Text = this.ToolBase.DeviceFacade.TriggerConditionLabel;
            }

            // The merged panel covers the whole control, so RefreshMergedOscillogramPanel decides,
            // by z-order and visibility, whether it or the settings panel is seen.
            this.MergedOscillogramPanel.Dock = DockStyle.Fill;
            
            var frameAdapter = this.ToolBase?.FrameAdapterFactory?.CreateFrameEnvironmentAdapter();
            var resourceProvider = frameAdapter?.ResourceProvider;
            if (resourceProvider != null)
            {
                // The provider's image is preferred. A null image falls back to the built-in icon,
                // which InitializeComponent has already assigned.
                this.ImportButton.Image = resourceProvider.ImportImage16X16 ?? ViewResources.import_16x16;
            }

            this._originNameLabels = new Label[8]
            {
                this.OriginNameLabel1,
                this.OriginNameLabel2,
                this.OriginNameLabel3,
                this.OriginNameLabel4,
                this.OriginNameLabel5,
                this.OriginNameLabel6,
                this.OriginNameLabel7,
                this.OriginNameLabel8
            };

            this._unitLabels = new Label[8]
            {
                this.unitLabel1,
                this.unitLabel2,
                this.unitLabel3,
                this.unitLabel4,
                this.unitLabel5,
                this.unitLabel6,
                this.unitLabel7,
                this.unitLabel8
            };

            this._positionTextBoxes = new TextBox[8]
            {
                this.PositionTextBox1,
                this.PositionTextBox2,
                this.PositionTextBox3,
                this.PositionTextBox4,
                this.PositionTextBox5,
                this.PositionTextBox6,
                this.PositionTextBox7,
                this.PositionTextBox8
            };

            this._positionScrollBars = new HScrollBar[8]
            {
                this.PositionScrollBar1,
                this.PositionScrollBar2,
                this.PositionScrollBar3,
                this.PositionScrollBar4,
                this.PositionScrollBar5,
                this.PositionScrollBar6,
                this.PositionScrollBar7,
                this.PositionScrollBar8
            };

            // Presenter's setter rejects any presenter that is not an ISettingsPresenter and calls
            // Initialize with this view, so the factory must return that type.
            if (this.ToolBase?.PresenterFactory != null)
            {
                this.Presenter = this.ToolBase.PresenterFactory.CreatePresenter<ISettingsPresenter>();
            }

            this.TriggerEdgeComboBox.InitializeImageDisplay();
            // This overrides the designer's drop-down height of 280.
            this.TriggerEdgeComboBox.DropDownHeight = 50;

            this.TimeBaseComboBox.InitializeImageDisplay();
            this.TriggerLabel.InitializeColorDisplay();
            this.LastTriggerSignalSourceLabel.InitializeColorDisplay();
            this.LastTriggerEdgeLabel.InitializeImageDisplay();

            // The regular font is borrowed from the text box. Only the italic font is created
            // here, so only it is disposed.
            this._regularFont = this.SampleRateTextBox.Font;
            this._italicFont = new Font(this.SampleRateTextBox.Font, FontStyle.Italic);
        }

        #region ISettingsView members

        public IOscillogram Oscillogram
        {
            get { return this._oscillogram; }
            // Detaches handlers from the old recording and its channels before switching, so the
            // old objects no longer call this view. Assigning null detaches and leaves the view as
            // it is.
            set
            {
                if (this.Oscillogram != null)
                {
                    foreach (IChannel channel in this.Oscillogram.Channels)
                    {
                        channel.PropertyChanged -= this.Channel_PropertyChanged;
                    }

                    this.Oscillogram.PropertyChanged -= this.Oscillogram_PropertyChanged;
                    this.Oscillogram.Channels.ChannelAdded -= this.Channels_ChannelAdded;
                    this.Oscillogram.Channels.ChannelRemoved -= this.Channels_ChannelRemoved;
                    this.Oscillogram.Channels.ChannelSignalSourceChanged -= this.Channels_ChannelSignalSourceChanged;
                }

                // The field changes before the null check, so assigning null clears the reference
                // after detaching. RefreshView then returns at once until a new recording is set.
                this._oscillogram = value;

                if (this.Oscillogram == null)
                {
                    return;
                }

                // Only channels that exist now get a handler. Channel add and remove events call
                // RefreshView, which does not attach handlers to added channels.
                foreach (IChannel channel in this.Oscillogram.Channels)
                {
                    channel.PropertyChanged += this.Channel_PropertyChanged;
                }

                // Handlers are attached only after the old recording is fully detached. Assigning
                // the same recording twice therefore still leaves exactly one subscription per
                // event.
                this.Oscillogram.PropertyChanged += this.Oscillogram_PropertyChanged;
                this.Oscillogram.Channels.ChannelAdded += this.Channels_ChannelAdded;
                this.Oscillogram.Channels.ChannelRemoved += this.Channels_ChannelRemoved;
                this.Oscillogram.Channels.ChannelSignalSourceChanged += this.Channels_ChannelSignalSourceChanged;

                // The refresh runs once the subscriptions are in place, so the controls show the
                // new recording at once. It returns early if the user is in the middle of typing a
                // delay or sample rate.
                this.RefreshView();
            }
        }

        public IToolBase ToolBase { get; private set; }

        public ISeparatedToolBarView LocalToolBarView
        {
            get
            {
                return this._localToolBarView;
            }
            // The value must be a Control because it is placed into ToolBarPanel and fills it.
            set
            {
                // Any other type throws before the panel is touched, so the previous tool bar
                // stays in place.
                var control = value as Control;
                if (control == null)
                {
                    throw new InvalidCastException("LocalToolBarView: Assigned value is not of type Control.");
                }

                // Clearing removes the earlier tool bar control from the panel without disposing
                // it.
                this.ToolBarPanel.Controls.Clear();
                this.ToolBarPanel.Controls.Add(control);
                control.Dock = DockStyle.Fill;
                this._localToolBarView = value;

                // With the small icon set, the tool bar loses 16 pixels of height, and the
                // comments box moves up and grows by the same amount.
                if (this.ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().IsLargeIconSetPreferred)
                {
                    return;
                }

                // The shift is relative to the current layout. Each assignment made while the
                // small icon set is preferred moves the controls by another 16 pixels.
                this.ToolBarPanel.Height -= 16;
                this.label13.Top -= 16;
                this.CommentsTextBox.Top -= 16;
                this.CommentsTextBox.Height += 16;
            }
        }

        public IPresenter Presenter
        {
            get
            {
                return this._presenter;
            }
            // The previous presenter is cleaned up before it is replaced. Assigning null cleans up
            // but does not clear the reference.
            set
            {
                if (this._presenter != null)
                {
                    this._presenter.Cleanup();
                }

                if (value == null)
                {
                    return;
                }

                // The as-cast leaves the field null when the type is wrong, so after the exception
                // the view holds no presenter at all.
                this._presenter = value as ISettingsPresenter;
                if (this._presenter == null)
                {
                    throw new InvalidCastException("Presenter instance is of wrong type.");
                }

                // The field is set before Initialize runs, so the presenter is already reachable
                // through Presenter during the call.
                this._presenter.Initialize(this);
            }
        }

        public bool IsReadOnly
        {
            get
            {
                return this.isReadOnly;
            }
            set
            {
                // RefreshView applies the flag in its final enable block. An archived recording
                // stays locked whatever the value.
                this.isReadOnly = value;
                this.RefreshView();
            }
        }

        public OscilloscopeStates OscilloscopeState
        {
            get
            {
                return this._oscilloscopeState;
            }

            set
            {
                // The refresh recomputes whether import is allowed in the new device state.
                this._oscilloscopeState = value;

                this.RefreshView();
            }
        }

        /// <summary>
        /// Rewrites every control from the oscillogram in a fixed order: the last-recording page,
        /// the merged panel, the edge list, the next-settings inputs, and finally the enabled state
        /// of each input. Later steps overwrite earlier ones, so the final enable block decides
        /// which inputs can be used.
        /// </summary>
        public void RefreshView()
        {
            // Skipped while the user has begun typing a delay or sample rate, so an incoming model
            // change does not overwrite half-typed text.
            if (this._isUserEditing)
            {
                return;
            }

            // Setting control texts below fires their change handlers. Those handlers check this
            // flag and ignore changes that come from the refresh itself.
            if (this._updatingView)
            {
                return;
            }

            if (this.Oscillogram == null)
            {
                return;
            }

            // The flag is set before the try, and the finally block clears it. An exception inside
            // the refresh therefore does not leave every change handler muted.
            this._updatingView = true;
            try
            {
                // This culture is used only for time base texts. Delay, sample rate and upload
                // time use the current culture.
                var culture = ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().RegionalCulture;

                // Fonts go back to regular, so a refresh drops any italic marking of pending
                // input.
                this.DelayTextBox.Font = this._regularFont;
                this.SampleRateTextBox.Font = this._regularFont;

                // Disabled first. Only the online branch below and the signal source check in the
                // next-settings block enable it again.
                this.ScalingButton.Enabled = false;

                // Without default rates the selection button is hidden, and the text box takes its
                // room: 97 wide instead of 72.
                if (this.ToolBase.DeviceFacade.DefaultSampleRates.Count == 0)
                {
                    this.SampleRateSelectionButton.Visible = false;
                    this.SampleRateTextBox.Width = 97;
                }
                else
                {
                    this.SampleRateSelectionButton.Visible = true;
                    this.SampleRateTextBox.Width = 72;
                }

                var onlineOscillogram = this.Oscillogram as IOnlineOscillogram;

                // There are three cases. A recording that is not uploaded shows the next-settings
                // page with every last-recording value unknown. An online recording shows both
                // pages, with last values taken from RecordSetup. Any other recording has only the
                // last-recording page.
                if (!this.Oscillogram.IsUploaded)
                {
                    if (!this.SettingsTabControl.TabPages.Contains(this.NextSettingsTabPage))
                    {
                        this.SettingsTabControl.TabPages.Insert(0, this.NextSettingsTabPage);
                    }

                    this.NextSettingsPanel.Visible = true;
                    this.SettingsTabControl.SelectedTab = this.NextSettingsTabPage;

                    this.LastTriggerSignalSourceLabel.Text = ViewResources.Unknown;
                    this.LastTriggerSignalSourceLabel.RemoveSymbolColor();
                    this.LastTriggerValueLabel.Text = ViewResources.Unknown;
                    this.LastTriggerValueHeadlineLabel.Text = ViewResources.Value;
                    this.LastTriggerDelayLabel.Text = ViewResources.Unknown;
                    this.LastTriggerEdgeLabel.Text = ViewResources.Unknown;
                    this.LastTriggerEdgeLabel.RemoveImage();
                    this.LastSampleRateLabel.Text = ViewResources.Unknown;
                    this.LastTimebaseLabel.Text = ViewResources.Unknown;
                    this.LastRecordingTimeLabel.Text = ViewResources.Unknown;

                    // Import is disabled while the device is recording.
                    this.ImportButton.Enabled = !ToolBase.DeviceFacade.CheckIfDeviceIsRecording(this.OscilloscopeState);
                    // The enable block at the end sets ImportButton again in every case, and
                    // SampleRateSelectionButton for any recording that is not archived.
                    this.SampleRateSelectionButton.Enabled = false;
                }
                else if (onlineOscillogram != null)
                {
                    if (!this.SettingsTabControl.TabPages.Contains(this.NextSettingsTabPage))
                    {
                        this.SettingsTabControl.TabPages.Insert(0, this.NextSettingsTabPage);
                    }

                    this.NextSettingsPanel.Visible = true;
                    this.SettingsTabControl.SelectedTab = this.NextSettingsTabPage;

                    // Values on this page come from RecordSetup. The unit, channel colour and
                    // scaling state below come from the oscillogram's current trigger instead.
                    this.LastTriggerSignalSourceLabel.Text = onlineOscillogram.RecordSetup.Trigger.DisplayText;
                    this.LastTriggerDelayLabel.Text = onlineOscillogram.RecordSetup.Trigger.Delay.ToString(CultureInfo.CurrentCulture);
                    this.LastTimebaseLabel.Text = global::Lanrovel.Oscilloscope2.Common.Converter.ToString(culture, onlineOscillogram.RecordSetup.TimeBase, 3);
                    // The sample rate is shown divided by 1,000,000. For example, 2,500,000 is
                    // shown as 2.5.
                    this.LastSampleRateLabel.Text = (onlineOscillogram.RecordSetup.SampleRate / 1000000.0).ToString(CultureInfo.CurrentCulture);
                    // A DateTime of 0 ticks means the upload time was never set, and it is shown
                    // as unknown.
                    this.LastRecordingTimeLabel.Text = onlineOscillogram.RecordSetup.UploadTime != new DateTime(0) ? onlineOscillogram.RecordSetup.UploadTime.ToString(CultureInfo.CurrentCulture) : ViewResources.Unknown;

                    var triggerWithValue = onlineOscillogram.RecordSetup.Trigger as ITriggerWithValue;

                    if (triggerWithValue != null)
                    {
                        var channelTrigger = this.Oscillogram.Trigger as IChannelTrigger;
                        string unit = string.Empty;
                        
                        if (channelTrigger != null)
                        {
                            this.LastTriggerSignalSourceLabel.SetSymbolColor(Color.FromArgb(channelTrigger.TriggerChannel.Color));

                            var scaled = channelTrigger.TriggerChannel.SignalSource as IScaled;
                            if (scaled != null)
                            {
                                unit = scaled.Unit;
                            }
                        }
                        else
                        {
                            this.LastTriggerSignalSourceLabel.RemoveSymbolColor();
                        }

                        var signalSourceTrigger = this.Oscillogram.Trigger as ISignalSourceTrigger;

                        if (signalSourceTrigger != null)
                        {
                            var scaledSignalSource = signalSourceTrigger.SignalSource as IScaled;
                            if (scaledSignalSource != null)
                            {
                                unit = scaledSignalSource.Unit;
                            }

                            if (signalSourceTrigger.SignalSource is IUserScalable)
                            {
                                // Scaling is offered only for user-scalable sources, and not for
                                // the Changing edge.
                                if (triggerWithValue != null ? triggerWithValue.TriggerEdge != TriggerEdge.Changing : true)
                                {
                                    this.ScalingButton.Enabled = true;
                                }
                            }
                        }

                        
                        // Edge text and image follow the same mapping as ConvertToString and
                        // ConvertToImage. Comparison edges get text but no image.
                        this.LastTriggerEdgeLabel.Text = ConvertToString(triggerWithValue.TriggerEdge);
                        if (triggerWithValue.TriggerEdge == TriggerEdge.Falling)
                        {
                            this.LastTriggerEdgeLabel.SetImage(ViewResources.fallingEdgeImage);
                        }
                        else if (triggerWithValue.TriggerEdge == TriggerEdge.Rising)
                        {
                            this.LastTriggerEdgeLabel.SetImage(ViewResources.raisingEdgeImage);
                        }
                        else if (triggerWithValue.TriggerEdge == TriggerEdge.Changing)
                        {
                            this.LastTriggerEdgeLabel.SetImage(ViewResources.changingEdgeImage);
                        }
                        else
                        {
                            this.LastTriggerEdgeLabel.RemoveImage();
                        }

                        // The label shows the set point, which is the value in display units, not
                        // the raw trigger value that Validating derives from it.
                        this.LastTriggerValueLabel.Text = global::Lanrovel.Oscilloscope2.Common.Converter.ToString(triggerWithValue.TriggerSetPointValue);
                        this.LastTriggerValueHeadlineLabel.Text = string.Format(CultureInfo.CurrentCulture, ViewResources.ValueLabelTemplate, unit);

                        // The enable block at the end of the refresh overrides these settings.
                        this.TriggerValueTextBox.Enabled = true;
                        this.TriggerValueTextBox.ReadOnly = false;
                        this.TriggerValueTextBox.BackColor = SystemColors.Window;
                    }
                    else
                    {
                        this.LastTriggerEdgeLabel.Text = ViewResources.Unknown;
                        this.LastTriggerValueLabel.Text = ViewResources.Unknown;
                        this.LastTriggerValueHeadlineLabel.Text = ViewResources.Value;
                        this.LastTriggerSignalSourceLabel.RemoveSymbolColor();
                        this.LastTriggerEdgeLabel.RemoveImage();
                    }

                    this.ImportButton.Enabled = !ToolBase.DeviceFacade.CheckIfDeviceIsRecording(this.OscilloscopeState);
                }
                else
                {
                    // The next-settings page is removed rather than hidden, and inserted again at
                    // index 0 when needed.
                    if (this.SettingsTabControl.TabPages.Contains(this.NextSettingsTabPage))
                    {
                        this.SettingsTabControl.TabPages.Remove(this.NextSettingsTabPage);
                    }

                    this.NextSettingsPanel.Visible = false;

                    // A recording without RecordSetup shows its own current trigger, delay, time
                    // base and sample rate as the last-recording values.
                    this.LastTriggerSignalSourceLabel.Text = this.Oscillogram.Trigger.DisplayText;
                    this.LastTriggerDelayLabel.Text = this.Oscillogram.Trigger.Delay.ToString(CultureInfo.CurrentCulture);
                    this.LastRecordingTimeLabel.Text = this.Oscillogram.UploadTime.ToString(CultureInfo.CurrentCulture);
                    // This overwrites the line above with the same text, or unknown when no upload
                    // time is set.
                    this.LastRecordingTimeLabel.Text = this.Oscillogram.UploadTime != new DateTime(0) ? this.Oscillogram.UploadTime.ToString(CultureInfo.CurrentCulture) : ViewResources.Unknown;

                    var triggerWithValue = this.Oscillogram.Trigger as ITriggerWithValue;
                    
                    if (triggerWithValue != null)
                    {
                        var channelTrigger = this.Oscillogram.Trigger as IChannelTrigger;
                        string unitlabel = string.Empty;
                        if (channelTrigger != null)
                        {
                            this.LastTriggerSignalSourceLabel.SetSymbolColor(Color.FromArgb(channelTrigger.TriggerChannel.Color));
                            var scaled = channelTrigger.TriggerChannel.SignalSource as IScaled;
                            if (scaled != null)
                            {
                                unitlabel = scaled.Unit;
                            }
                        }
                        else
                        {
                            this.LastTriggerSignalSourceLabel.RemoveSymbolColor();
                        }

                        var signalSourceTrigger = this.Oscillogram.Trigger as ISignalSourceTrigger;

                        if (signalSourceTrigger != null)
                        {
                            var scaledSignalSource = signalSourceTrigger.SignalSource as IScaled;
                            if (scaledSignalSource != null)
                            {
                                unitlabel = scaledSignalSource.Unit;
                            }
                            
                        }
                        
                        this.LastTriggerEdgeLabel.Text = ConvertToString(triggerWithValue.TriggerEdge);
                        if (triggerWithValue.TriggerEdge == TriggerEdge.Falling)
                        {
                            this.LastTriggerEdgeLabel.SetImage(ViewResources.fallingEdgeImage);
                        }
                        else if (triggerWithValue.TriggerEdge == TriggerEdge.Rising)
                        {
                            this.LastTriggerEdgeLabel.SetImage(ViewResources.raisingEdgeImage);
                        }
                        else if (triggerWithValue.TriggerEdge == TriggerEdge.Changing)
                        {
                            this.LastTriggerEdgeLabel.SetImage(ViewResources.changingEdgeImage);
                        }
                        else
                        {
                            this.LastTriggerEdgeLabel.RemoveImage();
                        }

                        this.LastTriggerValueLabel.Text = global::Lanrovel.Oscilloscope2.Common.Converter.ToString(triggerWithValue.TriggerSetPointValue);
                        this.LastTriggerValueHeadlineLabel.Text = string.Format(CultureInfo.CurrentCulture, ViewResources.ValueLabelTemplate, unitlabel);
                    }
                    else
                    {
                        this.LastTriggerEdgeLabel.Text = ViewResources.Unknown;
                        this.LastTriggerValueLabel.Text = ViewResources.Unknown;
                        this.LastTriggerValueHeadlineLabel.Text = ViewResources.Value;
                        this.LastTriggerSignalSourceLabel.RemoveSymbolColor();
                        this.LastTriggerEdgeLabel.RemoveImage();
                    }

                    // Formatted the same way as in the online branch: the time base with the
                    // regional culture, and the sample rate divided by 1,000,000.
                    this.LastTimebaseLabel.Text = global::Lanrovel.Oscilloscope2.Common.Converter.ToString(culture, this.Oscillogram.TimeBase, 3);
                    this.LastSampleRateLabel.Text = (this.Oscillogram.SampleRate / 1000000.0).ToString(CultureInfo.CurrentCulture);
                }

                // This runs inside the refresh even though _updatingView is set, because the panel
                // method checks only _isUpdatingFromView.
                this.RefreshMergedOscillogramPanel();
                // Setting SelectedItem there raises TriggerEdgeComboBox_SelectedIndexChanged,
                // which returns because _updatingView is set. When the trigger has a value, the
                // value box text written there is replaced again below.
                this.RefreshTriggerEdgeComboBox();
                // isBoolean is carried to the final enable block, where a boolean trigger keeps
                // the value box locked.
                bool isBoolean = false;
                bool triggerWasUpdated = false;

                // With no signal sources, every input is disabled and cleared. The block below
                // still runs and fills the texts again from the oscillogram.
                if (this.Oscillogram.Channels.SignalSourcesCount == 0)
                {
                    this.TriggerLabel.Enabled = false;
                    this.TriggerLabel.Text = string.Empty;
                    this.TriggerSelectionButton.Enabled = false;
                    this.TriggerValueTextBox.Enabled = false;
                    this.TriggerValueTextBox.BackColor = SystemColors.ButtonFace;
                    this.TriggerValueTextBox.Text = string.Empty;
                    this.TriggerEdgeComboBox.Enabled = false;
                    this.TriggerEdgeComboBox.Text = string.Empty;
                    this.DelayTextBox.Enabled = false;
                    this.DelayTextBox.Text = string.Empty;
                    this.TimeBaseComboBox.Enabled = false;
                    this.TimeBaseComboBox.Text = string.Empty;
                    this.SampleRateTextBox.Enabled = false;
                    this.SampleRateTextBox.Text = string.Empty;
                    this.CommentsTextBox.Text = string.Empty;
                    this.ImportButton.Enabled = !ToolBase.DeviceFacade.CheckIfDeviceIsRecording(this.OscilloscopeState);
                    this.SampleRateSelectionButton.Enabled = false;
                    this.RefreshTimeBaseComboBox();
                }

                if (this.Oscillogram != null)
                {
                    // Trigger is read here and below without a null check, so any oscillogram that
                    // reaches this point must have a trigger.
                    this.TriggerLabel.Text = this.Oscillogram.Trigger.DisplayText;

                    triggerWasUpdated = false;
                    var triggerWithValue = this.Oscillogram.Trigger as ITriggerWithValue;
                    if (triggerWithValue != null)
                    {
                        var channelTrigger = this.Oscillogram.Trigger as IChannelTrigger;
                        string unitlabel = string.Empty;

                        // For a boolean source the trigger value comes from the edge: Rising gives
                        // true, and any other edge gives false. It is not typed by hand.
                        if (channelTrigger?.TriggerChannel != null)
                        {
                            if (channelTrigger.TriggerChannel.SignalSource != null && channelTrigger.TriggerChannel.SignalSource.NumberSet.IsBool)
                            {
                                // This writes the model from inside the refresh. If the model
                                // reports the change, the nested RefreshView returns at once
                                // because _updatingView is set. For example, a Falling edge on a
                                // boolean channel stores false.
                                triggerWithValue.TriggerValue = this.ToolBase.CreateNumber(triggerWithValue.TriggerEdge == TriggerEdge.Rising); 
                                triggerWasUpdated = true;
                            }

                            this.TriggerLabel.SetSymbolColor(Color.FromArgb(channelTrigger.TriggerChannel.Color));
                            // The unit comes from the channel at the trigger channel's Number. A
                            // signal source trigger below replaces it with the source's own unit.
                            unitlabel = this.Oscillogram.Channels[channelTrigger.TriggerChannel.Number].Unit;
                        }
                        else
                        {
                            // Tag 0 is the marker used when the trigger has no channel.
                            this.TriggerLabel.Tag = 0;
                            this.TriggerLabel.RemoveSymbolColor();
                        }

                        var signalSourceTrigger = this.Oscillogram.Trigger as ISignalSourceTrigger;

                        if (signalSourceTrigger != null)
                        {
                            if (signalSourceTrigger.SignalSource != null && signalSourceTrigger.SignalSource.NumberSet.IsBool)
                            {
                                triggerWithValue.TriggerValue = this.ToolBase.CreateNumber(triggerWithValue.TriggerEdge == TriggerEdge.Rising);
                                triggerWasUpdated = true;
                            }

                            var scaled = signalSourceTrigger.SignalSource as IScaled;

                            if (scaled != null)
                            {
                                unitlabel = scaled.Unit;
                            }

                            if (signalSourceTrigger.SignalSource is IUserScalable && triggerWithValue.TriggerEdge != TriggerEdge.Changing)
                            {
                                this.ScalingButton.Enabled = true;
                            }
                        }

                        // When the trigger has no value yet, the value box keeps the set point
                        // text that RefreshTriggerEdgeComboBox wrote.
                        if (triggerWithValue.TriggerValue != null)
                        {
                            isBoolean = triggerWithValue.TriggerValue.NumberSet.IsBool;
                            // The value is forced from the edge only once per refresh. It is
                            // skipped when a branch above has already set it.
                            if (isBoolean && !triggerWasUpdated)
                            {
                                triggerWithValue.TriggerValue = this.ToolBase.CreateNumber(triggerWithValue.TriggerEdge == TriggerEdge.Rising); 
                            }

                            // For a boolean trigger the box still shows the set point, but it is
                            // locked because the value follows the edge.
                            this.TriggerValueTextBox.Enabled = !isBoolean;
                            this.TriggerValueTextBox.BackColor = isBoolean ? SystemColors.ButtonFace : System.Drawing.SystemColors.Window;
                            this.TriggerValueTextBox.ReadOnly = isBoolean;
                            this.TriggerValueTextBox.Text = global::Lanrovel.Oscilloscope2.Common.Converter.ToString(triggerWithValue.TriggerSetPointValue).Trim();
                            this.TriggerValueLabel.Text = string.Format(CultureInfo.CurrentCulture, ViewResources.ValueLabelTemplate, unitlabel);
                        }
                    }
                    else
                    {
                        this.TriggerValueTextBox.ReadOnly = true;
                        this.TriggerValueTextBox.Text = string.Empty;
                        this.TriggerValueTextBox.BackColor = SystemColors.ButtonFace;
                        this.TriggerValueLabel.Text = ViewResources.Value;
                        this.TriggerLabel.RemoveSymbolColor();
                    }

                    // Rebuilding the list sets SelectedItem while _updatingView is set, so any
                    // rounding it does is not written back to TimeBase here.
                    this.RefreshTimeBaseComboBox();
                    this.DelayTextBox.Text = this.Oscillogram.Trigger.Delay.ToString(CultureInfo.CurrentCulture);
                    this.TimeBaseComboBox.Text = this.Oscillogram.TimeBase.ToString(CultureInfo.CurrentCulture);
                    // For example, a SampleRate of 500,000 is shown as 0.5.
                    this.SampleRateTextBox.Text = (this.Oscillogram.SampleRate / 1000000.0).ToString(CultureInfo.CurrentCulture);
                    this.CommentsTextBox.Text = this.Oscillogram.Comments;
                }

                // A recording loaded from an archive allows only its comments to be edited. All
                // recording settings stay locked.
                if (this.Oscillogram is IArchivedOscillogram)
                {
                    this.TriggerLabel.Enabled = false;
                    this.TriggerSelectionButton.Enabled = false;
                    this.TriggerValueTextBox.Enabled = false;
                    this.TriggerEdgeComboBox.Enabled = false;
                    this.DelayTextBox.Enabled = false;
                    this.TimeBaseComboBox.Enabled = false;
                    this.SampleRateTextBox.Enabled = false;
                    this.ImportButton.Enabled = false;
                    this.CommentsTextBox.Enabled = true;
                }
                else
                {
                    // Outside archived recordings, every input follows isReadOnly. Only the value
                    // box and the edge list also depend on the kind of trigger.
                    this.TriggerLabel.Enabled = !isReadOnly;
                    this.TriggerSelectionButton.Enabled = !this.isReadOnly;
                    // The value box can be edited only for triggers that have a value, are not
                    // boolean and are not read-only.
                    bool valueIsWritable = this.Oscillogram != null && (this.Oscillogram.Trigger as ITriggerWithValue) != null && !(this.isReadOnly || isBoolean);
                    this.TriggerValueTextBox.Enabled = valueIsWritable;
                    this.TriggerValueTextBox.BackColor = valueIsWritable ? SystemColors.Window : SystemColors.ButtonFace;
                    this.TriggerEdgeComboBox.Enabled = this.Oscillogram != null && (this.Oscillogram.Trigger as ITriggerWithValue) != null && !this.isReadOnly;
                    this.DelayTextBox.Enabled = !this.isReadOnly;
                    this.TimeBaseComboBox.Enabled = !this.isReadOnly;
                    this.SampleRateTextBox.Enabled = !this.isReadOnly;
                    this.CommentsTextBox.Enabled = !this.isReadOnly;
                    this.ImportButton.Enabled = !this.isReadOnly;
                    this.SampleRateSelectionButton.Enabled = !this.isReadOnly;
                }
            }
            finally
            {
                this._updatingView = false;
            }
        }

        #endregion

        /// <summary>
        /// Rebuilds the allowed time bases. The first entry that is not smaller than the current
        /// time base is selected. If every entry is smaller, the last one is selected. If the list
        /// is empty, nothing is selected.
        /// </summary>
        private void RefreshTimeBaseComboBox()
        {
            // Clearing comes before the null check, so with no oscillogram the list is left empty.
            this.TimeBaseComboBox.Items.Clear();
            var culture = ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().RegionalCulture;

            if (this.Oscillogram == null)
            {
                return;
            }
            
            ComboBoxImageItem<ulong> selectedItem = null;
            // With values in ascending order, the first entry that is at least as large is the
            // nearest value above. With any other order, the entry is chosen by list position.
            foreach (var timeBase in this.ToolBase.DeviceFacade.CalculateAllowedTimeBaseValues(this.Oscillogram))
            {
                var item = new ComboBoxImageItem<ulong>(timeBase, global::Lanrovel.Oscilloscope2.Common.Converter.ToString(culture, timeBase, 3));

                this.TimeBaseComboBox.Items.Add(item);

                if (item.Value == this.Oscillogram.TimeBase)
                {
                    selectedItem = item;
                }
            }

            // This overrides an exact match from the loop above with the first item that is at
            // least as large in list order.
            foreach (var item in this.TimeBaseComboBox.Items)
            {
                var value = item as ComboBoxImageItem<ulong>;
                if (value != null && value.Value >= this.Oscillogram.TimeBase)
                {
                    selectedItem = value;
                    break;
                }
            }

            // Example with allowed values 1,000, 2,000 and 5,000: a TimeBase of 3,000 selects
            // 5,000, and 2,000 selects 2,000. A TimeBase of 6,000 finds nothing in the loop, so
            // 5,000 is selected here.
            if (selectedItem == null && this.TimeBaseComboBox.Items.Count > 0)
            {
                selectedItem = this.TimeBaseComboBox.Items[this.TimeBaseComboBox.Items.Count - 1] as ComboBoxImageItem<ulong>;
            }

            // Outside RefreshView, this selection raises TimeBaseComboBox_SelectedIndexChanged,
            // which writes the chosen value back to TimeBase and sets the user-change flag. A time
            // base that is no longer allowed, for example after a new sample rate, is thus moved
            // to the selected entry.
            this.TimeBaseComboBox.SelectedItem = selectedItem;
        }

        /// <summary>
        /// Lists the edges the device allows and selects the trigger's current edge. The value box
        /// is filled with the current set point, or left empty when there is none.
        /// </summary>
        private void RefreshTriggerEdgeComboBox()
        {
            // In this class this method is called only from RefreshView, so the selection changes
            // below reach the edge handler while _updatingView is set.
            this.TriggerEdgeComboBox.Items.Clear();

            ITriggerWithValue trigger = null;
            if (this._oscillogram != null)
            {
                trigger = this._oscillogram.Trigger as ITriggerWithValue;
            }

            foreach (var edge in this.ToolBase.DeviceFacade.AllowedTriggerEdges)
            {
                var item = new ComboBoxImageItem<TriggerEdge>(edge, ConvertToString(edge), ConvertToImage(edge));
                this.TriggerEdgeComboBox.Items.Add(item);

                // An edge the device does not allow is missing from the list, so nothing is
                // selected for it.
                if (trigger != null && trigger.TriggerEdge == edge)
                {
                    this.TriggerEdgeComboBox.SelectedItem = item;
                }
            }

            // Empty when the recording has no trigger with a value, or when the trigger has no set
            // point yet.
            this.TriggerValueTextBox.Text = trigger != null ? trigger.TriggerSetPointValue != null ? global::Lanrovel.Oscilloscope2.Common.Converter.ToString(trigger.TriggerSetPointValue) : string.Empty : string.Empty;
            this.TriggerValueTextBox.Text = this.TriggerValueTextBox.Text.Trim();
        }

        /// <summary>
        /// Shows up to eight merged recordings. Each row's controls carry their recording in Tag,
        /// and the handlers use it to find the recording. Rows beyond the count are hidden and
        /// their Tags cleared, so stale rows cannot move a recording. Recordings past the eighth
        /// are not shown.
        /// </summary>
        private void RefreshMergedOscillogramPanel()
        {
            if (this._isUpdatingFromView)
            {
                return;
            }

            var mergedOscillogram = this._oscillogram as IMergedOscillogram;

            // A panel filled to the control is brought to the front only for merged recordings.
            // Otherwise it is sent behind the settings.
            this.MergedOscillogramPanel.Visible = mergedOscillogram != null;

            if (mergedOscillogram != null)
            {
                this.MergedOscillogramPanel.BringToFront();
            }
            else
            {
                this.MergedOscillogramPanel.SendToBack();
            }

            if (mergedOscillogram == null)
            {
                return;
            }

            // Count() is a LINQ call and is evaluated on every pass. With three merged parts, rows
            // 0 to 2 are shown and rows 3 to 7 are hidden.
            var oscillograms = mergedOscillogram.MergedOscillograms;

            for (var i = 0; i < 8; ++i)
            {
                if (i < oscillograms.Count())
                {
                    this._originNameLabels[i].Visible = true;
                    this._positionTextBoxes[i].Visible = true;
                    this._positionScrollBars[i].Visible = true;
                    this._unitLabels[i].Visible = true;
                    this._originNameLabels[i].Text = oscillograms[i].ToString();
                    this._originNameLabels[i].Tag = oscillograms[i];
                    this.toolTip.SetToolTip(this._originNameLabels[i], oscillograms[i].ToString());
                    this._positionTextBoxes[i].Tag = oscillograms[i];
                    this._positionScrollBars[i].Tag = oscillograms[i];
                    // Positions are held in nanoseconds and shown in milliseconds, so 2,500,000
                    // becomes 2.5. This method is reached only through RefreshView, so the
                    // TextChanged handler sees _updatingView and leaves the font regular.
                    this._positionTextBoxes[i].Text = (mergedOscillogram.GetPosition(oscillograms[i]) / 1000000.0).ToString(CultureInfo.CurrentCulture);
                }
                else
                {
                    this._originNameLabels[i].Tag = null;
                    this.toolTip.SetToolTip(this._originNameLabels[i], string.Empty);
                    this._positionTextBoxes[i].Tag = null;
                    this._positionScrollBars[i].Tag = null;
                    this._originNameLabels[i].Visible = false;
                    this._positionTextBoxes[i].Visible = false;
                    this._positionTextBoxes[i].Text = string.Empty;
                    this._positionScrollBars[i].Visible = false;
                    this._unitLabels[i].Visible = false;
                }
            }
        }

        /// <summary>
        /// Converts the specified edge to string.
        /// </summary>
        /// <param name="edge">The edge.</param>
        /// <returns>The string representation of the specified edge.</returns>
        private static string ConvertToString(TriggerEdge edge)
        {
            switch (edge)
            {
                case TriggerEdge.Rising:
                    return ViewResources.Rising;
                case TriggerEdge.Falling:
                    return ViewResources.Falling;
                case TriggerEdge.Changing:
                    return ViewResources.Changing;
                // Comparison edges are shown as symbols, and ConvertToImage gives them no image.
                case TriggerEdge.Less:
                    return "<";
                case TriggerEdge.Equal:
                    return "=";
                case TriggerEdge.Greater:
                    return ">";
                case TriggerEdge.NotEqual:
                    return "≠";
                // An edge not listed here gets an empty text.
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Converts the specified edge to an image.
        /// </summary>
        /// <param name="edge">The edge.</param>
        /// <returns>The image representation of the edge.</returns>
        private static Image ConvertToImage(TriggerEdge edge)
        {
            switch (edge)
            {
                case TriggerEdge.Rising:
                    return ViewResources.raisingEdgeImage;
                case TriggerEdge.Falling:
                    return ViewResources.fallingEdgeImage;
                case TriggerEdge.Changing:
                    return ViewResources.changingEdgeImage;
                default:
                    // Null leaves the combo box item without an image.
                    return null;
            }
        }

        private void Channels_ChannelRemoved(object sender, ChannelEventArgs args)
        {
            // Adding or removing a channel can change the signal source count and the trigger
            // unit, so the whole view is redrawn.
            this.RefreshView();
        }

        private void Channels_ChannelAdded(object sender, ChannelEventArgs args)
        {
            this.RefreshView();
        }

        /// <summary>
        /// A new signal source can change the trigger's unit, its boolean handling and whether
        /// scaling is offered.
        /// </summary>
        private void Channels_ChannelSignalSourceChanged(object sender, ChannelEventArgs args)
        {
            this.RefreshView();
        }

        /// <summary>
        /// Recorded values change which time bases are allowed, so only the time base list is
        /// rebuilt.
        /// </summary>
        private void Channel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var channel = sender as IChannel;

            if (channel == null)
            {
                return;
            }
            
            // Other channel property changes are ignored here.
            if (e.PropertyName == "RecordedValues")
            {
                this.RefreshTimeBaseComboBox();
            }
        }

        /// <summary>
        /// Names starting with "Trigger" or "Channels", such as "Trigger.Edge" or "Trigger.Value",
        /// refresh the whole view.
        /// </summary>
        private void Oscillogram_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Every name this class raises matches here: Trigger.Edge, Trigger.Value,
            // Trigger.SetPointValue and Trigger.Delay.
            if (e.PropertyName.StartsWith("Trigger", StringComparison.Ordinal) ||
                e.PropertyName.StartsWith("Channels", StringComparison.Ordinal))
            {
                this.RefreshView();
                return;
            }

            // A name that is not listed below and does not start with either prefix causes no
            // refresh.
            switch (e.PropertyName)
            {
                case "TimeBase":
                case "SampleRate":
                case "RecordTime":
                case "UploadTime":
                case "Comment":
                case "Position":
                case "Color":
                    this.RefreshView();
                    break;

                // RecordSetup refreshes the view only the first time it arrives for an uploaded
                // recording. Later RecordSetup changes are ignored for the lifetime of this view.
                case "RecordSetup":
                    // The sender must itself be the settings object. A RecordSetup change from a
                    // recording that is not yet uploaded is ignored and does not use up the latch.
                    var settings = sender as IOscillogramSettings;
                    if (settings != null && settings.IsUploaded && !this._isLastSettingsUpdatedForFirstTime)
                    {
                        this.RefreshView();
                        this._isLastSettingsUpdatedForFirstTime = true;
                    }

                    break;
            }
        }

        private void TimeBaseComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // RefreshTimeBaseComboBox also selects items when it runs inside RefreshView. This
            // guard keeps those selections from being written back.
            if (this._updatingView)
            {
                return;
            }

            var comboBox = sender as ComboBox;
            if (comboBox == null)
            {
                return;
            }

            // Clearing the list raises this event with no selection, which is ignored here.
            if (this._oscillogram == null || comboBox.SelectedItem == null)
            {
                return;
            }

            // The combo box holds only ComboBoxImageItem<ulong> entries, which
            // RefreshTimeBaseComboBox adds.
            this._oscillogram.TimeBase = ((ComboBoxImageItem<ulong>)(comboBox.SelectedItem)).Value;

            SetUserChangeFlag();
        }

        private void TriggerSelectionButton_Click(object sender, EventArgs e)
        {
            if (this.Oscillogram == null)
            {
                return;
            }

            // The selection view receives the trigger set built from the current trigger, and it
            // is disposed when the block ends.
            using (var view = new TriggerSelectionView(ToolBase, ToolBase.DeviceFacade.CreateTriggerSet(_oscillogram.Trigger)))
            {
                view.SelectedTrigger = _oscillogram.Trigger;

                var dialog = ToolBase.ViewFactory.CreatePopupDialog<IViewContainerPopupDialog>(this.ToolBase);
                dialog.Title = ViewResources.TriggerSelection;
                dialog.View = view;

                dialog.ShowPopupDialog();

                // The view is cleaned up before the commit check, and the selected trigger is read
                // from it afterwards.
                view.CleanUp();

                if (!dialog.IsCommitted)
                {
                    return;
                }

                // The delay is carried over to the newly chosen trigger, so choosing a trigger
                // does not reset it.
                int triggerDelay = 0;
                if (this.Oscillogram.Trigger != null)
                {
                    triggerDelay = this.Oscillogram.Trigger.Delay;
                }

                // The model's trigger is replaced by the chosen object. The refresh at the end
                // redraws from it whether or not the setter notifies.
                this.Oscillogram.Trigger = view.SelectedTrigger;

                if (Oscillogram.Trigger != null)
                {
                    Oscillogram.Trigger.Delay = triggerDelay;
                }

                // A new trigger gets a starting set point before the view shows it.
                global::Lanrovel.Oscilloscope2.Common.Tools.InitializeTriggerSetPointValue(this.ToolBase, this.Oscillogram.Trigger as ITriggerWithValue);
            }

            SetUserChangeFlag();

            this.RefreshView();
        }

        private void TriggerEdgeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this._updatingView)
            {
                return;
            }

            // SelectedItem is null right after the list is cleared. The cast below assumes a
            // trigger with a value, and RefreshView enables this combo box only for such triggers.
            if (this._oscillogram == null || this.TriggerEdgeComboBox.SelectedItem == null)
            {
                return;
            }

            ((ITriggerWithValue)this._oscillogram.Trigger).TriggerEdge = ((ComboBoxImageItem<TriggerEdge>)this.TriggerEdgeComboBox.SelectedItem).Value;

            // Assigning the edge alone raises no notification, so it is raised by hand to refresh
            // the view and any listeners.
            this.Oscillogram.OnPropertyChanged("Trigger.Edge");

            SetUserChangeFlag();
        }

        private void TriggerLabel_EnabledChanged(object sender, EventArgs e)
        {
            // Labels have no disabled look of their own, so the back colour switches between the
            // window and control colours to match the text boxes.
            this.TriggerLabel.BackColor = this.TriggerLabel.Enabled ? SystemColors.Window : SystemColors.Control;
        }

        private void PositionScrollBar1_Scroll(object sender, ScrollEventArgs e)
        {
            try
            {
                // Only arrow clicks move the position. Dragging, page clicks and the end-of-scroll
                // event are ignored, and the finally block still recentres the bar.
                if (e.Type != ScrollEventType.SmallIncrement && e.Type != ScrollEventType.SmallDecrement)
                {
                    return;
                }

                if (this._updatingView)
                {
                    return;
                }

                if (this.Oscillogram == null)
                {
                    return;
                }

                var hScrollBar = sender as HScrollBar;
                if (hScrollBar == null)
                {
                    return;
                }

                // Tag holds the part recording placed there by RefreshMergedOscillogramPanel.
                // Hidden rows have a null Tag and are ignored.
                var oscillogram = hScrollBar.Tag as IOscillogram;
                if (oscillogram == null)
                {
                    return;
                }

                var multiOscillogram = this.Oscillogram as IMergedOscillogram;
                if (multiOscillogram == null)
                {
                    return;
                }

                // Finds the slot of this bar, which is also the index of the matching position
                // text box in the parallel arrays.
                int textBoxIndex = -1;
                // The loop has no break. Each bar appears once in the array, so the last match is
                // the only one.
                for (int i = 0; i < this._positionScrollBars.Length; ++i)
                {
                    if (this._positionScrollBars[i] == hScrollBar)
                    {
                        textBoxIndex = i;
                    }
                }

                if (textBoxIndex < 0)
                {
                    return;
                }

                // The box shows milliseconds, and " ms" is appended so the parser returns
                // nanoseconds. For example, "2.5" becomes "2.5 ms", which is 2,500,000.
                // RefreshMergedOscillogramPanel divides by 1,000,000 to show it again.
                long position;
                if (
                    !global::Lanrovel.Oscilloscope2.Common.Converter.TryParseToNanoseconds(
                        this.ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().RegionalCulture,
                        this._positionTextBoxes[textBoxIndex].Text + " ms", out position))
                {
                    // If the box holds text that cannot be parsed, the click does nothing. The box
                    // is not marked red here.
                    return;
                }

                // One click moves the position by the merged recording's SampleRate value, added
                // to or taken from the nanosecond position.
                switch (e.Type)
                {
                    case ScrollEventType.SmallDecrement:
                        // Example: a box showing 2.5 parses to 2,500,000. With a SampleRate of
                        // 1,000,000, a left-arrow click stores 1,500,000. The box text is not
                        // changed here; it shows 1.5 only after the panel is refreshed.
                        position -= (long)oscillogram.SampleRate;
                        break;
                    case ScrollEventType.SmallIncrement:
                        position += (long)oscillogram.SampleRate;
                        break;
                }

                multiOscillogram.SetPosition(oscillogram, position);
            }
            finally
            {
                // The bar is always put back to 50, its designer start value, so it never reaches
                // an end and every arrow click arrives as a fresh small step.
                e.NewValue = 50;
            }
        }

        private void CommentsTextBox_TextChanged(object sender, EventArgs e)
        {
            if (this._updatingView)
            {
                return;
            }

            if (this._oscillogram == null)
            {
                return;
            }

            // Comments are written on every keystroke, with no validation step. The refresh guard
            // keeps text set by RefreshView from being written back.
            this._oscillogram.Comments = this.CommentsTextBox.Text;
        }

        private void CommentsTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// Verifies the given numerical value in the sample rate textbox which should be equivalent to an update.
        /// </summary>
        private void ValidateSampleRateTextBox()
        {
            // Calls the Validating handler directly with fresh arguments, so Return and Escape
            // apply a value without a focus change. A cancelled result puts focus back in the box.
            var e = new CancelEventArgs();
            this.SampleRateTextBox_Validating(this.SampleRateTextBox, e);
            if (e.Cancel)
            {
                this.SampleRateTextBox.Focus();
            }
        }

        private void TriggerValueTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Oscillogram is read without a null check. Unlike the delay and sample rate boxes,
            // typing here does not set _isUserEditing, so a refresh can replace text that has not
            // been applied.
            if ((this.Oscillogram.Trigger as ITriggerWithValue) == null)
            {
                return;
            }

            if (e.KeyCode == Keys.Escape)
            {
                this.ResetTriggerValue();
                return;
            }

            if (e.KeyCode == Keys.Return)
            {
                this.ValidateTriggerValueTextBox();
                return;
            }
        }

        private void TriggerValueTextBox_Validating(object sender, CancelEventArgs e)
        {
            if (this._updatingView)
            {
                return;
            }

            var trigger = this.Oscillogram.Trigger as ITriggerWithValue;
            if (trigger == null)
            {
                // A trigger without a value cannot be validated here, so focus stays in the box.
                e.Cancel = true;
                return;
            }

            // NumberSet is read from the current trigger value, so a trigger that has a value is
            // needed before this point.
            INumberSet numberSet = trigger.TriggerValue.NumberSet;

            INumber triggerSetPointValue;

            IScaled scaledSignalSource = null;

            var sst = trigger as ISignalSourceTrigger;
            var ct = trigger as IChannelTrigger;

            // A trigger that is both a channel trigger and a signal source trigger takes its scale
            // from its channel's source.
            if (ct != null)
            {
                scaledSignalSource = ct.TriggerChannel.SignalSource as IScaled;
            }
            else if (sst != null)
            {
                scaledSignalSource = sst.SignalSource as IScaled;
            }

            // Puts a space between the number and the unit so the split below gives number and
            // unit apart. For example, with unit "V", "5mV" becomes "5 mV", and "3uV" becomes "3
            // µV" because "u" is taken as micro.
            var newText = this.TriggerValueTextBox.Text;
            var unitText = scaledSignalSource != null ? scaledSignalSource.Unit.Trim() : string.Empty;
            // Example with unit V: "5kV" becomes "5 kV", while "5 kV" becomes "5  kV" with two
            // spaces, which the loop below collapses.
            newText = newText.Replace("G" + unitText, " G" + unitText);
            newText = newText.Replace("M" + unitText, " M" + unitText);
            newText = newText.Replace("k" + unitText, " k" + unitText);
            newText = newText.Replace("m" + unitText, " m" + unitText);
            newText = newText.Replace("u" + unitText, " µ" + unitText);
            newText = newText.Replace("µ" + unitText, " µ" + unitText);
            newText = newText.Replace("n" + unitText, " n" + unitText);
            // A bare unit with no prefix gets a space too, so "5V" becomes "5 V" and is read with
            // factor 1. This is skipped when a prefixed form is present, so that a space is not
            // also put inside "mV".
            if (!(string.IsNullOrWhiteSpace(unitText) || newText.Contains("G" + unitText) || newText.Contains("M" + unitText) || newText.Contains("k" + unitText) || newText.Contains("m" + unitText) || newText.Contains("µ" + unitText) || newText.Contains("n" + unitText)))
            {
                newText = newText.Replace(unitText, " " + unitText);
            }

            // Collapses runs of spaces so that "5  mV" splits into exactly two parts.
            while (newText.Contains("  "))
            {
                newText = newText.Replace("  ", " ");
            }

            this.TriggerValueTextBox.Text = newText;
            var parts = newText.Split(' ');

            // A single part is a number with no unit. Values are written, and notifications
            // raised, only when they differ from the stored ones, so pressing Return on an
            // unchanged value notifies nothing.
            if (parts.Length == 1)
            {
                // A number in the current culture, such as 2.5, is accepted. A null result means
                // the text could not be read.
                triggerSetPointValue = this.ToolBase.CreateNumber("DOUBLE", parts[0], CultureInfo.CurrentCulture);

                if (triggerSetPointValue != null)
                {
                    try
                    {
                        // A scaled source turns the displayed set point back into a raw trigger
                        // value. Without a scale, the number is converted into the trigger's own
                        // number set. Either step can overflow.
                        var triggerValue = scaledSignalSource != null ? scaledSignalSource.UnScale(triggerSetPointValue) : numberSet.CreateNumber(triggerSetPointValue);

                        if (!trigger.TriggerValue.IsEqualTo(triggerValue))
                        {
                            trigger.TriggerValue = triggerValue;
                            this.Oscillogram.OnPropertyChanged("Trigger.Value");
                        }

                        if (trigger.TriggerSetPointValue == null || !triggerSetPointValue.IsEqualTo(trigger.TriggerSetPointValue))
                        {
                            trigger.TriggerSetPointValue = triggerSetPointValue;
                            this.Oscillogram.OnPropertyChanged("Trigger.SetPointValue");
                        }
                    }
                    catch (OverflowException)
                    {
                        this.TriggerValueTextBox.BackColor = Color.Red;
                        e.Cancel = true;
                    }
                }
                else
                {
                    this.TriggerValueTextBox.BackColor = Color.Red;
                    e.Cancel = true;
                }
            }
            else if (parts.Length == 2)
            {
                // Example: "5 mV" gives 5, which is divided by 1,000 to 0.005. A second part that
                // starts with no known prefix letter, such as the bare unit, leaves the number
                // unchanged.
                triggerSetPointValue = this.ToolBase.CreateNumber("DOUBLE", parts[0], CultureInfo.CurrentCulture);

                if (triggerSetPointValue == null)
                {
                    this.TriggerValueTextBox.BackColor = Color.Red;
                    e.Cancel = true;
                    return;
                }

                var unit = parts[1].Trim();

                // The prefix letters are case-sensitive: m divides by 1,000 and M multiplies by
                // 1,000,000.
                if (unit.StartsWith("n", StringComparison.Ordinal))
                {
                    triggerSetPointValue = triggerSetPointValue.Div(1000000000);
                }
                else if (unit.StartsWith("µ", StringComparison.Ordinal))
                {
                    triggerSetPointValue = triggerSetPointValue.Div(1000000);
                }
                else if (unit.StartsWith("m", StringComparison.Ordinal))
                {
                    triggerSetPointValue = triggerSetPointValue.Div(1000);
                }
                else if (unit.StartsWith("k", StringComparison.Ordinal))
                {
                    triggerSetPointValue = triggerSetPointValue.Mul(1000);
                }
                else if (unit.StartsWith("M", StringComparison.Ordinal))
                {
                    triggerSetPointValue = triggerSetPointValue.Mul(1000000);
                }
                else if (unit.StartsWith("G", StringComparison.Ordinal))
                {
                    triggerSetPointValue = triggerSetPointValue.Mul(1000000000);
                }

                // Unlike the single-part branch, this always writes both values and marks the
                // recording as changed by the user.
                try
                {
                    // The same conversion as in the single-part branch, applied to the
                    // prefix-adjusted number.
                    trigger.TriggerValue = scaledSignalSource != null ? scaledSignalSource.UnScale(triggerSetPointValue) : numberSet.CreateNumber(triggerSetPointValue);
                    trigger.TriggerSetPointValue = triggerSetPointValue;
                    this.Oscillogram.OnPropertyChanged("Trigger.Value");

                    SetUserChangeFlag();
                }
                catch (OverflowException)
                {
                    this.TriggerValueTextBox.BackColor = Color.Red;
                    e.Cancel = true;
                }
            }
            else
            {
                // Three or more parts, such as "5 m V", are rejected.
                this.TriggerValueTextBox.BackColor = Color.Red;
                e.Cancel = true;
            }

            // Shows the stored value again in its canonical form, so the box always reflects what
            // was actually applied.
            if (!e.Cancel)
            {
                this.TriggerValueTextBox.BackColor = SystemColors.Window;
                this.TriggerValueTextBox.Text = global::Lanrovel.Oscilloscope2.Common.Converter.ToString(trigger.TriggerSetPointValue).Trim();
                
                this.TriggerValueTextBox.Font = this._regularFont;
            }
        }

        private void TriggerValueTextBox_TextChanged(object sender, EventArgs e)
        {
            if (!this._updatingView)
            {
                // Validating puts the regular font back only when the value is accepted.
                this.TriggerValueTextBox.Font = this._italicFont;
            }
        }

        private void TriggerValueTextBox_Leave(object sender, EventArgs e)
        {
            // Leave comes before Validating when focus moves, so the stored value is written back
            // first. Typed text that was not confirmed with Return is discarded.
            this.ResetTriggerValue();
        }

        /// <summary>
        /// Throws away typed text and applies the stored set point again. This is used by Escape
        /// and on Leave.
        /// </summary>
        private void ResetTriggerValue()
        {
            // Oscillogram is assumed to be non-null here.
            var trigger = this.Oscillogram.Trigger as ITriggerWithValue;
            if (trigger == null)
            {
                return;
            }

            this.TriggerValueTextBox.Text = global::Lanrovel.Oscilloscope2.Common.Converter.ToString(trigger.TriggerSetPointValue).Trim();
            // The stored set point is validated like typed text, which also clears a red
            // background and the italic font.
            this.ValidateTriggerValueTextBox();
        }

        /// <summary>
        /// Verifies the given numerical value in the trigger value textbox which should be equivalent to an update.
        /// </summary>
        private void ValidateTriggerValueTextBox()
        {
            var e = new CancelEventArgs();
            this.TriggerValueTextBox_Validating(this.TriggerValueTextBox, e);
            if (e.Cancel)
            {
                this.TriggerValueTextBox.Focus();
            }
        }

        private void DelayTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // Escape puts back the stored delay and validates it, which clears the red colour
                // and the italic font.
                this.DelayTextBox.Text = this.Oscillogram.Trigger.Delay.ToString(CultureInfo.CurrentCulture);
                this.ValidateDelayTextBox();
                return;
            }

            if (e.KeyCode == Keys.Return)
            {
                this.ValidateDelayTextBox();
                return;
            }

            // Any other key marks an edit in progress, so RefreshView leaves the boxes alone until
            // Validating ends the edit.
            this._isUserEditing = true;
        }

        private void DelayTextBox_Validating(object sender, CancelEventArgs e)
        {
            if (this._updatingView)
            {
                return;
            }

            if (this.Oscillogram == null)
            {
                return;
            }

            try
            {
                int delay;

                // The delay must be a whole number in the current culture. Text such as "10.5" is
                // rejected.
                if (!int.TryParse(this.DelayTextBox.Text, NumberStyles.Integer, CultureInfo.CurrentCulture, out delay))
                {
                    this.DelayTextBox.BackColor = Color.Red;
                    e.Cancel = true;
                    return;
                }

                // The accepted delay range is -100 to 400, both ends included. Anything outside it
                // is shown red and keeps focus.
                if (delay < -100 || delay > 400)
                {
                    this.DelayTextBox.BackColor = Color.Red;
                    e.Cancel = true;
                    return;
                }

                // The delay is written and notified even when it equals the stored value.
                this.Oscillogram.Trigger.Delay = delay;
                this.Oscillogram.OnPropertyChanged("Trigger.Delay");

                SetUserChangeFlag();

                // The text is rewritten in canonical form. For example, "+050" is stored and shown
                // as 50.
                this.DelayTextBox.Text = this.Oscillogram.Trigger.Delay.ToString(CultureInfo.CurrentCulture);
                this.DelayTextBox.BackColor = SystemColors.Window;
                
                this.DelayTextBox.Font = this._regularFont;
                e.Cancel = false;
            }
            finally
            {
                // The editing flag is cleared whether validation succeeds or fails.
                _isUserEditing = false;
            }
        }

        private void DelayTextBox_TextChanged(object sender, EventArgs e)
        {
            if (!this._updatingView)
            {
                // Validating puts the regular font back only when the delay is accepted.
                this.DelayTextBox.Font = this._italicFont;
            }
        }

        /// <summary>
        /// Leave writes the stored delay back into the box before validating, so only the stored
        /// value is validated here.
        /// </summary>
        private void DelayTextBox_Leave(object sender, EventArgs e)
        {
            this.DelayTextBox.Text = this.Oscillogram.Trigger.Delay.ToString(CultureInfo.CurrentCulture);
            this.ValidateDelayTextBox();
        }

        /// <summary>
        /// Verifies the given numerical value in the delay textbox which should be equivalent to an update.
        /// </summary>
        private void ValidateDelayTextBox()
        {
            // Uses the same direct-call pattern as ValidateSampleRateTextBox.
            var e = new CancelEventArgs();
            this.DelayTextBox_Validating(this.DelayTextBox, e);
            if (e.Cancel)
            {
                this.DelayTextBox.Focus();
            }
        }

        /// <summary>
        /// Sets the user change flag to the oscillogram.
        /// </summary>
        private void SetUserChangeFlag()
        {
            // Only online recordings carry the flag; for any other recording this does nothing.
            var onlineOscillogram = this.Oscillogram as IOnlineOscillogram;

            if (onlineOscillogram != null)
            {
                onlineOscillogram.IsChangedByUser = true;
            }
        }

        /// <summary>
        /// Import is refused when the device facade says recording configuration is not allowed
        /// now.
        /// </summary>
        private void ImportButton_Click(object sender, EventArgs e)
        {
            if (!(ToolBase.DeviceFacade.CheckIfRecordingConfigurationIsAllowed()))
            {
                return;
            }

            this.ImportSettings();
        }

        private void ImportSettings()
        {
            // The dialog hosts a selection view that can return a file path, a project file or one
            // of the listed recordings.
            var dialog = this.ToolBase.ViewFactory.CreatePopupDialog<IViewContainerPopupDialog>(this.ToolBase);
            var view = this.ToolBase.ViewFactory.CreateView<IOscillogramSelectionView>(this.ToolBase);

            // Only online and archived recordings are offered as sources.
            var sourceOscillograms = new List<IOscillogram>();

            foreach (IOscillogram os in ToolBase.Oscillograms.Oscillograms)
            {
                if (os is IOnlineOscillogram)
                {
                    sourceOscillograms.Add(os);
                }
                else if (os is IArchivedOscillogram)
                {
                    sourceOscillograms.Add(os);
                }
            }

            view.Oscillograms = sourceOscillograms;

            dialog.View = view;
            dialog.Title = ViewResources.ImportSettings;
            dialog.ShowPopupDialog();

            if (!dialog.IsCommitted)
            {
                return;
            }

            try
            {
                // Reading from a file uses the first reader that accepts the path. If no reader
                // accepts it, the user gets a warning and nothing is imported.
                if (view.IsOscillogramWantedFromFile)
                {
                    IArchivedOscillogram importedOscillogram = null;

                    // Readers are asked in factory order. The first one that accepts the path
                    // reads it, and a read error is caught by the handlers at the end.
                    foreach (IOscillogramFileReader oscillogramFileReader in ToolBase.ModelFactory.GetOscillogramFileReaders(ToolBase))
                    {
                        if (oscillogramFileReader.CanRead(view.OscillogramFilePath))
                        {
                            importedOscillogram = oscillogramFileReader.Read(view.OscillogramFilePath);
                            break;
                        }
                    }

                    if (importedOscillogram != null)
                    {
                        ToolBase.ImportOscillogramSettings(importedOscillogram);
                    }
                    else
                    {
                        MessageBox.Show(ViewResources.InvalidOscilogram, ViewResources.InvalidOscilogram, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }

                    // The file path case ends here whether or not anything was imported.
                    return;
                }

                if (view.IsOscillogramWantedFromProjectFile)
                {
                    // Project import needs a frame adapter that also stores grouped project files.
                    // With any other adapter, nothing happens.
                    var projectStorage = this.ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter() as IGroupedProjectFileStorageFrameAdapter;
                    if (projectStorage != null)
                    {
                        IGroupedFileInfo fileInfo = view.OscillogramProjectFileInfo;
                        var fileContent = projectStorage.GetFileFromProject(ToolBase, fileInfo);

                        // An empty project file imports nothing.
                        if (fileContent.Length == 0)
                        {
                            return;
                        }

                        foreach (IOscillogramFileReader oscillogramFileReader in ToolBase.ModelFactory.GetOscillogramFileReaders(ToolBase))
                        {
                            // The file name is checked once for each reader. An entry with a blank
                            // name never matches, and nothing is imported, with no message.
                            if (!string.IsNullOrWhiteSpace(fileInfo.FileName))
                            {
                                // Project entries may lack an extension. ".los_xml" is added so
                                // that a reader choosing by file name can recognise the content.
                                string filename = 
                                    (fileInfo.FileName.EndsWith(".LOS", StringComparison.OrdinalIgnoreCase) || 
                                    fileInfo.FileName.EndsWith(".LOS_XML", StringComparison.OrdinalIgnoreCase)) 
                                    ? fileInfo.FileName : fileInfo.FileName + ".los_xml";
                                if (oscillogramFileReader.CanRead(filename))
                                {
                                    // The content is read from memory. The name was used only to
                                    // pick the reader.
                                    var ms = new MemoryStream(fileContent);
                                    var oscillogram = oscillogramFileReader.Read(ms);
                                    ms.Close();
                                    ms.Dispose();

                                    if (oscillogram != null)
                                    {
                                        ToolBase.ImportOscillogramSettings(oscillogram);
                                    }
                                    else
                                    {
                                        ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowError(ViewResources.ErrorOscillogramSettingsLoad);
                                    }

                                    // Only the first reader that accepts the name is used.
                                    break;
                                }
                            }
                        }
                    }

                    return;
                }

                // An online source restores its own setup. Any other selection is imported as an
                // archived recording.
                var onlineOscillogram = view.SelectedOscillogram as IOnlineOscillogram;

                if (onlineOscillogram != null)
                {
                    onlineOscillogram.RestoreSetup();
                }
                else
                {
                    // The offered list holds only online and archived recordings, so a selection
                    // that is not online is archived.
                    ToolBase.ImportOscillogramSettings(view.SelectedOscillogram as IArchivedOscillogram);
                }
            }
            catch (OscillogramDocumentHasWrongTargetException exception)
            {
                ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowError(
                    string.Format(
                        CultureInfo.CurrentCulture,
                        ViewResources.ErrorOscillogramSettingsWithWrongTarget,
                        exception.Target),
                    exception);
            }
            catch (OscillogramDocumentLoadException exception)
            {
                ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowError(ViewResources.ErrorOscillogramSettingsLoad, exception);
            }
            catch (Exception exception)
            {
                ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowError(ViewResources.ErrorOscillogramSettingsLoad, exception);
            }
        }

        private void LastTriggerSignalSourceLabel_TextChanged(object sender, EventArgs e)
        {
            // The label cuts long text with an ellipsis, so the tooltip shows the full text.
            this.toolTip.SetToolTip(this.LastTriggerSignalSourceLabel, this.LastTriggerSignalSourceLabel.Text);
        }

        private void TriggerLabel_TextChanged(object sender, EventArgs e)
        {
            // The label cuts long text with an ellipsis, so the tooltip shows the full trigger
            // name.
            this.toolTip.SetToolTip(this.TriggerLabel, this.TriggerLabel.Text);
        }

        private void SampleRateTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // A new key press clears the flag, so the next Validating runs again.
            this.sampleRateTextBoxValidated = false;

            if (e.KeyCode == Keys.Escape)
            {
                this.SampleRateTextBox.Text = (this.Oscillogram.SampleRate / 1000000.0).ToString(CultureInfo.CurrentCulture);
                this.ValidateSampleRateTextBox();
                e.Handled = true;
                return;
            }

            if (e.KeyCode == Keys.Return)
            {
                this.ValidateSampleRateTextBox();
                e.Handled = true;
                return;
            }

            // Any other key, including arrows and Shift, counts as an edit and marks the text
            // italic.
            this._isUserEditing = true;
            this.SampleRateTextBox.Font = this._italicFont;
            e.Handled = false;
        }

        private void SampleRateTextBox_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                // Returning here still runs the finally block, which clears _isUserEditing.
                if (this._updatingView)
                {
                    return;
                }

                // After a failed validation this flag is set, and the next Validating call returns
                // once without checking. The flag guards against running validation twice for one
                // edit.
                if (this.sampleRateTextBoxValidated)
                {
                    this.sampleRateTextBoxValidated = false;
                    return;
                }

                double sampleRate;

                // The box shows megahertz-style units: the text is multiplied by 1,000,000 before
                // the device check. For example, "2.5" becomes 2,500,000. Fractions below one unit
                // are cut off by the cast to ulong.
                if (double.TryParse(this.SampleRateTextBox.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out sampleRate) && this.ToolBase.DeviceFacade.ValidateSampleRate((ulong)(sampleRate * 1000000.0)))
                {
                    this.Oscillogram.SampleRate = (ulong)(sampleRate * 1000000.0);
                    SetUserChangeFlag();
                    // Allowed time bases are worked out from the oscillogram, so the list is
                    // rebuilt after the rate changes.
                    this.RefreshTimeBaseComboBox();
                    this.SampleRateTextBox.Font = this._regularFont;
                }
                else
                {
                    this.SampleRateTextBox.BackColor = Color.Red;
                    this.sampleRateTextBoxValidated = true;
                    e.Cancel = true;
                }

                if (!e.Cancel)
                {
                    this.SampleRateTextBox.BackColor = SystemColors.Window;
                }
            }
            catch (Exception)
            {
                this.SampleRateTextBox.BackColor = Color.Red;
                e.Cancel = true;
            }
            finally
            {
                try
                {
                    // The hint dialog only appears when the user typed and the value was rejected.
                    // It does not appear for checks started by Leave or Escape without typing.
                    if (this._isUserEditing && e.Cancel)
                    {
                        // The hint text comes from the device facade.
                        var simpleRequestView = new SimpleRequestView(this.ToolBase);
                        simpleRequestView.RequestText = ToolBase.DeviceFacade.SampleRateHintText;
                        using (simpleRequestView)

                        using (
                            var dialog =
                                this.ToolBase.ViewFactory.CreatePopupDialog<IViewContainerPopupDialog>(this.ToolBase))
                        {
                            // The hint dialog cannot be cancelled. The user has to acknowledge the
                            // input error.
                            dialog.IsCancelable = false;
                            dialog.Title = ViewResources.InputError;
                            dialog.View = simpleRequestView;
                            dialog.ShowPopupDialog();
                        }
                    }
                }
                finally
                {
                    // The flag is cleared even if the dialog throws.
                    this._isUserEditing = false;
                }
            }
        }

        /// <summary>
        /// Leave writes the stored rate back before validating, so only the stored value is
        /// validated here.
        /// </summary>
        private void SampleRateTextBox_Leave(object sender, EventArgs e)
        {
            this.SampleRateTextBox.Text = (this.Oscillogram.SampleRate / 1000000.0).ToString(CultureInfo.CurrentCulture);
            this.ValidateSampleRateTextBox();
        }

        private void SampleRateSelectionButton_Click(object sender, EventArgs e)
        {
            using (var dialog = ToolBase.ViewFactory.CreatePopupDialog<IViewContainerPopupDialog>(ToolBase))
            {
                using (var view = new SampleRateSelectionView(this.ToolBase))
                {
                    // The device's default list is wrapped read-only for the dialog.
                    view.SampleRates = new System.Collections.ObjectModel.ReadOnlyCollection<ulong>(this.ToolBase.DeviceFacade.DefaultSampleRates);
                    view.SelectedSampleRate = this.Oscillogram.SampleRate;

                    dialog.Title = ViewResources.SampleRateSelection;
                    dialog.View = view;
                    dialog.ShowPopupDialog();

                    if (!dialog.IsCommitted)
                    {
                        return;
                    }

                    // A committed dialog with no rate selected (0) leaves the rate unchanged.
                    if (view.SelectedSampleRate == 0)
                    {
                        return;
                    }

                    // Unlike typed input, a rate picked from the list is not passed through
                    // ValidateSampleRate and does not set the user-change flag.
                    this.Oscillogram.SampleRate = view.SelectedSampleRate;
                    // The box is set directly, which also clears a red colour and italic font left
                    // by an earlier failed entry.
                    this.SampleRateTextBox.Text = (this.Oscillogram.SampleRate / 1000000.0).ToString(CultureInfo.CurrentCulture);
                    this.SampleRateTextBox.Font = this._regularFont;
                    this.SampleRateTextBox.BackColor = SystemColors.Window;
                    this.RefreshTimeBaseComboBox();
                }
            }
        }

        private void ScalingButton_Click(object sender, EventArgs e)
        {
            // Only signal source triggers with a user-scalable source can be edited. RefreshView
            // enables the button for the same case, except for the Changing edge.
            var trigger = Oscillogram.Trigger as ISignalSourceTrigger;
            if (trigger == null)
            {
                return;
            }

            var scalable = trigger.SignalSource as IUserScalable;
            if (scalable == null)
            {
                return;
            }

            var scalingEditDialog = new UserScalingEditDialog(this.ToolBase, scalable);
            using (scalingEditDialog)
            {
                scalingEditDialog.ShowPopupDialog();
            }
        }

        private void PositionTextBox1_TextChanged(object sender, EventArgs e)
        {
            if (this._updatingView)
            {
                return;
            }

            // All eight position boxes share this handler, which InitializeComponent wires up.
            var textBox = sender as TextBox;
            if (textBox == null)
            {
                return;
            }

            // Italic marks text that has been typed but not yet applied. Validating sets the
            // regular font again.
            textBox.Font = this._italicFont;
        }

        private void PositionTextBox1_KeyDown(object sender, KeyEventArgs e)
        {
            var textBox = sender as TextBox;
            if (textBox == null)
            {
                return;
            }

            // Hidden rows carry a null Tag, so keys pressed there do nothing.
            var oscillogram = textBox.Tag as IOscillogram;
            if (oscillogram == null)
            {
                return;
            }

            var multiOscillogram = this.Oscillogram as IMergedOscillogram;
            if (multiOscillogram == null)
            {
                return;
            }

            if (e.KeyCode == Keys.Escape)
            {
                // Escape puts back the stored position in milliseconds and validates it, which
                // also clears the red colour and the italic font.
                textBox.Text = (multiOscillogram.GetPosition(oscillogram) / 1000000.0).ToString(CultureInfo.CurrentCulture);
                ValidatePositionTextBox(textBox);
                return;
            }

            if (e.KeyCode == Keys.Return)
            {
                ValidatePositionTextBox(textBox);
                return;
            }
        }

        private void PositionTextBox1_Validating(object sender, CancelEventArgs e)
        {
            // A Validating call that comes in while one is already running, for example through
            // focus moves, is ignored.
            if (this._isUpdatingFromView)
            {
                return;
            }

            // While this flag is set, RefreshMergedOscillogramPanel returns at once. Change
            // notifications raised by SetPosition then cannot rewrite the position boxes halfway
            // through an edit, and nested calls return at once.
            this._isUpdatingFromView = true;

            try
            {
                // Returning here still clears _isUpdatingFromView in the finally block.
                if (this._updatingView)
                {
                    return;
                }

                if (this.Oscillogram == null)
                {
                    return;
                }

                var textBox = sender as TextBox;
                if (textBox == null)
                {
                    return;
                }

                var oscillogram = textBox.Tag as IOscillogram;
                if (oscillogram == null)
                {
                    return;
                }

                var multiOscillogram = this.Oscillogram as IMergedOscillogram;
                if (multiOscillogram == null)
                {
                    return;
                }

                long position;
                // Example: "1.25" is parsed as 1.25 ms, which is 1,250,000 nanoseconds, the unit
                // that RefreshMergedOscillogramPanel divides back.
                if (
                    !global::Lanrovel.Oscilloscope2.Common.Converter.TryParseToNanoseconds(
                        this.ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().RegionalCulture,
                        textBox.Text + " ms", out position))
                {
                    textBox.BackColor = Color.Red;
                    e.Cancel = true;
                    return;
                }

                // On success the box goes back to white and regular font. A parse failure turns it
                // red and keeps focus there through e.Cancel.
                multiOscillogram.SetPosition(oscillogram, position);
                textBox.BackColor = SystemColors.Window;

                textBox.Font = this._regularFont;
            }
            finally
            {
                this._isUpdatingFromView = false;
            }
        }

        private void ValidatePositionTextBox(TextBox textBox)
        {
            // Same direct-call pattern as the other Validate methods. The box is passed as sender,
            // so the handler finds its row recording through Tag.
            var e = new CancelEventArgs();
            this.PositionTextBox1_Validating(textBox, e);
            if (e.Cancel)
            {
                textBox.Focus();
            }
        }

        public void CleanUp()
        {
            // The presenter's Cleanup has to tolerate repeated calls. It runs here, again inside
            // the Presenter setter below, and again if Dispose later assigns null, because
            // assigning null does not clear the reference.
            if (this.Presenter != null)
            {
                this.Presenter.Cleanup();
            }

            this.Presenter = null;
            // After this, any handler or refresh that reads ToolBase fails, so model events must
            // not reach this view once CleanUp has run.
            this.ToolBase = null;
        }

        protected override void Dispose(bool disposing)
        {
            // components owns the tooltip created in InitializeComponent.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // Only the italic font belongs to this view. The regular font belongs to the text box.
            if (disposing && this._italicFont != null)
            {
                this._italicFont.Dispose();
            }

            // Assigning null detaches all model event handlers, and assigning the presenter null
            // cleans it up.
            this.Oscillogram = null;
            this.Presenter = null;

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the control tree and wires every event handler. Layout and texts come from the
        /// resource file through ApplyResources. All eight position boxes share the
        /// PositionTextBox1 handlers, and all eight scroll bars share PositionScrollBar1_Scroll,
        /// starting at value 50. The two resource items added to the edge combo box are removed
        /// whenever RefreshTriggerEdgeComboBox runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsView));
            this.TriggerSelectionButton = new System.Windows.Forms.Button();
            this.TriggerValueTextBox = new System.Windows.Forms.TextBox();
            this.DelayTextBox = new System.Windows.Forms.TextBox();
            this.TimeBaseComboBox = new System.Windows.Forms.ComboBox();
            this.CommentsTextBox = new System.Windows.Forms.TextBox();
            this.TriggerEdgeComboBox = new System.Windows.Forms.ComboBox();
            this.MergedOscillogramPanel = new System.Windows.Forms.Panel();
            this.PositionTextBox8 = new System.Windows.Forms.TextBox();
            this.unitLabel8 = new System.Windows.Forms.Label();
            this.PositionTextBox7 = new System.Windows.Forms.TextBox();
            this.unitLabel7 = new System.Windows.Forms.Label();
            this.PositionTextBox6 = new System.Windows.Forms.TextBox();
            this.unitLabel6 = new System.Windows.Forms.Label();
            this.PositionTextBox5 = new System.Windows.Forms.TextBox();
            this.unitLabel5 = new System.Windows.Forms.Label();
            this.PositionTextBox4 = new System.Windows.Forms.TextBox();
            this.unitLabel4 = new System.Windows.Forms.Label();
            this.PositionTextBox3 = new System.Windows.Forms.TextBox();
            this.unitLabel3 = new System.Windows.Forms.Label();
            this.PositionTextBox2 = new System.Windows.Forms.TextBox();
            this.unitLabel2 = new System.Windows.Forms.Label();
            this.PositionTextBox1 = new System.Windows.Forms.TextBox();
            this.unitLabel1 = new System.Windows.Forms.Label();
            this.PositionScrollBar8 = new System.Windows.Forms.HScrollBar();
            this.PositionScrollBar7 = new System.Windows.Forms.HScrollBar();
            this.PositionScrollBar6 = new System.Windows.Forms.HScrollBar();
            this.PositionScrollBar5 = new System.Windows.Forms.HScrollBar();
            this.PositionScrollBar4 = new System.Windows.Forms.HScrollBar();
            this.PositionScrollBar3 = new System.Windows.Forms.HScrollBar();
            this.PositionScrollBar2 = new System.Windows.Forms.HScrollBar();
            this.label8 = new System.Windows.Forms.Label();
            this.PositionScrollBar1 = new System.Windows.Forms.HScrollBar();
            this.OriginNameLabel8 = new System.Windows.Forms.Label();
            this.OriginNameLabel7 = new System.Windows.Forms.Label();
            this.OriginNameLabel6 = new System.Windows.Forms.Label();
            this.OriginNameLabel5 = new System.Windows.Forms.Label();
            this.OriginNameLabel4 = new System.Windows.Forms.Label();
            this.OriginNameLabel3 = new System.Windows.Forms.Label();
            this.OriginNameLabel2 = new System.Windows.Forms.Label();
            this.OriginNameLabel1 = new System.Windows.Forms.Label();
            this.SettingsPanel = new System.Windows.Forms.Panel();
            this.ToolBarPanel = new System.Windows.Forms.Panel();
            this.SettingsHistoryPanel = new System.Windows.Forms.Panel();
            this.SettingsTabControl = new System.Windows.Forms.TabControl();
            this.NextSettingsTabPage = new System.Windows.Forms.TabPage();
            this.NextSettingsPanel = new System.Windows.Forms.Panel();
            this.ScalingButton = new System.Windows.Forms.Button();
            this.SampleRateSelectionButton = new System.Windows.Forms.Button();
            this.SampleRateTextBox = new System.Windows.Forms.TextBox();
            this.ImportButton = new System.Windows.Forms.Button();
            this.label17 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.TriggerLabel = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.TriggerValueLabel = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.ActualSettingsTabPage = new System.Windows.Forms.TabPage();
            this.UsedSetupPanel = new System.Windows.Forms.Panel();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.LastRecordingTimeLabel = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.LastTimebaseLabel = new System.Windows.Forms.Label();
            this.LastTriggerSignalSourceLabel = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.LastSampleRateLabel = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.LastTriggerDelayLabel = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.LastTriggerEdgeLabel = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.LastTriggerValueLabel = new System.Windows.Forms.Label();
            this.LastTriggerValueHeadlineLabel = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.MergedOscillogramPanel.SuspendLayout();
            this.SettingsPanel.SuspendLayout();
            this.SettingsHistoryPanel.SuspendLayout();
            this.SettingsTabControl.SuspendLayout();
            this.NextSettingsTabPage.SuspendLayout();
            this.NextSettingsPanel.SuspendLayout();
            this.ActualSettingsTabPage.SuspendLayout();
            this.UsedSetupPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // TriggerSelectionButton
            // 
            resources.ApplyResources(this.TriggerSelectionButton, "TriggerSelectionButton");
            this.TriggerSelectionButton.Name = "TriggerSelectionButton";
            this.toolTip.SetToolTip(this.TriggerSelectionButton, resources.GetString("TriggerSelectionButton.ToolTip"));
            this.TriggerSelectionButton.UseVisualStyleBackColor = true;
            this.TriggerSelectionButton.Click += new System.EventHandler(this.TriggerSelectionButton_Click);
            // 
            // TriggerValueTextBox
            // 
            resources.ApplyResources(this.TriggerValueTextBox, "TriggerValueTextBox");
            this.TriggerValueTextBox.Name = "TriggerValueTextBox";
            this.TriggerValueTextBox.TextChanged += new System.EventHandler(this.TriggerValueTextBox_TextChanged);
            this.TriggerValueTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TriggerValueTextBox_KeyDown);
            this.TriggerValueTextBox.Leave += new System.EventHandler(this.TriggerValueTextBox_Leave);
            this.TriggerValueTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.TriggerValueTextBox_Validating);
            // 
            // DelayTextBox
            // 
            resources.ApplyResources(this.DelayTextBox, "DelayTextBox");
            this.DelayTextBox.Name = "DelayTextBox";
            this.DelayTextBox.TextChanged += new System.EventHandler(this.DelayTextBox_TextChanged);
            this.DelayTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DelayTextBox_KeyDown);
            this.DelayTextBox.Leave += new System.EventHandler(this.DelayTextBox_Leave);
            this.DelayTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.DelayTextBox_Validating);
            // 
            // TimeBaseComboBox
            // 
            resources.ApplyResources(this.TimeBaseComboBox, "TimeBaseComboBox");
            this.TimeBaseComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TimeBaseComboBox.Name = "TimeBaseComboBox";
            this.TimeBaseComboBox.SelectedIndexChanged += new System.EventHandler(this.TimeBaseComboBox_SelectedIndexChanged);
            // 
            // CommentsTextBox
            // 
            this.CommentsTextBox.AcceptsReturn = true;
            resources.ApplyResources(this.CommentsTextBox, "CommentsTextBox");
            this.CommentsTextBox.Name = "CommentsTextBox";
            this.CommentsTextBox.TextChanged += new System.EventHandler(this.CommentsTextBox_TextChanged);
            this.CommentsTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CommentsTextBox_KeyPress);
            // 
            // TriggerEdgeComboBox
            // 
            this.TriggerEdgeComboBox.DropDownHeight = 280;
            this.TriggerEdgeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TriggerEdgeComboBox.DropDownWidth = 96;
            this.TriggerEdgeComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.TriggerEdgeComboBox, "TriggerEdgeComboBox");
            this.TriggerEdgeComboBox.Items.AddRange(new object[] {
            resources.GetString("TriggerEdgeComboBox.Items"),
            resources.GetString("TriggerEdgeComboBox.Items1")});
            this.TriggerEdgeComboBox.Name = "TriggerEdgeComboBox";
            this.TriggerEdgeComboBox.SelectedIndexChanged += new System.EventHandler(this.TriggerEdgeComboBox_SelectedIndexChanged);
            // 
            // MergedOscillogramPanel
            // 
            this.MergedOscillogramPanel.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.MergedOscillogramPanel.Controls.Add(this.PositionTextBox8);
            this.MergedOscillogramPanel.Controls.Add(this.unitLabel8);
            this.MergedOscillogramPanel.Controls.Add(this.PositionTextBox7);
            this.MergedOscillogramPanel.Controls.Add(this.unitLabel7);
            this.MergedOscillogramPanel.Controls.Add(this.PositionTextBox6);
            this.MergedOscillogramPanel.Controls.Add(this.unitLabel6);
            this.MergedOscillogramPanel.Controls.Add(this.PositionTextBox5);
            this.MergedOscillogramPanel.Controls.Add(this.unitLabel5);
            this.MergedOscillogramPanel.Controls.Add(this.PositionTextBox4);
            this.MergedOscillogramPanel.Controls.Add(this.unitLabel4);
            this.MergedOscillogramPanel.Controls.Add(this.PositionTextBox3);
            this.MergedOscillogramPanel.Controls.Add(this.unitLabel3);
            this.MergedOscillogramPanel.Controls.Add(this.PositionTextBox2);
            this.MergedOscillogramPanel.Controls.Add(this.unitLabel2);
            this.MergedOscillogramPanel.Controls.Add(this.PositionTextBox1);
            this.MergedOscillogramPanel.Controls.Add(this.unitLabel1);
            this.MergedOscillogramPanel.Controls.Add(this.PositionScrollBar8);
            this.MergedOscillogramPanel.Controls.Add(this.PositionScrollBar7);
            this.MergedOscillogramPanel.Controls.Add(this.PositionScrollBar6);
            this.MergedOscillogramPanel.Controls.Add(this.PositionScrollBar5);
            this.MergedOscillogramPanel.Controls.Add(this.PositionScrollBar4);
            this.MergedOscillogramPanel.Controls.Add(this.PositionScrollBar3);
            this.MergedOscillogramPanel.Controls.Add(this.PositionScrollBar2);
            this.MergedOscillogramPanel.Controls.Add(this.label8);
            this.MergedOscillogramPanel.Controls.Add(this.PositionScrollBar1);
            this.MergedOscillogramPanel.Controls.Add(this.OriginNameLabel8);
            this.MergedOscillogramPanel.Controls.Add(this.OriginNameLabel7);
            this.MergedOscillogramPanel.Controls.Add(this.OriginNameLabel6);
            this.MergedOscillogramPanel.Controls.Add(this.OriginNameLabel5);
            this.MergedOscillogramPanel.Controls.Add(this.OriginNameLabel4);
            this.MergedOscillogramPanel.Controls.Add(this.OriginNameLabel3);
            this.MergedOscillogramPanel.Controls.Add(this.OriginNameLabel2);
            this.MergedOscillogramPanel.Controls.Add(this.OriginNameLabel1);
            resources.ApplyResources(this.MergedOscillogramPanel, "MergedOscillogramPanel");
            this.MergedOscillogramPanel.Name = "MergedOscillogramPanel";
            // 
            // PositionTextBox8
            // 
            resources.ApplyResources(this.PositionTextBox8, "PositionTextBox8");
            this.PositionTextBox8.Name = "PositionTextBox8";
            this.PositionTextBox8.TextChanged += new System.EventHandler(this.PositionTextBox1_TextChanged);
            this.PositionTextBox8.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PositionTextBox1_KeyDown);
            this.PositionTextBox8.Validating += new System.ComponentModel.CancelEventHandler(this.PositionTextBox1_Validating);
            // 
            // unitLabel8
            // 
            resources.ApplyResources(this.unitLabel8, "unitLabel8");
            this.unitLabel8.AutoEllipsis = true;
            this.unitLabel8.Name = "unitLabel8";
            // 
            // PositionTextBox7
            // 
            resources.ApplyResources(this.PositionTextBox7, "PositionTextBox7");
            this.PositionTextBox7.Name = "PositionTextBox7";
            this.PositionTextBox7.TextChanged += new System.EventHandler(this.PositionTextBox1_TextChanged);
            this.PositionTextBox7.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PositionTextBox1_KeyDown);
            this.PositionTextBox7.Validating += new System.ComponentModel.CancelEventHandler(this.PositionTextBox1_Validating);
            // 
            // unitLabel7
            // 
            resources.ApplyResources(this.unitLabel7, "unitLabel7");
            this.unitLabel7.AutoEllipsis = true;
            this.unitLabel7.Name = "unitLabel7";
            // 
            // PositionTextBox6
            // 
            resources.ApplyResources(this.PositionTextBox6, "PositionTextBox6");
            this.PositionTextBox6.Name = "PositionTextBox6";
            this.PositionTextBox6.TextChanged += new System.EventHandler(this.PositionTextBox1_TextChanged);
            this.PositionTextBox6.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PositionTextBox1_KeyDown);
            this.PositionTextBox6.Validating += new System.ComponentModel.CancelEventHandler(this.PositionTextBox1_Validating);
            // 
            // unitLabel6
            // 
            resources.ApplyResources(this.unitLabel6, "unitLabel6");
            this.unitLabel6.AutoEllipsis = true;
            this.unitLabel6.Name = "unitLabel6";
            // 
            // PositionTextBox5
            // 
            resources.ApplyResources(this.PositionTextBox5, "PositionTextBox5");
            this.PositionTextBox5.Name = "PositionTextBox5";
            this.PositionTextBox5.TextChanged += new System.EventHandler(this.PositionTextBox1_TextChanged);
            this.PositionTextBox5.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PositionTextBox1_KeyDown);
            this.PositionTextBox5.Validating += new System.ComponentModel.CancelEventHandler(this.PositionTextBox1_Validating);
            // 
            // unitLabel5
            // 
            resources.ApplyResources(this.unitLabel5, "unitLabel5");
            this.unitLabel5.AutoEllipsis = true;
            this.unitLabel5.Name = "unitLabel5";
            // 
            // PositionTextBox4
            // 
            resources.ApplyResources(this.PositionTextBox4, "PositionTextBox4");
            this.PositionTextBox4.Name = "PositionTextBox4";
            this.PositionTextBox4.TextChanged += new System.EventHandler(this.PositionTextBox1_TextChanged);
            this.PositionTextBox4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PositionTextBox1_KeyDown);
            this.PositionTextBox4.Validating += new System.ComponentModel.CancelEventHandler(this.PositionTextBox1_Validating);
            // 
            // unitLabel4
            // 
            resources.ApplyResources(this.unitLabel4, "unitLabel4");
            this.unitLabel4.AutoEllipsis = true;
            this.unitLabel4.Name = "unitLabel4";
            // 
            // PositionTextBox3
            // 
            resources.ApplyResources(this.PositionTextBox3, "PositionTextBox3");
            this.PositionTextBox3.Name = "PositionTextBox3";
            this.PositionTextBox3.TextChanged += new System.EventHandler(this.PositionTextBox1_TextChanged);
            this.PositionTextBox3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PositionTextBox1_KeyDown);
            this.PositionTextBox3.Validating += new System.ComponentModel.CancelEventHandler(this.PositionTextBox1_Validating);
            // 
            // unitLabel3
            // 
            resources.ApplyResources(this.unitLabel3, "unitLabel3");
            this.unitLabel3.AutoEllipsis = true;
            this.unitLabel3.Name = "unitLabel3";
            // 
            // PositionTextBox2
            // 
            resources.ApplyResources(this.PositionTextBox2, "PositionTextBox2");
            this.PositionTextBox2.Name = "PositionTextBox2";
            this.PositionTextBox2.TextChanged += new System.EventHandler(this.PositionTextBox1_TextChanged);
            this.PositionTextBox2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PositionTextBox1_KeyDown);
            this.PositionTextBox2.Validating += new System.ComponentModel.CancelEventHandler(this.PositionTextBox1_Validating);
            // 
            // unitLabel2
            // 
            resources.ApplyResources(this.unitLabel2, "unitLabel2");
            this.unitLabel2.AutoEllipsis = true;
            this.unitLabel2.Name = "unitLabel2";
            // 
            // PositionTextBox1
            // 
            resources.ApplyResources(this.PositionTextBox1, "PositionTextBox1");
            this.PositionTextBox1.Name = "PositionTextBox1";
            this.PositionTextBox1.TextChanged += new System.EventHandler(this.PositionTextBox1_TextChanged);
            this.PositionTextBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PositionTextBox1_KeyDown);
            this.PositionTextBox1.Validating += new System.ComponentModel.CancelEventHandler(this.PositionTextBox1_Validating);
            // 
            // unitLabel1
            // 
            resources.ApplyResources(this.unitLabel1, "unitLabel1");
            this.unitLabel1.AutoEllipsis = true;
            this.unitLabel1.Name = "unitLabel1";
            // 
            // PositionScrollBar8
            // 
            resources.ApplyResources(this.PositionScrollBar8, "PositionScrollBar8");
            this.PositionScrollBar8.Name = "PositionScrollBar8";
            this.PositionScrollBar8.Value = 50;
            this.PositionScrollBar8.Scroll += new System.Windows.Forms.ScrollEventHandler(this.PositionScrollBar1_Scroll);
            // 
            // PositionScrollBar7
            // 
            resources.ApplyResources(this.PositionScrollBar7, "PositionScrollBar7");
            this.PositionScrollBar7.Name = "PositionScrollBar7";
            this.PositionScrollBar7.Value = 50;
            this.PositionScrollBar7.Scroll += new System.Windows.Forms.ScrollEventHandler(this.PositionScrollBar1_Scroll);
            // 
            // PositionScrollBar6
            // 
            resources.ApplyResources(this.PositionScrollBar6, "PositionScrollBar6");
            this.PositionScrollBar6.Name = "PositionScrollBar6";
            this.PositionScrollBar6.Value = 50;
            this.PositionScrollBar6.Scroll += new System.Windows.Forms.ScrollEventHandler(this.PositionScrollBar1_Scroll);
            // 
            // PositionScrollBar5
            // 
            resources.ApplyResources(this.PositionScrollBar5, "PositionScrollBar5");
            this.PositionScrollBar5.Name = "PositionScrollBar5";
            this.PositionScrollBar5.Value = 50;
            this.PositionScrollBar5.Scroll += new System.Windows.Forms.ScrollEventHandler(this.PositionScrollBar1_Scroll);
            // 
            // PositionScrollBar4
            // 
            resources.ApplyResources(this.PositionScrollBar4, "PositionScrollBar4");
            this.PositionScrollBar4.Name = "PositionScrollBar4";
            this.PositionScrollBar4.Value = 50;
            this.PositionScrollBar4.Scroll += new System.Windows.Forms.ScrollEventHandler(this.PositionScrollBar1_Scroll);
            // 
            // PositionScrollBar3
            // 
            resources.ApplyResources(this.PositionScrollBar3, "PositionScrollBar3");
            this.PositionScrollBar3.Name = "PositionScrollBar3";
            this.PositionScrollBar3.Value = 50;
            this.PositionScrollBar3.Scroll += new System.Windows.Forms.ScrollEventHandler(this.PositionScrollBar1_Scroll);
            // 
            // PositionScrollBar2
            // 
            resources.ApplyResources(this.PositionScrollBar2, "PositionScrollBar2");
            this.PositionScrollBar2.Name = "PositionScrollBar2";
            this.PositionScrollBar2.Value = 50;
            this.PositionScrollBar2.Scroll += new System.Windows.Forms.ScrollEventHandler(this.PositionScrollBar1_Scroll);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // PositionScrollBar1
            // 
            resources.ApplyResources(this.PositionScrollBar1, "PositionScrollBar1");
            this.PositionScrollBar1.Name = "PositionScrollBar1";
            this.PositionScrollBar1.Value = 50;
            this.PositionScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.PositionScrollBar1_Scroll);
            // 
            // OriginNameLabel8
            // 
            this.OriginNameLabel8.AutoEllipsis = true;
            resources.ApplyResources(this.OriginNameLabel8, "OriginNameLabel8");
            this.OriginNameLabel8.Name = "OriginNameLabel8";
            // 
            // OriginNameLabel7
            // 
            this.OriginNameLabel7.AutoEllipsis = true;
            resources.ApplyResources(this.OriginNameLabel7, "OriginNameLabel7");
            this.OriginNameLabel7.Name = "OriginNameLabel7";
            // 
            // OriginNameLabel6
            // 
            this.OriginNameLabel6.AutoEllipsis = true;
            resources.ApplyResources(this.OriginNameLabel6, "OriginNameLabel6");
            this.OriginNameLabel6.Name = "OriginNameLabel6";
            // 
            // OriginNameLabel5
            // 
            this.OriginNameLabel5.AutoEllipsis = true;
            resources.ApplyResources(this.OriginNameLabel5, "OriginNameLabel5");
            this.OriginNameLabel5.Name = "OriginNameLabel5";
            // 
            // OriginNameLabel4
            // 
            this.OriginNameLabel4.AutoEllipsis = true;
            resources.ApplyResources(this.OriginNameLabel4, "OriginNameLabel4");
            this.OriginNameLabel4.Name = "OriginNameLabel4";
            // 
            // OriginNameLabel3
            // 
            this.OriginNameLabel3.AutoEllipsis = true;
            resources.ApplyResources(this.OriginNameLabel3, "OriginNameLabel3");
            this.OriginNameLabel3.Name = "OriginNameLabel3";
            // 
            // OriginNameLabel2
            // 
            this.OriginNameLabel2.AutoEllipsis = true;
            resources.ApplyResources(this.OriginNameLabel2, "OriginNameLabel2");
            this.OriginNameLabel2.Name = "OriginNameLabel2";
            // 
            // OriginNameLabel1
            // 
            this.OriginNameLabel1.AutoEllipsis = true;
            resources.ApplyResources(this.OriginNameLabel1, "OriginNameLabel1");
            this.OriginNameLabel1.Name = "OriginNameLabel1";
            // 
            // SettingsPanel
            // 
            resources.ApplyResources(this.SettingsPanel, "SettingsPanel");
            this.SettingsPanel.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.SettingsPanel.Controls.Add(this.ToolBarPanel);
            this.SettingsPanel.Controls.Add(this.CommentsTextBox);
            this.SettingsPanel.Controls.Add(this.SettingsHistoryPanel);
            this.SettingsPanel.Controls.Add(this.label13);
            this.SettingsPanel.Name = "SettingsPanel";
            // 
            // ToolBarPanel
            // 
            resources.ApplyResources(this.ToolBarPanel, "ToolBarPanel");
            this.ToolBarPanel.Name = "ToolBarPanel";
            // 
            // SettingsHistoryPanel
            // 
            resources.ApplyResources(this.SettingsHistoryPanel, "SettingsHistoryPanel");
            this.SettingsHistoryPanel.Controls.Add(this.SettingsTabControl);
            this.SettingsHistoryPanel.Name = "SettingsHistoryPanel";
            // 
            // SettingsTabControl
            // 
            this.SettingsTabControl.Controls.Add(this.NextSettingsTabPage);
            this.SettingsTabControl.Controls.Add(this.ActualSettingsTabPage);
            resources.ApplyResources(this.SettingsTabControl, "SettingsTabControl");
            this.SettingsTabControl.Name = "SettingsTabControl";
            this.SettingsTabControl.SelectedIndex = 0;
            // 
            // NextSettingsTabPage
            // 
            this.NextSettingsTabPage.Controls.Add(this.NextSettingsPanel);
            resources.ApplyResources(this.NextSettingsTabPage, "NextSettingsTabPage");
            this.NextSettingsTabPage.Name = "NextSettingsTabPage";
            this.NextSettingsTabPage.UseVisualStyleBackColor = true;
            // 
            // NextSettingsPanel
            // 
            this.NextSettingsPanel.BackColor = System.Drawing.SystemColors.Control;
            this.NextSettingsPanel.Controls.Add(this.ScalingButton);
            this.NextSettingsPanel.Controls.Add(this.SampleRateSelectionButton);
            this.NextSettingsPanel.Controls.Add(this.SampleRateTextBox);
            this.NextSettingsPanel.Controls.Add(this.ImportButton);
            this.NextSettingsPanel.Controls.Add(this.label17);
            this.NextSettingsPanel.Controls.Add(this.label19);
            this.NextSettingsPanel.Controls.Add(this.TriggerLabel);
            this.NextSettingsPanel.Controls.Add(this.TriggerSelectionButton);
            this.NextSettingsPanel.Controls.Add(this.TriggerValueTextBox);
            this.NextSettingsPanel.Controls.Add(this.TriggerEdgeComboBox);
            this.NextSettingsPanel.Controls.Add(this.DelayTextBox);
            this.NextSettingsPanel.Controls.Add(this.TimeBaseComboBox);
            this.NextSettingsPanel.Controls.Add(this.label31);
            this.NextSettingsPanel.Controls.Add(this.label29);
            this.NextSettingsPanel.Controls.Add(this.label25);
            this.NextSettingsPanel.Controls.Add(this.label27);
            this.NextSettingsPanel.Controls.Add(this.TriggerValueLabel);
            this.NextSettingsPanel.Controls.Add(this.label34);
            resources.ApplyResources(this.NextSettingsPanel, "NextSettingsPanel");
            this.NextSettingsPanel.Name = "NextSettingsPanel";
            // 
            // ScalingButton
            // 
            resources.ApplyResources(this.ScalingButton, "ScalingButton");
            this.ScalingButton.Name = "ScalingButton";
            this.toolTip.SetToolTip(this.ScalingButton, resources.GetString("ScalingButton.ToolTip"));
            this.ScalingButton.UseVisualStyleBackColor = true;
            this.ScalingButton.Click += new System.EventHandler(this.ScalingButton_Click);
            // 
            // SampleRateSelectionButton
            // 
            resources.ApplyResources(this.SampleRateSelectionButton, "SampleRateSelectionButton");
            this.SampleRateSelectionButton.Name = "SampleRateSelectionButton";
            this.toolTip.SetToolTip(this.SampleRateSelectionButton, resources.GetString("SampleRateSelectionButton.ToolTip"));
            this.SampleRateSelectionButton.UseVisualStyleBackColor = true;
            this.SampleRateSelectionButton.Click += new System.EventHandler(this.SampleRateSelectionButton_Click);
            // 
            // SampleRateTextBox
            // 
            resources.ApplyResources(this.SampleRateTextBox, "SampleRateTextBox");
            this.SampleRateTextBox.Name = "SampleRateTextBox";
            this.SampleRateTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SampleRateTextBox_KeyDown);
            this.SampleRateTextBox.Leave += new System.EventHandler(this.SampleRateTextBox_Leave);
            this.SampleRateTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.SampleRateTextBox_Validating);
            // 
            // ImportButton
            // 
            this.ImportButton.Image = ViewResources.import_16x16;
            resources.ApplyResources(this.ImportButton, "ImportButton");
            this.ImportButton.Name = "ImportButton";
            this.toolTip.SetToolTip(this.ImportButton, resources.GetString("ImportButton.ToolTip"));
            this.ImportButton.UseVisualStyleBackColor = true;
            this.ImportButton.Click += new System.EventHandler(this.ImportButton_Click);
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label17.Name = "label17";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label19.Name = "label19";
            // 
            // TriggerLabel
            // 
            resources.ApplyResources(this.TriggerLabel, "TriggerLabel");
            this.TriggerLabel.AutoEllipsis = true;
            this.TriggerLabel.BackColor = System.Drawing.SystemColors.Window;
            this.TriggerLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.TriggerLabel.Name = "TriggerLabel";
            this.TriggerLabel.EnabledChanged += new System.EventHandler(this.TriggerLabel_EnabledChanged);
            this.TriggerLabel.TextChanged += new System.EventHandler(this.TriggerLabel_TextChanged);
            // 
            // label31
            // 
            resources.ApplyResources(this.label31, "label31");
            this.label31.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label31.Name = "label31";
            // 
            // label29
            // 
            resources.ApplyResources(this.label29, "label29");
            this.label29.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label29.Name = "label29";
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label25.Name = "label25";
            // 
            // label27
            // 
            resources.ApplyResources(this.label27, "label27");
            this.label27.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label27.Name = "label27";
            // 
            // TriggerValueLabel
            // 
            resources.ApplyResources(this.TriggerValueLabel, "TriggerValueLabel");
            this.TriggerValueLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.TriggerValueLabel.Name = "TriggerValueLabel";
            // 
            // label34
            // 
            resources.ApplyResources(this.label34, "label34");
            this.label34.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label34.Name = "label34";
            // 
            // ActualSettingsTabPage
            // 
            this.ActualSettingsTabPage.Controls.Add(this.UsedSetupPanel);
            resources.ApplyResources(this.ActualSettingsTabPage, "ActualSettingsTabPage");
            this.ActualSettingsTabPage.Name = "ActualSettingsTabPage";
            this.ActualSettingsTabPage.UseVisualStyleBackColor = true;
            // 
            // UsedSetupPanel
            // 
            this.UsedSetupPanel.BackColor = System.Drawing.SystemColors.Control;
            this.UsedSetupPanel.Controls.Add(this.label16);
            this.UsedSetupPanel.Controls.Add(this.label15);
            this.UsedSetupPanel.Controls.Add(this.LastRecordingTimeLabel);
            this.UsedSetupPanel.Controls.Add(this.label11);
            this.UsedSetupPanel.Controls.Add(this.LastTimebaseLabel);
            this.UsedSetupPanel.Controls.Add(this.LastTriggerSignalSourceLabel);
            this.UsedSetupPanel.Controls.Add(this.label20);
            this.UsedSetupPanel.Controls.Add(this.LastSampleRateLabel);
            this.UsedSetupPanel.Controls.Add(this.label18);
            this.UsedSetupPanel.Controls.Add(this.LastTriggerDelayLabel);
            this.UsedSetupPanel.Controls.Add(this.label14);
            this.UsedSetupPanel.Controls.Add(this.LastTriggerEdgeLabel);
            this.UsedSetupPanel.Controls.Add(this.label12);
            this.UsedSetupPanel.Controls.Add(this.LastTriggerValueLabel);
            this.UsedSetupPanel.Controls.Add(this.LastTriggerValueHeadlineLabel);
            this.UsedSetupPanel.Controls.Add(this.label7);
            resources.ApplyResources(this.UsedSetupPanel, "UsedSetupPanel");
            this.UsedSetupPanel.Name = "UsedSetupPanel";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label16.Name = "label16";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label15.Name = "label15";
            // 
            // LastRecordingTimeLabel
            // 
            resources.ApplyResources(this.LastRecordingTimeLabel, "LastRecordingTimeLabel");
            this.LastRecordingTimeLabel.Name = "LastRecordingTimeLabel";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label11.Name = "label11";
            // 
            // LastTimebaseLabel
            // 
            resources.ApplyResources(this.LastTimebaseLabel, "LastTimebaseLabel");
            this.LastTimebaseLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.LastTimebaseLabel.Name = "LastTimebaseLabel";
            // 
            // LastTriggerSignalSourceLabel
            // 
            resources.ApplyResources(this.LastTriggerSignalSourceLabel, "LastTriggerSignalSourceLabel");
            this.LastTriggerSignalSourceLabel.AutoEllipsis = true;
            this.LastTriggerSignalSourceLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.LastTriggerSignalSourceLabel.Name = "LastTriggerSignalSourceLabel";
            this.LastTriggerSignalSourceLabel.TextChanged += new System.EventHandler(this.LastTriggerSignalSourceLabel_TextChanged);
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label20.Name = "label20";
            // 
            // LastSampleRateLabel
            // 
            this.LastSampleRateLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.LastSampleRateLabel, "LastSampleRateLabel");
            this.LastSampleRateLabel.Name = "LastSampleRateLabel";
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label18.Name = "label18";
            // 
            // LastTriggerDelayLabel
            // 
            resources.ApplyResources(this.LastTriggerDelayLabel, "LastTriggerDelayLabel");
            this.LastTriggerDelayLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.LastTriggerDelayLabel.Name = "LastTriggerDelayLabel";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label14.Name = "label14";
            // 
            // LastTriggerEdgeLabel
            // 
            this.LastTriggerEdgeLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.LastTriggerEdgeLabel, "LastTriggerEdgeLabel");
            this.LastTriggerEdgeLabel.Name = "LastTriggerEdgeLabel";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label12.Name = "label12";
            // 
            // LastTriggerValueLabel
            // 
            resources.ApplyResources(this.LastTriggerValueLabel, "LastTriggerValueLabel");
            this.LastTriggerValueLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.LastTriggerValueLabel.Name = "LastTriggerValueLabel";
            // 
            // LastTriggerValueHeadlineLabel
            // 
            resources.ApplyResources(this.LastTriggerValueHeadlineLabel, "LastTriggerValueHeadlineLabel");
            this.LastTriggerValueHeadlineLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LastTriggerValueHeadlineLabel.Name = "LastTriggerValueHeadlineLabel";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label7.Name = "label7";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // SettingsView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.SettingsPanel);
            this.Controls.Add(this.MergedOscillogramPanel);
            this.Name = "SettingsView";
            this.MergedOscillogramPanel.ResumeLayout(false);
            this.MergedOscillogramPanel.PerformLayout();
            this.SettingsPanel.ResumeLayout(false);
            this.SettingsPanel.PerformLayout();
            this.SettingsHistoryPanel.ResumeLayout(false);
            this.SettingsTabControl.ResumeLayout(false);
            this.NextSettingsTabPage.ResumeLayout(false);
            this.NextSettingsPanel.ResumeLayout(false);
            this.NextSettingsPanel.PerformLayout();
            this.ActualSettingsTabPage.ResumeLayout(false);
            this.UsedSetupPanel.ResumeLayout(false);
            this.UsedSetupPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Owns the tooltip; Dispose disposes it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button TriggerSelectionButton;
        private System.Windows.Forms.TextBox TriggerValueTextBox;
        private System.Windows.Forms.TextBox DelayTextBox;
        private System.Windows.Forms.ComboBox TimeBaseComboBox;
        private System.Windows.Forms.TextBox CommentsTextBox;
        private System.Windows.Forms.ComboBox TriggerEdgeComboBox;
        /// <summary>
        /// Fills the whole control; it is visible and in front only for merged recordings.
        /// </summary>
        private System.Windows.Forms.Panel MergedOscillogramPanel;
        /// <summary>
        /// Row 1 of the merged panel. Rows 2 to 8 share its handlers.
        /// </summary>
        private System.Windows.Forms.TextBox PositionTextBox1;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label OriginNameLabel1;
        /// <summary>
        /// Its value goes back to 50 after every scroll event.
        /// </summary>
        private System.Windows.Forms.HScrollBar PositionScrollBar1;
        /// <summary>
        /// A single tooltip for the buttons, the trigger labels and the merged row names.
        /// </summary>
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Label OriginNameLabel8;
        private System.Windows.Forms.HScrollBar PositionScrollBar8;
        private System.Windows.Forms.TextBox PositionTextBox8;
        private System.Windows.Forms.Label OriginNameLabel7;
        private System.Windows.Forms.HScrollBar PositionScrollBar7;
        private System.Windows.Forms.TextBox PositionTextBox7;
        private System.Windows.Forms.Label OriginNameLabel6;
        private System.Windows.Forms.HScrollBar PositionScrollBar6;
        private System.Windows.Forms.TextBox PositionTextBox6;
        private System.Windows.Forms.Label OriginNameLabel5;
        private System.Windows.Forms.HScrollBar PositionScrollBar5;
        private System.Windows.Forms.TextBox PositionTextBox5;
        private System.Windows.Forms.Label OriginNameLabel4;
        private System.Windows.Forms.HScrollBar PositionScrollBar4;
        private System.Windows.Forms.TextBox PositionTextBox4;
        private System.Windows.Forms.Label OriginNameLabel3;
        private System.Windows.Forms.HScrollBar PositionScrollBar3;
        private System.Windows.Forms.TextBox PositionTextBox3;
        private System.Windows.Forms.Label OriginNameLabel2;
        private System.Windows.Forms.HScrollBar PositionScrollBar2;
        private System.Windows.Forms.TextBox PositionTextBox2;
        /// <summary>
        /// NextSettingsTabPage is removed for uploaded recordings that are not online, and inserted
        /// again at index 0 for any other recording.
        /// </summary>
        private System.Windows.Forms.TabControl SettingsTabControl;
        private System.Windows.Forms.TabPage NextSettingsTabPage;
        private System.Windows.Forms.TabPage ActualSettingsTabPage;
        private System.Windows.Forms.Panel UsedSetupPanel;
        private System.Windows.Forms.Label LastTimebaseLabel;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label LastSampleRateLabel;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label LastTriggerDelayLabel;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label LastTriggerEdgeLabel;
        /// <summary>
        /// Caption on the last-recording page that takes the device's trigger condition text when
        /// one is given.
        /// </summary>
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label LastTriggerValueLabel;
        private System.Windows.Forms.Label LastTriggerValueHeadlineLabel;
        private System.Windows.Forms.Label LastTriggerSignalSourceLabel;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Panel SettingsPanel;
        private System.Windows.Forms.Label LastRecordingTimeLabel;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Panel SettingsHistoryPanel;
        /// <summary>
        /// Moves up 16 pixels along with the comments box when the small icon set is used.
        /// </summary>
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Panel NextSettingsPanel;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label25;
        /// <summary>
        /// A bordered label used as a read-only box for the trigger name. Its back colour follows
        /// Enabled, and Tag is set to 0 when the trigger has no channel.
        /// </summary>
        private System.Windows.Forms.Label TriggerLabel;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label29;
        /// <summary>
        /// Caption on the next-settings page that takes the device's trigger condition text when
        /// one is given.
        /// </summary>
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label TriggerValueLabel;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Button ImportButton;
        private System.Windows.Forms.Button SampleRateSelectionButton;
        /// <summary>
        /// 72 pixels wide beside the rate selection button, and 97 when the device has no default
        /// rates.
        /// </summary>
        private System.Windows.Forms.TextBox SampleRateTextBox;
        /// <summary>
        /// Enabled only for user-scalable signal source triggers that do not use the Changing edge.
        /// </summary>
        private System.Windows.Forms.Button ScalingButton;
        private System.Windows.Forms.Label unitLabel1;
        private System.Windows.Forms.Label unitLabel8;
        private System.Windows.Forms.Label unitLabel7;
        private System.Windows.Forms.Label unitLabel6;
        private System.Windows.Forms.Label unitLabel5;
        private System.Windows.Forms.Label unitLabel4;
        private System.Windows.Forms.Label unitLabel3;
        private System.Windows.Forms.Label unitLabel2;
        /// <summary>
        /// Holds the assigned LocalToolBarView control, which fills the panel.
        /// </summary>
        private System.Windows.Forms.Panel ToolBarPanel;
    }
}
