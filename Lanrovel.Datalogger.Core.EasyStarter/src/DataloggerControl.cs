/*
 * Hosts a trend chart, a channel grid and a toolbar as one host tool that records, shows, loads,
 * prints and copies datalogger datasets. The host must call Initialize with a session before
 * ShowControl. Initialize builds the dataset collection around trendControl and subscribes to
 * dataset and device events. ShowControl and HideControl subscribe and unsubscribe the option,
 * IO-module and curve-data events. Dataset, channel and toolbar events converge on View, which
 * lays out the Y scales and then calls ViewScaleRange or ViewManualScaleRange depending on
 * isAutoScale. Ruler and range-arrow placement needs the chart's pixel geometry, so handlers set
 * the static InvokeReqPostPaint flags and OnTrendControlPaint does that work on the next paint.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ICS.Libraries.TrendLib.MfcLib;
using Lanrovel.Common;
using Lanrovel.Common.Resources;
using Lanrovel.Datalogger.Contracts.Adapters;
using Lanrovel.Datalogger.Contracts.Model;
using Lanrovel.Datalogger.Contracts.Model.Application;
using Lanrovel.Datalogger.Contracts.Model.DomainModel;
using Lanrovel.Datalogger.Contracts.Services;
using Lanrovel.Datalogger.Contracts.Session;
using Lanrovel.Datalogger.Core.Controls;
using Lanrovel.Datalogger.Core.Dialogs;
using Lanrovel.Datalogger.Core.HelperClasses;
using Lanrovel.Datalogger.Core.Properties;
using TrendViewer3.Net20;
using PropertyChangedEventArgs = Lanrovel.Datalogger.Contracts.Model.PropertyChangedEventArgs;

namespace Lanrovel.Datalogger.Core
{
    /// <summary>
    /// Represents the main user control through which the datalogger interface is presented to the user.
    /// </summary>
    public class DataloggerControl : UserControl, ITool
    {
        /// <summary>
        /// Runs once, before the first instance constructor or any static member is used. It
        /// therefore registers the Xceed editor and grid licences before any InitializeComponent
        /// call builds controls.
        /// </summary>
        static DataloggerControl()
        {
            //Set Xceed-License key
            SetXceedLicense();
        }

        /// <summary>
        /// Builds the child controls and subscribes the two channel-grid events, which Dispose
        /// removes again. Everything that needs the session waits for Initialize: trend-chart
        /// setup, range arrows, dataset events and device events. Until then dataSetCollection and
        /// session are both null.
        /// </summary>
        public DataloggerControl()
        {
            //Initialize Components
            this.InitializeComponent();
            
            //Set custom toolstrip renderer for a modern design            
            this.osciToolbar.Renderer = new JalreRiotripSystemRenderer();
            
            //Add event-Handler
            this.channelControl.ChannelPropertyChanged += OnChannelPropertyChanged;
            this.channelControl.InsertMergeChannelClicked += OnInsertMergeChannelClicked;
        }

        #region Private Members
        /// <summary>
        /// Holds every dataset the control can show, including the one online dataset and whichever
        /// dataset is active. It is created in Initialize, bound to trendControl, and most handlers
        /// dereference it without a null check, so they assume Initialize has run.
        /// </summary>
        private DataSets dataSetCollection;
        /// <summary>
        /// Stored only when Initialize receives a session with a non-null Context. Every service
        /// lookup, the host adapter and the print and save dialogs go through it.
        /// </summary>
        private ISession session;
        /// <summary>
        /// Keeps the exact delegate instance that Initialize subscribes to
        /// ActiveDataSetChangedEvent, so Dispose removes that same instance.
        /// </summary>
        private EventHandler<ActiveDataSetChangedEventArgs> activeDataSetChangedHandler;
        /// <summary>
        /// True only while OnActiveDataSetChangedEvent rebuilds the grid and the sample-rate list.
        /// UpdateControls returns at once while it is set, so property-change events raised during
        /// that rebuild do not update the grid midway.
        /// </summary>
        private bool isGUIInit;
        /// <summary>
        /// X window, as OLE Automation date values, remembered before a pause or zoom-in; NaN means
        /// nothing is remembered. Pause, BackupCurrentXScaleValues and
        /// OnTrendControlXScActualRangeChanging write it. SetTrendViewerTimeBase uses it while
        /// paused. RestoreXScaleValues applies it and resets it to NaN.
        /// </summary>
        private double rangeMinRemember = double.NaN;   // Value of range-minimum as before automated zooming
        /// <summary>
        /// Upper end of the same remembered X window; always set and cleared together with
        /// rangeMinRemember.
        /// </summary>
        private double rangeMaxRemember = double.NaN;   // Value of range-maximum as before automated zooming
        /// <summary>
        /// Guards the options-changed subscription so OnShow subscribes once and OnHide
        /// unsubscribes once. The flag's new value is also passed to the engineer service as its
        /// subscribe (true) or unsubscribe (false) switch.
        /// </summary>
        private bool eventOptionsSubscribed = false; // Event-Handler to receive a notification on changeset of options has been subscribed
        /// <summary>
        /// Same guard and subscribe/unsubscribe switch as eventOptionsSubscribed, for the IO-module
        /// change notification.
        /// </summary>
        private bool eventIOModuleSubscribed = (false); // Event-Handler to receive a notification on changeset of IOModule has been subscribed
        /// <summary>
        /// False lays linear Y scales side by side in columns, with range arrows in topPane and
        /// bottomPane. True stacks them in one column, with arrows in sidePane. OnAutoscaleClick
        /// toggles it, and View may toggle it back through revertToOriginalMode.
        /// </summary>
        private bool viewCompressedScale = false; // GUI-Dialog should view compressed scale
        /// <summary>
        /// Passed to AddYScale when SetCurveProperties rebuilds the scales. SetScaleWidthFactor
        /// adds 0.3 to the width ratio when it is true and 0.1 when it is false.
        /// </summary>
        private bool viewYScaleLabel = true; // GUI-Dialog should view YScale label
        /// <summary>
        /// Set by View when compressed mode is requested with fewer than two linear scales; View
        /// then toggles back to side-by-side. Once two or more linear scales exist again, View
        /// clears it and toggles compressed mode back on.
        /// </summary>
        private bool revertToOriginalMode = false;
        /// <summary>
        /// True lets ViewScaleRange or ResetYScale fit each Y scale to its data. False puts every
        /// scale at -5..5 and shows the offset, position and division grid columns. LoadFromFile
        /// and tsAutoScale_Click change it.
        /// </summary>
        private bool isAutoScale = true; //AutoScale Mode is default setting

        /// <summary>
        /// Set by OnTrendControlMouseMoveEvent when a button is held with the pointer on the
        /// ruler's x pixel. OnTrendControlRulerPosChanged consumes it: it clears it and reads the
        /// new ruler time from the ruler's pixel position.
        /// </summary>
        private bool isRulerDraggedByUser = false; //Flag that explicitly indicates that ruler is dragged by mouse
        /// <summary>
        /// Filled by BackupYScaleResolutionValues on zoom-in, keyed by scale object, and read back
        /// by RestoreYScaleResolutionValues on zoom-out.
        /// </summary>
        private Dictionary<CTVYScale, double> resolutionBackup = new Dictionary<CTVYScale, double>(); // Dictionary with all associated y-scales and its corresponding resolution values
        /// <summary>
        /// Each scale's ActualMin/ActualMax pair saved on zoom-in and written back on zoom-out;
        /// scales without an entry are left alone.
        /// </summary>
        private Dictionary<CTVYScale, Tuple<double, double>> yScaleRangeBackup = new Dictionary<CTVYScale, Tuple<double, double>>(); // Dictionary with all associated y-scales and its corresponding range values

        /// <summary>
        /// Paired with InvokeReqPostPaint.RulerPosition. OnTrendControlPaint moves the ruler to its
        /// stored time value only when both are true, then clears both. Dragging the ruler clears
        /// this flag, so a paint during the drag does not snap the ruler back.
        /// </summary>
        private bool isRulerForPaintAtCurvePoint = false; // Flag that indicates strongly whether there is necessaity for ruler repositioning at curvepoint
        /// <summary>
        /// Makes OnTrendControlMouseMoveEvent show the ruler tooltip once per hover. It is reset as
        /// soon as the pointer moves more than two pixels away from the ruler.
        /// </summary>
        private bool isRulerToolTipShowing = false; //Flag to indicate, whether TrendControl tooltip for ruler has already been displayed (to avoid tooltip flickering)

        /// <summary>
        /// True while ViewScaleRange or ResetYScale write Y ranges.
        /// OnTrendControlYScActualRangeChanged ignores range events during that time, so fitted
        /// ranges are not copied into the channels as if the user had set them.
        /// </summary>
        private bool isYScaleRangeChangingInternally = false; //Flag to indicate whether ResetRange has been called internally

        /// <summary>
        /// Set by OnShow and cleared by OnHide. OnMeasurementFinished refits the X window only
        /// while it is false.
        /// </summary>
        private bool isInView = false; // Flag that indicates datalogger is in view
        /// <summary>
        /// Set after a successful LoadFromFile. The first Pause(false) afterwards clears it and
        /// discards the remembered X window, so resuming does not restore a window taken from the
        /// file's data.
        /// </summary>
        private bool isLoadedFromFile = false; // Flag that indicates datalogger is loaded from file

        /// <summary>
        /// Used only by ShowPlayButton to read the play and pause tooltip strings.
        /// </summary>
        private ComponentResourceManager resources = new ComponentResourceManager(typeof(DataloggerControl));

        /// <summary>
        /// Static fields are shared by every DataloggerControl instance. Each flag requests work
        /// that needs the chart's pixel layout, and OnTrendControlPaint carries it out and clears
        /// it. While ArrowPosition is set, both Y-range handlers return early.
        /// </summary>
        static class InvokeReqPostPaint
        {
            /// <summary>
            /// Requests SetArrowPosition on the next paint; View, OnTrendControlResize and
            /// SetScaleWidthFactor set it.
            /// </summary>
            internal static bool ArrowPosition = false;
            /// <summary>
            /// Requests SetRulerPosition on the next paint, together with
            /// isRulerForPaintAtCurvePoint or while zoom is enabled.
            /// </summary>
            internal static bool RulerPosition = false;
        }

        #endregion

        #region MVP Interface
        /// <summary>
        /// Gets or sets a value indicating whether the Datalogger is a Device-specific or Global Datalogger.
        /// If true, device-specific Datalogger is to be displayed, else Global Datalogger is to be displayed
        /// </summary>
        public bool IsDeviceSpecific { get; set; }

        /// <summary>
        /// Initializes the user control by interfacing with the session and the datacontracts of the component
        /// </summary>
        /// <param name="session">Contains reference to Session Object</param>
        public void Initialize(ISession session)
        {
            // Does nothing if session or its Context is null, so the control keeps its current
            // state. An exception inside the block is reported through the exception service of
            // the passed session.
            try
            {
                if (session != null && session.Context != null)
                {
                    this.session = session;

                    //Create Instance of Datasets
                    dataSetCollection = new DataSets(this.trendControl);

                    //Initialize the Channel Control
                    this.channelControl.SetSession(session);
                    // The grid is shown empty until the first active dataset arrives through
                    // OnActiveDataSetChangedEvent.
                    this.channelControl.InitializeEmptyGrid();

                    activeDataSetChangedHandler = new EventHandler<ActiveDataSetChangedEventArgs>(OnActiveDataSetChangedEvent);

                    //Add event-handler for dataset-event
                    dataSetCollection.DataSetCollectionChangedEvent += this.OnDataSetCollectionChangedEvent;
                    dataSetCollection.DataSetPropertyChanged += OnDataSetPropertyChanged;
                    // From this point, setting ActiveDataSet on the collection drives grid,
                    // toolbar and chart updates through OnActiveDataSetChangedEvent.
                    dataSetCollection.ActiveDataSetChangedEvent += this.activeDataSetChangedHandler;

                    //Enable ribbon
                    this.osciToolbar.Enabled = true;

                    //Everything went fine, enable TrendControl
                    this.Enabled = true;

                    //Register device-connection events
                    session.GetSystemService<IEngineerService>().DeviceConnectionChanged(OnDeviceConnectionChanged, true);

                    //Register device-delete event
                    session.GetSystemService<IEngineerService>().DeviceDeleted(OnDeviceDeleted, true);

                    // Print, copy and the compressed-view toggle stay disabled until a dataset
                    // with channels enables them through OnToolBarButtonStatusChanged. Zoom starts
                    // enabled because nothing is measuring yet.
                    this.tsPrint.Enabled = false;
                    this.tsCopy.Enabled = false;
                    this.tsView.Enabled = false;
                    this.tsZoom.Enabled = true;
                    this.tsZoom.ToolTipText = Strings.Zoom;

                    // Runs last because InitializeRangeArrows reads MaximumChannels through the
                    // session stored above.
                    this.InitializeTrendControl();
                }
            }
            catch (Exception)
            {
                // Reached only when a step above throws; session here is the argument, which is
                // non-null whenever the guarded block ran.
                session.GetSystemService<IExceptionService>().ShowDataloggerError(Strings.OsciInitError);
            }
        }

        /// <summary>
        /// Method to get the user-control instance to enable docking on host
        /// </summary>
        public UserControl GetControl
        {
            // Returns this same instance on every read, so the host docks the control itself.
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Method to show the user-control
        /// </summary>
        public void ShowControl()
        {
            // OnShow catches its own errors, but its finally block can still throw. Anything that
            // escapes is logged through the exception service and also shown in a message box,
            // after any wait cursor is cleared.
            try
            {
                OnShow();
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                session.GetSystemService<IExceptionService>().ShowDataloggerError(Strings.Error, ex);
                MessageBox.Show(session.GetSystemService<IEngineerService>().ParentForm, ex.Message,
                Strings.Trend, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Method to hide the user-control
        /// </summary>
        public void HideControl()
        {
            // Unsubscribes the option, IO-module and curve-data handlers; the dataset and its
            // measurement are left as they are.
            OnHide();
        }

        /// <summary>
        /// Method to close the trendcontrol
        /// </summary>
        public void StopControl(bool showWarning)
        {
            // Only the global datalogger warns, and only when asked to and when the online dataset
            // has channels. Both variants then take the stop-button path, which stops polling only
            // when the online dataset is the active one.
            if (!this.IsDeviceSpecific)
            {
                if (showWarning)
                {
                    if (this.dataSetCollection.OnlineDataSet != null)
                    {
                        if (this.dataSetCollection.OnlineDataSet.Channels.Count > 0)
                        {
                            MessageBox.Show(session.GetSystemService<IEngineerService>().ParentForm, Strings.GlobalTrendDisabled,
                                              Strings.Trend, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                }
            }

            OnStopButtonClicked(this, null);
        }

        /// <summary>
        /// Gets a sequence of all defined Shortcuts within the Datalogger tool.
        /// <para>Shortcuts are keyboard combination mapped to actions to be executed on the Datalogger. Shortcuts must be mapped in Host-Application,
        /// so the following values will be ignored in such scenario.</para>
        /// </summary>
        public IEnumerable<KeyValuePair<Shortcut, string>> Shortcuts
        {
            // Returns a new empty list on each read, so the host receives no shortcut mappings
            // from this tool.
            get { return new List<KeyValuePair<Shortcut, string>>(); }
        }

        /// <summary>
        /// Method to be implemented so that host can invoke user-action, as if the user has clicked on certain Button 
        /// on the user-interface.
        /// </summary>
        /// <param name="actionName">Unique name of the action to be invoked is passed through this argument.</param>
        public void ExecuteAction(string actionName)
        {
        }
        #endregion

        #region EventHandlers        
        /// <summary>
        /// Event-Handler for notification on changeset of options-file
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Some EventArgs</param>
        private void OnOptionsChanged(object sender, EventArgs e)
        {
            // A forced update rebuilds the whole channel grid, because changed options can affect
            // every row.
            this.UpdateControls(true);
        }

        /// <summary>
        /// Event-Handler on changeset of IO-Module
        /// </summary>
        /// <param name="e">Some EventArgs</param>
        private void OnIOModuleChanged(EventArgs e)
        {
            // Same full grid rebuild as OnOptionsChanged, triggered by an IO-module change.
            this.UpdateControls(true);
        }

        /// <summary>
        /// One play/pause button with three outcomes for an active online dataset. A paused
        /// measurement resumes, a running one pauses and recentres the ruler, and an idle dataset
        /// is validated and then started. For any other active dataset the handler only focuses the
        /// control.
        /// </summary>
        private void OnStartButtonClicked(object sender, EventArgs e)
        {
            if (this.dataSetCollection.ActiveDataSet is OnlineDataSet)
            {
                var dataset = this.dataSetCollection.ActiveDataSet as OnlineDataSet;

                #region OfflineValidationChecks
                // Refuses to start an empty dataset; this check comes before CheckOfflineChannels,
                // which would also return true for zero channels.
                if (dataset.Channels.Count == 0)
                {
                    MessageBox.Show(Strings.MissingChannel, Strings._410, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // CheckOfflineChannels already hid every channel whose device is offline. Starting
                // is refused only when all of them are offline.
                if (this.CheckOfflineChannels(dataset))
                {
                    MessageBox.Show(Strings.AddOnlineChannel, Strings._410, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                #endregion

                //Clear max-min values in variable-actual-range values collection.  
                this.dataSetCollection.OnlineDataSet.Channels.ResetActualRangeValues();

                //Check for status of Device Deleted or Offline
                if (!dataset.IsMeasuring)
                {
                    //Launch message box in case there are any offline or device deleted scenarios
                    CheckDeviceDeletedOrOffline();
                }

                // Starts true and is cleared by the first channel number in 1..MaximumChannels for
                // which ShowInvisibleParameter returns true. Unused numbers give a null channel
                // and are skipped. If no channel clears it, the start is refused with a message.
                // For example, channels 1 and 3 both returning false produce the message and an
                // early return.
                bool isServiceTypesPresent = true;
                int maximumChannels = this.session.GetSystemService<IDeviceOperations>().MaximumChannels;
                for (int i = 1; i <= maximumChannels; i++)
                {
                    IChannel channel = dataset.Channels.GetChannel(i);
                    if (channel != null)
                    {
                        if (this.session.GetSystemService<IEngineerService>().ShowInvisibleParameter(channel))
                        {
                            isServiceTypesPresent = false;
                            break;
                        }
                    }
                }

                if (isServiceTypesPresent)
                {
                    MessageBox.Show(Strings.AllChannelsOfServiceType, Strings._410, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                //If Zoom is activated, deactivate it 
                if (this.tsZoom.Checked)
                {
                    this.tsZoom.Checked = false;
                }
                // Zoom stays disabled while recording. Pause(true), OnStopButtonClicked and
                // OnMeasurementFinished enable it again.
                this.tsZoom.Enabled = false;

                //Value has to be set by internal method to avoid the opening of the fullscreen-dialog
                this.trendControl.Zoom = enumTrendZoom.Off;

                // Continues a measurement that was started earlier. The zoom button was unchecked
                // above, so Pause(false) calls tsZoom_Click with zoom inactive and restores the
                // remembered X window before follow mode resumes.
                if (dataset.IsMeasuring)
                {
                    if (dataset.InPausedMode)
                    {
                        this.Pause(false);
                        this.ShowPlayButton(false);
                        this.View(this.viewCompressedScale);
                        return;
                    }
                    else
                    {
                        // Pausing remembers the current X window, stops follow mode and enables
                        // zoom. The ruler is then recentred in the visible window.
                        this.Pause(true);
                        this.ShowPlayButton(true);
                        this.ResetRulers();
                        this.View(this.viewCompressedScale);
                        return;
                    }
                }
                else
                {
                    // The time scale and the timing specification are set on each fresh start,
                    // before follow mode is switched on so the X window tracks incoming samples.
                    dataset.IsScaleTypeTime = true;
                    dataset.TimingSpecifications.SampleRateMicroseconds = 100000;
                    if (dataset.IsScaleTypeTime)
                    {
                        var xScale = this.trendControl.GetXScale(1);
                        xScale.AutoFollowMode = true;
                        xScale.FollowMode = true;
                    }

                    // Clears chart data for every channel number and each channel's point list, so
                    // the new run starts with no samples.
                    for (short i = 1; i <= maximumChannels; i++)
                    {
                        this.trendControl.GetCurve(i).Data.DeleteData();
                    }
                    foreach (IChannel channel in dataset.Channels.ToList())
                    {
                        channel.CurvePointCollection.Clear();
                    }

                    // Runs after the clearing, so GetMaxTimeRecorded finds no samples. The window
                    // then ends at the current time and spans ten time bases.
                    this.SetTrendViewerTimeBase(dataset);

                    // Subscribed on each fresh start; OnMeasurementFinished unsubscribes itself,
                    // so the handler never runs twice for one measurement.
                    dataset.MeasurementFinished += this.OnMeasurementFinished;

                    this.dataSetCollection.OnlineDataSet.InPausedMode = false;
                    // Start Measurement
                    dataset.StartDatalogger();

                    // Loading is blocked while recording. OnMeasurementFinished re-enables it only
                    // for the device-specific datalogger.
                    this.tsLoad.Enabled = false;
                    this.tsStop.Enabled = true;

                    this.ShowPlayButton(false);

                    this.View(this.viewCompressedScale);
                }
            }
            this.Focus();
        }

        /// <summary>
        /// Counts the channels whose device is offline; each one is hidden, its ruler values are
        /// blanked and its grid row refreshed. Returns true when the count equals the number of
        /// channels. That includes an empty dataset, where 0 equals 0.
        /// </summary>
        private bool CheckOfflineChannels(OnlineDataSet onlineDataSet)
        {
            int visibleCount = 0;
            IEngineerService es = this.session.GetSystemService<IEngineerService>();
            foreach (IChannel channel in onlineDataSet.Channels.ToList())
            {
                if (es.GetDeviceConnectionState(channel.Variable.DeviceReferenceId) == DLConnectionState.Offline)
                {
                    channel.Visible = false;
                    this.channelControl.SetChannelRulerBlankValue(channel.ChannelNumber);
                    this.channelControl.UpdateGuiChannel(channel.ChannelNumber);
                    this.channelControl.VisiblePropertyChanged(channel);

                    visibleCount++;
                }
            }
            return (visibleCount == onlineDataSet.Channels.Count);
        }
        /// <summary>
        /// Stops polling only when the online dataset is active, and clears InPausedMode so
        /// stopping from a pause leaves the dataset unpaused. Zoom is re-enabled in every case.
        /// StopControl calls this with a null EventArgs.
        /// </summary>
        private void OnStopButtonClicked(object sender, EventArgs e)
        {
            if (this.dataSetCollection.ActiveDataSet is OnlineDataSet)
            {
                // Stop polling
                this.dataSetCollection.OnlineDataSet.StopDatalogger();

                this.tsStop.Enabled = false;

                this.ShowPlayButton(true);

                //Set InPausedMode,otherwise mode not updated correctly
                this.dataSetCollection.OnlineDataSet.InPausedMode = false;
            }
            this.tsZoom.Enabled = true;

            //Finally refresh toolstrip
            this.osciToolbar.Refresh();
        }

        /// <summary>
        /// Device-specific loggers mirror the connection state on the Play button; the global
        /// logger always enables it. A disconnect stops the first poll manager for that device and
        /// marks its channels Offline. A reconnect starts that manager again and marks the device's
        /// channels OK. Every exception is swallowed.
        /// </summary>
        private void OnDeviceConnectionChanged(object sender, DeviceEventArgs args)
        {
            try
            {
                if (this.dataSetCollection == null)
                {
                    return;
                }
                if (this.dataSetCollection.OnlineDataSet == null)
                {
                    return;
                }

                if (this.IsDeviceSpecific)
                {
                    OnToolBarButtonStatusChanged(ToolBarButton.Play, args.DeviceConnectionState);
                }
                else
                {
                    OnToolBarButtonStatusChanged(ToolBarButton.Play, true);
                }

                if (!args.DeviceConnectionState)
                {
                    // On disconnect, a missing poll-manager collection ends the handler before any
                    // channel is marked Offline.
                    if (this.dataSetCollection.OnlineDataSet.PollManagerCollection == null)
                    {
                        return;
                    }

                    // Stop polling of the disconnected device
                    foreach (PollManager pollManager in this.dataSetCollection.OnlineDataSet.PollManagerCollection.ToList())
                    {
                        // Only the first poll manager with the matching device id is stopped; the
                        // loop runs over a copy made by ToList.
                        if (args.DeviceReferenceId.Equals(pollManager.DeviceReferenceId))
                        {
                            pollManager.Stop();
                            break;
                        }
                    }

                    foreach (IChannel channel in this.dataSetCollection.OnlineDataSet.Channels.ToList())
                    {
                        if (channel.Variable.DeviceReferenceId.Equals(args.DeviceReferenceId))
                        {
                            // The grid row colour follows the channel's Error value, so each
                            // changed channel's row is recoloured right after.
                            channel.Error = DeviceStatus.Offline;

                            this.channelControl.ChangeBackColor(channel.ChannelNumber);
                        }
                    }
                }
                else
                {
                    // Restart polling of the reconnected device
                    if (this.dataSetCollection.OnlineDataSet.PollManagerCollection != null)
                    {
                        foreach (PollManager pollManager in this.dataSetCollection.OnlineDataSet.PollManagerCollection.ToList())
                        {
                            if (args.DeviceReferenceId.Equals(pollManager.DeviceReferenceId))
                            {
                                pollManager.Start();
                                break;
                            }
                        }
                    }

                    // Resets every non-OK channel of the reconnected device, including one marked
                    // DeviceDeleted, and recolours its row.
                    foreach (IChannel channel in this.dataSetCollection.OnlineDataSet.Channels.ToList())
                    {
                        if (channel.Error != DeviceStatus.OK && channel.Variable.DeviceReferenceId.Equals(args.DeviceReferenceId))
                        {
                            channel.Error = DeviceStatus.OK;

                            this.channelControl.ChangeBackColor(channel.ChannelNumber);
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Marks every channel of each deleted device as DeviceDeleted and recolours its row. A
        /// missing poll-manager collection ends the handler before any channel is marked. Every
        /// exception is swallowed.
        /// </summary>
        private void OnDeviceDeleted(object sender, DeviceDeletedEventArgs args)
        {
            try
            {
                if (this.dataSetCollection.OnlineDataSet != null)
                {
                    foreach (IDeviceIdentity deviceuid in args.DeviceReferenceIds)
                    {
                        if (this.dataSetCollection.OnlineDataSet.PollManagerCollection == null)
                        {
                            return;
                        }

                        foreach (IChannel channel in this.dataSetCollection.OnlineDataSet.Channels.ToList())
                        {
                            if (channel.Variable.DeviceReferenceId.Equals(deviceuid))
                            {
                                channel.Error = DeviceStatus.DeviceDeleted;

                                this.channelControl.ChangeBackColor(channel.ChannelNumber);
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs when the online dataset reports that measuring ended. It unsubscribes itself, turns
        /// X follow mode off, restores the stop, zoom and play buttons and clears the grid's paused
        /// state. The button updates happen only on a time scale whose chart handle exists.
        /// </summary>
        private void OnMeasurementFinished(object sender, EventArgs e)
        {
            if (this.IsDeviceSpecific)
            {
                this.tsLoad.Enabled = true;
            }
            if (this.dataSetCollection.OnlineDataSet != null)
            {
                this.dataSetCollection.OnlineDataSet.MeasurementFinished -= this.OnMeasurementFinished;
                if (this.dataSetCollection.ActiveDataSet.IsScaleTypeTime)
                {
                    if (this.trendControl.IsHandleCreated)
                    {
                        var xScale = this.trendControl.GetXScale(1);
                        xScale.AutoFollowMode = false;
                        xScale.FollowMode = false;

                        this.tsStop.Enabled = false;
                        this.tsZoom.Enabled = true;

                        this.ShowPlayButton(true);

                    }
                }
            }
            // While the tool is hidden, the X window is refitted here to end at the last recorded
            // sample.
            if (!this.isInView)
            {
                this.SetTrendViewerTimeBase(this.dataSetCollection.ActiveDataSet);
            }

            this.channelControl.IsInPausedState = false;

            // Puts the ruler and the comparison line in the middle of the trend window and
            // recomputes the cursor values before the layout is redone.
            this.ResetRulers();

            this.View(this.viewCompressedScale);
        }

        /// <summary>
        /// Event-Handler to be invoked whenever a user clicks the 'merge channel' button in grid
        /// </summary>
        /// <param name="sender">Source of sender</param>
        /// <param name="e">Event object</param>
        private void OnInsertMergeChannelClicked(object sender, MergeChannelClickedEventArgs e)
        {
            // Only for a merge dataset. The dialog selects a source channel from another dataset.
            // Choosing none, or targeting a number that already has a channel, removes that
            // channel first so the number can be reused. A chosen source then becomes a
            // MergeChannel that records the source dataset's index. Failures are logged and shown.
            try
            {
                if (!(this.dataSetCollection.ActiveDataSet is MergeDataSet))
                {
                    return;
                }

                MergeDataSet mergeDataSetCollection = this.dataSetCollection.ActiveDataSet as MergeDataSet;

                EditMergeChannelsDialog editMergeChannelsDialog = new EditMergeChannelsDialog(this.session, this.dataSetCollection);

                if (DialogResult.OK != editMergeChannelsDialog.ShowDialog(session.GetSystemService<IEngineerService>().ParentForm))
                {
                    return;
                }

                //Get the selected channel
                DataSetChannel dataSetChannel = editMergeChannelsDialog.SelectedChannel;

                //If user has chosen no channel or current channel number is having an associated variable, remove 
                //the associated variable and re-use this channel number
                IChannel currentMergeChannel = this.dataSetCollection.ActiveDataSet.Channels.GetChannel(e.ChannelNumber, false);
                // GetChannel with false returns null for an empty slot, so the removal runs only
                // when clearing a selection or replacing an occupied number.
                if (dataSetChannel == null || currentMergeChannel != null)
                {
                    this.dataSetCollection.ActiveDataSet.Channels.Remove(e.ChannelNumber);
                    this.channelControl.UpdateGuiChannels();
                }

                //Bind this dataset to the channel
                if (dataSetChannel != null)
                {
                    //Create merge-channel for selected channel
                    MergeChannel mergeChannell = this.dataSetCollection.ActiveDataSet.Channels.CreateChannel(e.ChannelNumber, mergeDataSetCollection,
                                                dataSetChannel.DataSet, dataSetChannel.Channel) as MergeChannel;
                    mergeChannell.MergeSourceDataSetIndex = dataSetChannel.DataSetIndex;

                    // Refreshes the single row when the dataset has channels and rebuilds the
                    // whole grid otherwise.
                    if (mergeDataSetCollection.Channels.Count > 0)
                    {
                        this.channelControl.UpdateGuiChannel(e.ChannelNumber);
                    }
                    else
                    {
                        this.channelControl.UpdateGuiChannels();
                    }
                }
            }
            catch (Exception ex)
            {
                this.session.GetSystemService<IExceptionService>().ShowDataloggerError(Strings.CouldNotShowVariableSelection, ex);
                MessageBox.Show(session.GetSystemService<IEngineerService>().ParentForm, Strings.CouldNotShowVariableSelection,
                                Strings.Trend, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Rebuilds everything for the new active dataset: time base, cleared chart curves, grid,
        /// the sample-rate list (filled once), toolbar states for its type, and redrawn curves.
        /// Returns early when no dataset is active. Errors are reported through the exception
        /// service.
        /// </summary>
        private void OnActiveDataSetChangedEvent(object sender, EventArgs e)
        {
            try
            {
                IDataSet dataSet = this.dataSetCollection.ActiveDataSet;
                if (dataSet == null)
                {
                    return;
                }
                this.SetTrendViewerTimeBase(this.dataSetCollection.ActiveDataSet);

                // Deletes chart data for each channel number so curves of the previous dataset do
                // not remain drawn.
                for (short i = 1; i <= this.session.GetSystemService<IDeviceOperations>().MaximumChannels; i++)
                {
                    this.trendControl.GetCurve(i).Data.DeleteData();
                }

                this.channelControl.Enabled = true;

                //Set the grid values
                this.isGUIInit = true;
                // isGUIInit is true around these two calls, so UpdateControls returns at once if
                // events fire during the grid rebuild.
                this.channelControl.InitializeControl(dataSet, this.IsDeviceSpecific);
                this.channelControl.UpdateGuiChannels();

                // The list is filled only once, on the first activation; later dataset changes
                // keep the existing entries and selection.
                if (this.tsSampleRate.Items.Count == 0)
                {
                    this.tsSampleRate.Items.Clear();

                    // The first entry carries value 10 and the Max caption, ahead of the computed
                    // entries.
                    this.tsSampleRate.Items.Add(new ComboBoxItem(10, Strings.Max));

                    foreach (double entry in dataSet.TimingSpecifications.GetTimeBaseValidEntries(100d, 60000d))
                    {
                        TimeSpan t = TimeSpan.FromMilliseconds(entry);
                        string text = "";
                        // Builds the caption from whole seconds plus leftover milliseconds, with
                        // minutes folded into seconds. 1500 ms gives "1sec500ms", 60000 gives
                        // "60sec" and 100 gives "100ms". The number format follows the regional
                        // settings.
                        if (t.Minutes != 0 || t.Seconds != 0)
                        {
                            text = Convert.ToString(t.Minutes * 60 + t.Seconds, Engineering.CultureSettings.RegionalSettings) + "sec";
                        }
                        if (t.Milliseconds != 0)
                        {
                            text += t.Milliseconds.ToString(Engineering.CultureSettings.RegionalSettings) + "ms";
                        }

                        var comboBoxItem = new ComboBoxItem(entry, text);
                        this.tsSampleRate.Items.Add(comboBoxItem);
                    }
                    // Selects index 0, the Max entry, when nothing is selected yet.
                    if (this.tsSampleRate.Items.Count > 0)
                    {
                        if (this.tsSampleRate.SelectedIndex == -1)
                        {
                            this.tsSampleRate.SelectedIndex = 0;
                        }
                    }
                }
                
                this.isGUIInit = false;

                // Only the device-specific logger can load a file; the online branch below may
                // disable loading again.
                if (this.IsDeviceSpecific)
                {
                    OnToolBarButtonStatusChanged(ToolBarButton.LoadDataSet, true);
                }
                else
                {
                    OnToolBarButtonStatusChanged(ToolBarButton.LoadDataSet, false);
                }

                // An empty dataset cannot be saved.
                if (this.dataSetCollection.ActiveDataSet.Channels.Count == 0)
                {
                    OnToolBarButtonStatusChanged(ToolBarButton.CurveZoom, false);
                    OnToolBarButtonStatusChanged(ToolBarButton.SaveFile, false);
                }

                // Merge datasets cannot be saved, commented, time-scaled, closed or deleted here.
                // Copy and print follow whether channels exist. An empty merge dataset opens the
                // merge-channel dialog for channel 1 at once.
                if (dataSet is MergeDataSet)
                {
                    OnToolBarButtonStatusChanged(ToolBarButton.SaveFile, false);
                    OnToolBarButtonStatusChanged(ToolBarButton.Comment, false);
                    OnToolBarButtonStatusChanged(ToolBarButton.Timescale, false);
                    OnToolBarButtonStatusChanged(ToolBarButton.CloseDataSet, false);
                    OnToolBarButtonStatusChanged(ToolBarButton.DeleteDataSet, false);

                    if (dataSet.Channels.Count > 0)
                    {
                        OnToolBarButtonStatusChanged(ToolBarButton.Copy, true);
                        OnToolBarButtonStatusChanged(ToolBarButton.Print, true);
                    }
                    else
                    {
                        OnToolBarButtonStatusChanged(ToolBarButton.Copy, false);
                        OnToolBarButtonStatusChanged(ToolBarButton.Print, false);

                        OnInsertMergeChannelClicked(this, new MergeChannelClickedEventArgs() { ChannelNumber = 1 });
                    }
                }
                else if (dataSet is OnlineDataSet)
                {

                    // The global logger can neither save nor load, and the online dataset can
                    // never be closed or deleted.
                    if (!this.IsDeviceSpecific)
                    {
                        OnToolBarButtonStatusChanged(ToolBarButton.SaveFile, false);
                        OnToolBarButtonStatusChanged(ToolBarButton.LoadDataSet, false);
                    }

                    OnToolBarButtonStatusChanged(ToolBarButton.DeleteDataSet, false);
                    OnToolBarButtonStatusChanged(ToolBarButton.CloseDataSet, false);
                }
                else
                {
                    // All remaining dataset types disable save, comment and time scale.
                    OnToolBarButtonStatusChanged(ToolBarButton.SaveFile, false);
                    OnToolBarButtonStatusChanged(ToolBarButton.Comment, false);
                    OnToolBarButtonStatusChanged(ToolBarButton.Timescale, false);
                }

                // Draws with the current isAutoScale so the curves match the scale mode before the
                // zoom state is looked at.
                dataSet.DrawCurves(CurveDraw.All, this.isAutoScale);

                if (dataSet.IsZoomingActive)
                {
                    this.OnZoomClick(this, null);
                }
            }
            catch (Exception ex)
            {
                this.session.GetSystemService<IExceptionService>().ShowDataloggerError(ex.Message, ex);
            }
        }

        /// <summary>
        /// Method to raise event to the host application, so that the toolbar button state can be sent to the
        /// host application.
        /// </summary>
        /// <param name="toolbarButton">Represents the Toolbar Button to be informed about the status</param>
        /// <param name="enable">Status flag to be set to Toolbar Button</param>
        private void OnToolBarButtonStatusChanged(ToolBarButton toolbarButton, bool enable)
        {
            // Maps one toolbar request onto the toolbar item. Print additionally needs the host
            // adapter's IsPrintAllowed. The adapter is fetched on every call, whatever the button.
            IHostToolAdapter hostToolAdapter = this.session.GetAdapter<IHostToolAdapter>();

            switch (toolbarButton)
            {
                // Sets the view, copy, load, print and save items together; print still requires
                // IsPrintAllowed.
                case ToolBarButton.All:
                    this.tsView.Enabled = enable;
                    this.tsCopy.Enabled = enable;
                    this.tsLoad.Enabled = enable;
                    this.tsPrint.Enabled = enable && hostToolAdapter.IsPrintAllowed;
                    this.tsSave.Enabled = enable;
                    break;

                // This request drives tsView, the compressed-view toggle, not tsAutoScale. It is
                // forced off while fewer than two linear scales exist, because View can only stack
                // two or more. For example, enable=true with one linear scale leaves tsView
                // disabled.
                case ToolBarButton.AutoScale:
                    if (enable)
                    {
                        //If number of linear scales are less than 2, disble AutoScale
                        if (this.trendControl.GetTrendScaleCollection().Count.LinearScale < 2)
                        {
                            enable = false;
                        }
                    }
                    this.tsView.Enabled = enable;
                    break;

                case ToolBarButton.Copy:
                    this.tsCopy.Enabled = enable;
                    break;

                case ToolBarButton.LoadDataSet:
                    this.tsLoad.Enabled = enable;
                    break;

                case ToolBarButton.Print:
                    this.tsPrint.Enabled = enable && hostToolAdapter.IsPrintAllowed;
                    break;

                case ToolBarButton.SaveFile:
                    this.tsSave.Enabled = enable;
                    break;

                case ToolBarButton.Stop:
                    this.tsStop.Enabled = enable;
                    break;
                case ToolBarButton.Play:
                    this.tsPlay.Enabled = enable;
                    break;
                // Ignores enable and syncs the grid columns, tooltip and check state with
                // isAutoScale. Manual mode shows the offset, position and division columns; auto
                // mode hides them.
                case ToolBarButton.YAutoScale:
                    // Change Tooltip according to users option
                    if (this.isAutoScale)
                    {
                        this.channelControl.ColDivision.Visible = false;
                        this.channelControl.ColOffset.Visible = false;
                        this.channelControl.ColPosition.Visible = false;
                        this.tsAutoScale.ToolTipText = Strings.tsManual_Tooltip;
                        this.tsAutoScale.Checked = true;
                    }
                    else
                    {
                        this.channelControl.ColDivision.Visible = true;
                        this.channelControl.ColOffset.Visible = true;
                        this.channelControl.ColPosition.Visible = true;
                        this.tsAutoScale.ToolTipText = Strings.tsAuto_Tooltip;
                        this.tsAutoScale.Checked = false;
                    }
                    break;
            }
        }

        /// <summary>
        /// Event-Handler to be invoked whenever one of the channel's property in the grid has been changed
        /// </summary>
        /// <param name="sender">Source of sender</param>
        /// <param name="e">Event object</param>
        private void OnChannelPropertyChanged(object sender, ChannelPropertyChangedEventArgs e)
        {
            // Applies a grid edit to the chart. It returns when no dataset is active or the edited
            // number has no channel.
            if (this.dataSetCollection.ActiveDataSet == null)
            {
                return;
            }

            IChannel channel = this.dataSetCollection.ActiveDataSet.Channels.GetChannel(e.ChannelNumber, false);
            if (channel == null)
            {
                return;
            }

            switch (e.Property)
            {
                // Hiding a channel while plotting live first pauses the view. The ruler and chart
                // are then updated with the X window frozen, and the pause is undone at the end.
                case ChannelProperty.Visibility:
                    OnlineDataSet modeDataSetCollection = this.dataSetCollection.ActiveDataSet as OnlineDataSet;
                    bool dataSetVisible = (bool)e.Value;

                    // Determine if a pause was synthesized
                    bool isSynthesizedPauseOn = false;
                    // The pause is only synthesized when hiding during a running, unpaused online
                    // measurement; showing a channel never pauses.
                    if (modeDataSetCollection != null && !dataSetVisible && modeDataSetCollection.IsMeasuring && !modeDataSetCollection.InPausedMode)
                    {
                        // Cause a pause
                        this.Pause(true);
                        this.View(this.viewCompressedScale);

                        // Remember fact that a synthesized pause was invoked
                        isSynthesizedPauseOn = true;
                    }

                    channel.Visible = dataSetVisible;
                    this.channelControl.UpdateGuiChannel(e.ChannelNumber);

                    this.trendControl.GetCurve(channel.ChannelNumber).Enabled = dataSetVisible;

                    // A positive ruler time means a ruler is placed. SetRulerVisible stores -1
                    // while plotting, and then no grid cursor values are recomputed.
                    if (this.dataSetCollection.ActiveDataSet.DataSetProperties.RulerTimeValue > 0)
                    {
                        this.dataSetCollection.ActiveDataSet.SetRulerGridScaleXPosition(
                                        this.dataSetCollection.ActiveDataSet.Channels,
                                        this.dataSetCollection.ActiveDataSet.DataSetProperties.RulerTimeValue,
                                        this.session.GetSystemService<IDeviceOperations>().MaximumChannels);
                        this.isRulerForPaintAtCurvePoint = true;
                    }

                    // If a synthesized pause was effected, cancel it
                    if (isSynthesizedPauseOn)
                    {
                        this.Pause(false);
                        this.tsZoom.Enabled = false;
                    }

                    this.View(this.viewCompressedScale);
                    // The compressed-view toggle needs a visible channel; zoom additionally needs
                    // recorded data.
                    this.OnToolBarButtonStatusChanged(ToolBarButton.AutoScale, this.AnyChannelVisible());
                    this.OnToolBarButtonStatusChanged(ToolBarButton.CurveZoom, this.AnyChannelVisible() && this.ChannelHasData());

                    break;

                // A position change only redraws the curve and updates its cursor value; the ruler
                // is not flagged for repositioning.
                case ChannelProperty.Position:
                    this.dataSetCollection.ActiveDataSet.DrawCurve(channel, CurveDraw.All, this.isAutoScale);
                    this.SetCursorValue(channel);
                    this.trendControl.Refresh();
                    break;

                // These properties change the curve's drawn values, so the ruler is flagged to
                // snap back onto the curve at the next paint.
                case ChannelProperty.Invert:
                case ChannelProperty.Unit:
                case ChannelProperty.Division:
                case ChannelProperty.Offset:
                    this.dataSetCollection.ActiveDataSet.DrawCurve(channel, CurveDraw.All, this.isAutoScale);
                    this.isRulerForPaintAtCurvePoint = true;
                    this.SetCursorValue(channel);
                    break;

                // Applies the new colour to the curve's line and fill. The scale text takes the
                // colour only when no other curve shares the scale. The arrow bitmaps are
                // recoloured to the scale's current text colour.
                case ChannelProperty.Color:
                    CTVCurve curve = this.trendControl.GetCurve(channel.ChannelNumber);
                    curve.LineStyle.Color = channel.CurveColor;
                    curve.LineStyle.Style = DashStyle.Solid;
                    curve.LineStyle.Width = 1;
                    curve.FillStyle.HatchStyle = HatchStyle.Vertical;
                    curve.FillStyle.Color = channel.CurveColor;

                    var ys = this.trendControl.GetTrendScaleCollection().GetTrendYScale(channel);
                    if (ys != null)
                    {
                        if (!ys.HasMultipleCurves)
                        {
                            curve.YScale.ForeColor = channel.CurveColor;
                        }
                    }
                    this.SetArrowColor(curve.YScale);

                    break;

                case ChannelProperty.ChannelNumber:
                case ChannelProperty.VariableName:
                    break;
            }
        }

        /// <summary>
        /// Event-Handler to be invoked on Creation of new DataSet
        /// </summary>
        /// <param name="sender">Source of sender</param>
        /// <param name="e">Event object</param>
        private void OnDataSetCollectionChangedEvent(object sender, DataSetCollectionUpdatedEventArgs e)
        {
            // With no datasets left, the grid is reinitialized with whatever ActiveDataSet now
            // returns.
            if (this.dataSetCollection.Count == 0)
            {
                this.channelControl.InitializeControl(this.dataSetCollection.ActiveDataSet, this.IsDeviceSpecific);
            }

            if (e.Operation == DataSetOperation.Remove && this.dataSetCollection.ActiveDataSet != null && this.dataSetCollection.ActiveDataSet.IsZoomingActive)
            {
                this.OnZoomClick(this, null);
            }
        }

        /// <summary>
        /// Method to handle change in certain dataset properties in order to take necessary actions
        /// </summary>
        /// <param name="sender">Source of sender</param>
        /// <param name="e">Event-Arguments containing the details</param>
        private void OnDataSetPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Incremental grid updates apply only to the active dataset; the property switch below
            // runs for any dataset. UpdateControls moves itself onto the UI thread when required.
            if (e.DataSet == this.dataSetCollection.ActiveDataSet)
            {
                this.UpdateControls(false);
            }

            switch (e.Property)
            {
                // A changed X range redraws all curves from scratch and refits the time window of
                // the dataset that changed.
                case Property.XRange:
                    //Redraw most recent view of curves to draw ealier samples
                    this.RedrawTrend();

                    //Set the x-axis for zoom
                    this.SetZoomScaleLimits(e.DataSet);
                    break;

                // Refits the time window, then applies each added, updated or removed channel to
                // its chart curve before the toolbar and layout are refreshed.
                case Property.Channels:
                    //Set time base if required
                    if (this.dataSetCollection.ActiveDataSet.IsScaleTypeTime)
                    {
                        this.SetTrendViewerTimeBase(this.dataSetCollection.ActiveDataSet);
                    }

                    //Change data
                    var channelsUpdatedEvent = e.Value as ChannelsUpdatedEventArgs;
                    if (channelsUpdatedEvent != null)
                    {
                        CTVCurve curveTemp = null;

                        foreach (var channelUpdated in channelsUpdatedEvent.ChannelsUpdated)
                        {
                            curveTemp = trendControl.GetCurve(channelUpdated.ChannelNumber);

                            switch (channelsUpdatedEvent.Action)
                            {
                                // A removed channel's curve is disabled. When not plotting, the
                                // grid cursor values are recomputed for the current ruler time and
                                // the ruler is flagged to move.
                                case ChannelOperation.Remove:
                                    curveTemp.Enabled = false;

                                    //Second check to ensure we are not to set on Ruler
                                    if (!this.IsPlottingOn())
                                    {
                                        if (this.dataSetCollection.ActiveDataSet != null)
                                        {
                                            this.dataSetCollection.ActiveDataSet.SetRulerGridScaleXPosition(
                                                            this.dataSetCollection.ActiveDataSet.Channels,
                                                            this.dataSetCollection.ActiveDataSet.DataSetProperties.RulerTimeValue,
                                                            this.session.GetSystemService<IDeviceOperations>().MaximumChannels);
                                            this.isRulerForPaintAtCurvePoint = true;
                                        }
                                    }
                                    break;
                                case ChannelOperation.Update:
                                    curveTemp.Enabled = false;
                                    break;
                                // Adding a channel to a running online measurement stops it.
                                case ChannelOperation.Add:
                                    curveTemp.Enabled = true;
                                    if(dataSetCollection.OnlineDataSet!=null && dataSetCollection.OnlineDataSet.IsMeasuring)
                                    {
                                        dataSetCollection.OnlineDataSet.StopDatalogger();
                                    }
                                    break;
                            }
                        }
                    }
                    // Print, copy and the compressed-view toggle follow whether channels exist.
                    // Save is touched only for the device-specific logger. Zoom and YAutoScale are
                    // only sent when channels exist.
                    if (this.dataSetCollection.ActiveDataSet.Channels.Count > 0)
                    {
                        if (this.ChannelHasData())
                        {
                            this.OnToolBarButtonStatusChanged(ToolBarButton.CurveZoom, true);
                        }
                        if (this.IsDeviceSpecific)
                        {
                            this.OnToolBarButtonStatusChanged(ToolBarButton.SaveFile, true);
                        }
                        this.OnToolBarButtonStatusChanged(ToolBarButton.Print, true);
                        this.OnToolBarButtonStatusChanged(ToolBarButton.Copy, true);
                        this.OnToolBarButtonStatusChanged(ToolBarButton.AutoScale, true);
                        this.OnToolBarButtonStatusChanged(ToolBarButton.YAutoScale, true);
                    }
                    else
                    {
                        if (this.IsDeviceSpecific)
                        {
                            this.OnToolBarButtonStatusChanged(ToolBarButton.SaveFile, false);
                        }
                        this.OnToolBarButtonStatusChanged(ToolBarButton.Print, false);
                        this.OnToolBarButtonStatusChanged(ToolBarButton.Copy, false);
                        this.OnToolBarButtonStatusChanged(ToolBarButton.AutoScale, false);
                    }

                    this.View(this.viewCompressedScale);

                    // Check whether device is offline or deleted, if so stop datalogger
                    if (this.dataSetCollection.OnlineDataSet != null && this.dataSetCollection.OnlineDataSet.IsMeasuring
                        && (this.CheckOfflineChannels(this.dataSetCollection.OnlineDataSet) || this.dataSetCollection.OnlineDataSet.Channels.Count == 0))
                    {
                        this.dataSetCollection.OnlineDataSet.StopDatalogger();
                    }

                    break;

                // A time-range change only re-lays out the scales.
                case Property.TimeRange:
                    this.View(this.viewCompressedScale);
                    break;

                // Recolours each reported channel's grid row to its new status.
                case Property.ChannelStatus:
                    var channelStatusChangeEvent = e.Value as ChannelStatusEventArgs;
                    if (channelStatusChangeEvent != null)
                    {
                        foreach (IChannel channel in channelStatusChangeEvent.Channels)
                        {
                            this.channelControl.ChangeBackColor(channel.ChannelNumber);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// True when every channel has zero scale position and zero internal and user offsets,
        /// which includes an empty dataset. LoadFromFile uses the result to choose auto scaling
        /// (true) or manual scaling (false).
        /// </summary>
        private static bool GetScaleStatus(IDataSet dataSet)
        {
            foreach (var channel in dataSet.Channels.ToList())
            {
                if (channel.YScalePosition != 0 || channel.OffsetYInternValue != 0 || channel.OffsetYUserValue != 0)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Subscribed only while the tool is shown (see OnShow and OnHide). Each data change
        /// redraws the online curves, and while not paused it refits the Y ranges in auto mode or
        /// resets them to -5..5 in manual mode.
        /// </summary>
        private void OnCurveDataChanged(object sender, EventArgs e)
        {
            if (this.dataSetCollection.ActiveDataSet is OnlineDataSet)
            {
                this.dataSetCollection.ActiveDataSet.DrawCurves(CurveDraw.All, this.isAutoScale);

                if (!this.dataSetCollection.OnlineDataSet.InPausedMode)
                {
                    if (this.isAutoScale)
                    {
                        // Corrects the YScale, as well as X- and Y Scale position of Trend-object
                        this.ViewScaleRange();
                    }
                    else
                    {
                        this.ViewManualScaleRange();
                    }
                }
            }
        }

        /// <summary>
        /// When zoom is not active, the scales are laid out again and the time window is refitted.
        /// The cursor in use before the wait cursor is put back even on failure.
        /// </summary>
        private void OnZoomClick(object sender, EventArgs e)
        {
            Cursor cursor = Cursors.Default;
            try
            {
                cursor = this.Cursor;
                this.Cursor = Cursors.WaitCursor;

                if (!this.dataSetCollection.ActiveDataSet.IsZoomingActive)
                {
                    // Corrects the YScale, as well as X- and Y Scale position of Trend-object
                    this.View(this.viewCompressedScale);

                    SetTrendViewerTimeBase(this.dataSetCollection.ActiveDataSet);
                }
            }
            catch (Exception ex)
            {
                this.session.GetSystemService<IExceptionService>().ShowDataloggerError(Strings.Failure, ex);
            }
            finally
            {
                this.Cursor = cursor;
            }
        }

        /// <summary>
        /// Toggles between compressed and side-by-side layout after unzooming and forgetting the
        /// remembered X window. View calls this back through revertToOriginalMode. With one linear
        /// scale and compressed mode requested, View sets the flag and calls here. That flips to
        /// side-by-side, and the nested View then finds nothing to revert, so the recursion ends
        /// after one step.
        /// </summary>
        private void OnAutoscaleClick(object sender, EventArgs e)
        {
            this.ResetZoomButtonAndUnzoom();
            //Reset remember Max and Min values in XScale
            this.rangeMaxRemember = this.rangeMinRemember = double.NaN;
            Cursor cursor = Cursors.Default;
            try
            {
                if (this.dataSetCollection == null)
                {
                    return;
                }
                if (this.dataSetCollection.ActiveDataSet == null)
                {
                    return;
                }

                this.viewCompressedScale = !this.viewCompressedScale;

                // Corrects the YScale, as well as X- and Y Scale position of Trend-object
                this.View(this.viewCompressedScale);

                this.tsView.Checked = this.viewCompressedScale;

                this.isRulerForPaintAtCurvePoint = true;
            }
            catch (Exception ex)
            {
                this.session.GetSystemService<IExceptionService>().ShowDataloggerError(Strings.Failure, ex);
            }
            finally
            {
                this.Cursor = cursor;
            }
        }

        /// <summary>
        /// Toggles the Y-scale labels. SetCurveProperties rebuilds the scale collection because
        /// AddYScale receives the label setting, and the width factor is recomputed for the new
        /// label space.
        /// </summary>
        private void OnYScaleLabelClick(object sender, EventArgs e)
        {
            Cursor cursor = Cursors.Default;
            try
            {
                if (this.dataSetCollection == null)
                {
                    return;
                }
                if (this.dataSetCollection.ActiveDataSet == null)
                {
                    return;
                }

                this.viewYScaleLabel = !this.viewYScaleLabel;

                //Set Curve properties
                this.SetCurveProperties();

                //Set width factor
                this.SetScaleWidthFactor();

                this.tsYScaleLabel.Checked = this.viewYScaleLabel;

                //Ensure that the ruler is repositioned correctly
                this.isRulerForPaintAtCurvePoint = true;
            }
            catch (Exception ex)
            {
                this.session.GetSystemService<IExceptionService>().ShowDataloggerError(Strings.Failure, ex);
            }
            finally
            {
                this.Cursor = cursor;
            }
        }

        /// <summary>
        /// Opens a datalogger file into the online dataset, warns about missing variables and
        /// invalid trigger sources, then redraws. The X window is restored from the stored range or
        /// the first channel's samples. The scale mode comes from the dataset's
        /// IsAutoScalingEnabled, then the view is unzoomed. The wait cursor is undone in finally.
        /// </summary>
        private void OnLoadClick(object sender, EventArgs e)
        {
            Cursor currentCursor = this.Cursor;

            IDataSet dataSet;
            ErrorInfo error = ErrorInfo.NoError;
            string warningMessage = string.Empty;
            string invalidTriggerSOurce = string.Empty;
            ReadOnlyCollection<XmlVariable> missingVariables = null;
            OpenDialogComment dlgOpen = null;

            CTVXScale xScale = null;
            try
            {
                xScale = this.trendControl.GetXScale(1);

                this.Cursor = Cursors.WaitCursor;

                dlgOpen = new OpenDialogComment();
                string dataLoggerFileExtension = session.GetSystemService<IDeviceOperations>().DataloggerFileExtension;
                // Produces two filter entries, for example "label (*.ext)|*.ext|all label
                // (*.*)|*.*" for extension "ext".
                dlgOpen.Filter = Strings.TrendConfiguration + " (*." + dataLoggerFileExtension + @")|*." + dataLoggerFileExtension + "|" + Strings.AllFiles + @" (*.*)|*.*";

                if (dlgOpen.ShowDialog(session.GetSystemService<IEngineerService>().ParentForm) == DialogResult.OK)
                {
                    error = LoadFromFile(dlgOpen.FileName);

                    // Error code 16 carries a message; any non-empty message adds the
                    // invalid-trigger-source line to the warning below.
                    if (error.ErrorCode == 16)
                    {
                        invalidTriggerSOurce = error.ErrorMessage;
                    }

                    // Details is cast to a read-only list of missing variables, and a null list
                    // skips the warning. Each entry is listed as "channel:name (Code:c,
                    // SubCode:s)", for example "2:Pressure (Code:5, SubCode:1)".
                    missingVariables = (ReadOnlyCollection<XmlVariable>)error.Details;
                    if (missingVariables != null && missingVariables.Count > 0)
                    {
                        StringBuilder missingVariableDetail = new StringBuilder();
                        foreach (XmlVariable missingVariable in missingVariables)
                        {
                            missingVariableDetail.AppendLine(string.Format(CultureInfo.InvariantCulture, "{0}:{1} (Code:{2}, SubCode:{3})",
                                missingVariable.ChannelNumber, missingVariable.Name, missingVariable.Code,
                                missingVariable.SubCode));
                        }
                        warningMessage = string.Format(Engineering.CultureSettings.RegionalSettings, Strings.WarningMissingCodeParameters,
                                                      missingVariableDetail);
                    }
                    if (!string.IsNullOrEmpty(invalidTriggerSOurce))
                    {
                        warningMessage += Environment.NewLine + Strings.InvalidTriggerSource;
                    }

                    if (!string.IsNullOrEmpty(warningMessage))
                    {
                        MessageBox.Show(this, warningMessage, Strings.Warnung, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }

                    // Non-forced update, then a full grid rebuild and a redraw, so the loaded
                    // channels appear before the X range is applied.
                    this.UpdateControls(false);

                    this.channelControl.UpdateGuiChannels();

                    this.dataSetCollection.ActiveDataSet.DrawCurves(CurveDraw.All, this.isAutoScale);

                    // -1 in either stored bound means no range was saved. The window is then taken
                    // from the first and last sample of the lowest-numbered channel found.
                    if (this.dataSetCollection.ActiveDataSet.DataSetProperties.XScaleActualRangeMin != -1 &&
                        this.dataSetCollection.ActiveDataSet.DataSetProperties.XScaleActualRangeMax != -1)
                    {
                        xScale.Range.ActualMin = this.dataSetCollection.ActiveDataSet.DataSetProperties.XScaleActualRangeMin;
                        xScale.Range.ActualMax = this.dataSetCollection.ActiveDataSet.DataSetProperties.XScaleActualRangeMax;
                    }
                    else
                    {
                        IChannel channel = null;
                        // Searches channel numbers from 1 up to the channel count and takes the
                        // first number that has a channel.
                        for (int i = 1; i <= this.dataSetCollection.ActiveDataSet.Channels.Count; i++)
                        {
                            if (this.dataSetCollection.ActiveDataSet.Channels.GetChannel(i) != null)
                            {
                                channel = this.dataSetCollection.ActiveDataSet.Channels.GetChannel(i);
                                break;
                            }
                        }

                        if (channel != null && channel.CurvePointCollection.Count > 0)
                        {
                            xScale.Range.ActualMax = (double)channel.CurvePointCollection[channel.CurvePointCollection.Count - 1].ValueX;
                            xScale.Range.ActualMin = (double)channel.CurvePointCollection[0].ValueX;
                        }
                    }
                    this.dataSetCollection.ActiveDataSet.IsScaleTypeTime = true;

                    //Second check to ensure we are not to set on Ruler
                    if (!this.IsPlottingOn())
                    {
                        if (this.dataSetCollection.ActiveDataSet != null)
                        {
                            this.dataSetCollection.ActiveDataSet.SetRulerGridScaleXPosition(
                                            this.dataSetCollection.ActiveDataSet.Channels,
                                            this.dataSetCollection.ActiveDataSet.DataSetProperties.RulerTimeValue,
                                            this.session.GetSystemService<IDeviceOperations>().MaximumChannels);
                            this.isRulerForPaintAtCurvePoint = true;
                        }
                    }

                    // Corrects the YScale, as well as X- and Y Scale position of Trend-object
                    this.View(this.viewCompressedScale);

                    this.Focus();

                    // Follows the same two branches as tsAutoScale_Click, driven by the loaded
                    // dataset's IsAutoScalingEnabled rather than by toggling.
                    dataSet = this.dataSetCollection.ActiveDataSet;
                    if (!dataSet.IsAutoScalingEnabled)
                    {
                        this.channelControl.ColOffset.Visible = true;
                        this.channelControl.ColPosition.Visible = true;
                        this.channelControl.ColDivision.Visible = true;
                        this.isAutoScale = false;
                        dataSet.IsAutoScalingEnabled = false;
                        this.ViewManualScaleRange();

                        this.tsAutoScale.ToolTipText = Strings.tsAuto_Tooltip;
                        this.tsAutoScale.Checked = false;

                        // Corrects the YScale, as well as X- and Y Scale position of Trend-object
                        this.View(this.viewCompressedScale);
                    }
                    else
                    {
                        this.channelControl.ColDivision.Visible = false;
                        this.channelControl.ColOffset.Visible = false;
                        this.channelControl.ColPosition.Visible = false;

                        this.ViewScaleRange();
                        this.isAutoScale = true;
                        dataSet.IsAutoScalingEnabled = true;

                        this.tsAutoScale.ToolTipText = Strings.tsManual_Tooltip;
                        this.tsAutoScale.Checked = true;

                        // Corrects the YScale, as well as X- and Y Scale position of Trend-object
                        this.View(this.viewCompressedScale);
                    }

                    dataSet.DrawCurves(CurveDraw.All, this.isAutoScale);

                    // The ruler is flagged before unzooming; RestoreXScaleValues then applies any
                    // X window remembered since LoadFromFile cleared it.
                    this.isRulerForPaintAtCurvePoint = true;

                    //Reset the Zoom button and unzoom if it's zoomed in
                    this.ResetZoomButtonAndUnzoom();

                    //Restore properties of X-Scale
                    RestoreXScaleValues();
                }
            }
            catch (Exception ex)
            {
                this.session.GetSystemService<IExceptionService>().ShowDataloggerError(Strings.Failure, ex);
            }
            finally
            {

                this.Cursor = currentCursor;
            }
        }

        /// <summary>
        /// Loads from file.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <returns>Return ErrorInfo.</returns>
        private ErrorInfo LoadFromFile(string fileName)
        {
            // Returns the first failing ErrorInfo. Code 12 means no online dataset and code 10
            // means a measurement is running. Otherwise it returns the validation result or the
            // result of creating the dataset from the file. The online dataset becomes active
            // before validation starts.
            ErrorInfo error = ErrorInfo.NoError;

            // Forgets the remembered X window so no earlier zoom or pause window is applied to the
            // loaded data.
            this.rangeMinRemember = this.rangeMaxRemember = double.NaN; //Unzoom

            OnlineDataSet dataSetCollection = this.dataSetCollection.OnlineDataSet;
            if (dataSetCollection == null)
            {
                error.ErrorCode = 12;
                error.ErrorMessage = Strings.InvalidDataSet;
                return error;
            }

            if (this.dataSetCollection.OnlineDataSet.IsMeasuring)
            {
                error.ErrorCode = 10;
                error.ErrorMessage = Strings.CouldNotOpenSetCauseMeasuringActive;
                return error;
            }

            this.dataSetCollection.ActiveDataSet = dataSetCollection;

            error = session.GetSystemService<IConfigurationService>().ValidateConfiguration(fileName);

            // Codes 15 and 17 continue unless the user answers No to their message; an empty
            // message continues without asking. Any other non-zero code is shown and ends the
            // load.
            if (error.ErrorCode == 15 || error.ErrorCode == 17)
            {
                if (!string.IsNullOrEmpty(error.ErrorMessage) && MessageBox.Show(this, error.ErrorMessage, Strings.Warnung, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                {
                    return error;
                }
            }
            else if (error.ErrorCode != 0)
            {
                MessageBox.Show(this, error.ErrorMessage, Strings.Warnung, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return error;
            }

            // After creation, isAutoScale is derived from the channels' stored positions and
            // offsets, and the YAutoScale request syncs the grid columns and the tooltip to it.
            error = this.dataSetCollection.CreateOnlineDataSetFromFile(this.session, fileName);

            // Check Treshold parameters for YScale
            this.isAutoScale = GetScaleStatus(this.dataSetCollection.ActiveDataSet);
            this.OnToolBarButtonStatusChanged(ToolBarButton.YAutoScale, true);
            this.dataSetCollection.ActiveDataSet.Refresh();
            // Makes the next resume discard the remembered X window (see Pause).
            this.isLoadedFromFile = true;
            return error;
        }


        /// <summary>
        /// Copies the active dataset as text or as a bitmap, depending on the dialog's static
        /// selection; text wins if both report selected. The bitmap is rendered before the dialog
        /// opens. Errors are reported through the exception service.
        /// </summary>
        private void OnCopyToClipBoardClick(object sender, EventArgs e)
        {
            try
            {
                IDataSet dataSet = this.dataSetCollection.ActiveDataSet;
                if (dataSet == null)
                {
                    return;
                }
                if (dataSet.Channels.Count == 0)
                {
                    MessageBox.Show(Strings.NoChannelAvailable, Strings._410, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                var copyToClipboard = new CopyToClipboardDialog();
                Bitmap graph = this.GetDataSetDataAsImage;

                if (copyToClipboard.ShowDialog(this.session.GetSystemService<IEngineerService>().ParentForm) == DialogResult.OK)
                {
                    DataObject dataObject = new DataObject();

                    //Check whether to copy to clipboard as text or graph.
                    if (CopyToClipboardDialog.IsTextSelected)
                    {
                        string dataText = this.GetActiveDataSetDataAsText;
                        dataObject.SetData(DataFormats.Text, true, dataText);
                    }
                    else if (CopyToClipboardDialog.IsGraphicSelected)
                    {
                        dataObject.SetData(DataFormats.Bitmap, true, graph);
                    }

                    // The second argument keeps the data on the clipboard after the application
                    // exits.
                    Clipboard.SetDataObject(dataObject, true);
                }
            }
            catch (Exception ex)
            {
                this.session.GetSystemService<IExceptionService>().ShowDataloggerError(Strings.Failure, ex);
            }
        }

        /// <summary>
        /// Forces curve markers on and repaints so the print content is taken with markers. After
        /// the print dialog closes, markers go back to the rule used while plotting.
        /// </summary>
        private void OnPrintClick(object sender, EventArgs e)
        {
            try
            {
                IDataSet dataSet = this.dataSetCollection.ActiveDataSet;
                if (dataSet == null)
                {
                    return;
                }
                //Make markers visible
                this.SetMarkersVisible(forceVisible: true);
                this.trendControl.Refresh();
                IPrintData printData = PrintHelper.PreparePrintContent(dataSet, this, this.session);
                this.session.GetSystemService<IEngineerService>().GetPrintDialog(printData).ShowDialog(session.GetSystemService<IEngineerService>().ParentForm);
                //Make markers invisible
                this.SetMarkersVisible(forceVisible: false);
            }
            catch (Exception ex)
            {
                this.session.GetSystemService<IExceptionService>().ShowDataloggerError(Strings.SetPrintSlot, ex);
            }
        }

        /// <summary>
        /// The dialog receives the session and the whole dataset collection. Any failure shows one
        /// fixed error message.
        /// </summary>
        private void OnSaveDatasetClick(object sender, EventArgs e)
        {
            try
            {
                var saveDataSetDialog = new SaveDataSetDialog(this.session, this.dataSetCollection);
                saveDataSetDialog.ShowDialog(this.session.GetSystemService<IEngineerService>().ParentForm);
            }
            catch (Exception)
            {
                this.session.GetSystemService<IExceptionService>().ShowDataloggerError(Strings.ErrorSavingDataset);
            }
        }

        /// <summary>
        /// Event-Handler to be invoked whenever a value in TrendViewer control's YScale Range has changed
        /// </summary>
        /// <param name="objYScale">CTVYScale param</param>
        /// <param name="min"> Max value </param>
        /// <param name="max"> Min value </param>
        private void OnTrendControlYScActualRangeChanging(object objYScale, double min, double max)
        {
            // Hides a scale's curves while its data range lies wholly outside the visible range,
            // and updates its arrows. For example, data 20..30 with window 0..10 hides them. The
            // return inside try still runs the finally block, so the scale is formatted and the
            // width factor checked even while plotting.
            var yScaleTrendViewer = objYScale as CTVYScale;
            var yScale = this.trendControl.GetTrendScaleCollection().GetTrendYScale(yScaleTrendViewer);

            if (yScale != null)
            {
                try
                {
                    // Skipped while a live measurement plots or while arrow repositioning is still
                    // pending for the next paint.
                    if (this.IsPlottingOn() || InvokeReqPostPaint.ArrowPosition)
                    {
                        return;
                    }

                    //Show or unshow curve points in the trend control
                    if (yScale.DataRangeMin > yScaleTrendViewer.Range.ActualMax || yScale.DataRangeMax < yScaleTrendViewer.Range.ActualMin)
                    {
                        //Invisible
                        foreach (var trendCurve in yScale.AssociatedCurves)
                        {
                            trendCurve.AssociatedCurve.Visible = false;
                        }
                    }
                    else
                    {
                        //Visible
                        foreach (var trendCurve in yScale.AssociatedCurves)
                        {
                            trendCurve.AssociatedCurve.Visible = true;
                        }
                    }

                    this.ShowArrows(yScale);
                }
                finally
                {
                    //Set formatting to Scale-Ranges
                    this.trendControl.FormatYScale(yScaleTrendViewer, yScale.IsBinaryScale);

                    //Adjust the scale factor if required
                    this.SetScaleWidthFactor();
                }
            }
        }

        /// <summary>
        /// Event-Handler to be invoked whenever a value in TrendViewer control's YScale Range has changed
        /// </summary>
        /// <param name="objYScale">CTVYScale param</param>
        /// <param name="min"> Max value </param>
        /// <param name="max"> Min value </param>
        private void OnTrendControlYScActualRangeChanged(object objYScale, double min, double max)
        {
            // Stores the final visible Y range of a user-changed scale into each channel on that
            // scale. Range writes made by ViewScaleRange or ResetYScale, or made while arrows
            // await repositioning, are ignored.
            if (this.isYScaleRangeChangingInternally || InvokeReqPostPaint.ArrowPosition)
            {
                return;
            }

            var yScaleTrendViewer = objYScale as CTVYScale;
            var yScale = this.trendControl.GetTrendScaleCollection().GetTrendYScale(yScaleTrendViewer);

            if (yScale != null)
            {
                //Check for each channel associated to yScale, the scale position, and update it in the details collection (dataset)
                foreach (IChannel channel in yScale.AssociatedChannels)
                {
                    channel.ActualRangeMax = yScaleTrendViewer.Range.ActualMax;
                    channel.ActualRangeMin = yScaleTrendViewer.Range.ActualMin;
                }
                // Flags the ruler to snap back onto the curve at the next paint, because the same
                // time now maps to a different y.
                this.isRulerForPaintAtCurvePoint = true;
                InvokeReqPostPaint.RulerPosition = true;

                // Arrows update only while zoom is enabled, which is off during a running
                // measurement.
                if (this.tsZoom.Enabled)
                {
                    this.ShowArrows(yScale);
                }
            }
        }
        // Event handler for XScale actual range change
        /// <summary>
        /// Event-Handler to be invoked whenever a value in TrendViewer control's XScale Range has changed
        /// </summary>
        /// <param name="objXScale">Type of ByRef As XScale</param>
        /// <param name="min">Minimum of actual range</param>
        /// <param name="max">Maximum of actual range</param>
        private void OnTrendControlXScActualRangeChanging(object objXScale, double min, double max)
        {
            // Records the new X window, recomputes curve averaging, the ruler, the markers and the
            // axis formatting, and remembers the window unless the zoom button is checked.
            var xScale = (CTVXScale)objXScale;
            // Scale 0 is disabled at start-up; only scale 1 is used.
            if (xScale.Index == 0)
            {
                return;
            }

            // While plotting, follow mode is off if the window ends after the current time and on
            // otherwise. A window ending five seconds ahead of now turns it off.
            if (this.IsPlottingOn())
            {
                // Torsion Check to prevent any platting get stuck
                if (this.IsUserAheadOfTime())
                {
                    // Check whether to disable FallowMode
                    xScale.FollowMode = false;
                }
                else
                {
                    xScale.FollowMode = true;
                }
            }

            //Set remembering properties
            this.dataSetCollection.ActiveDataSet.DataSetProperties.XScaleActualRangeMax = xScale.Range.ActualMax;
            this.dataSetCollection.ActiveDataSet.DataSetProperties.XScaleActualRangeMin = xScale.Range.ActualMin;

            // Averaging depends on how many points fall inside the visible window, so it is
            // recomputed for every curve on every X change.
            foreach (var yScale in this.trendControl.GetTrendScaleCollection())
            {
                foreach (var trendCurve in yScale.AssociatedCurves)
                {
                    //Correct average curve if necessary
                    SetAverageCurve(trendCurve, xScale.Range.ActualMax, xScale.Range.ActualMin);
                }
            }

            // Flags the ruler to snap back onto the curve at the next paint, since its pixel
            // position shifts with the window.
            this.isRulerForPaintAtCurvePoint = true;

            //Just set the ruler at logical position
            this.SetRulerVisible();

            //Set visibility of curve points
            this.SetMarkersVisible();

            //After XScale is written, set the formatting to Scale-Ranges
            this.trendControl.FormatXScale(xScale);

            // if not zooming-in state, remember current dimension
            if (!this.tsZoom.Checked)
            {
                // Not remembered while zoomed in, so RestoreXScaleValues returns to the window
                // before the zoom.
                this.rangeMaxRemember = xScale.Range.ActualMax;
                this.rangeMinRemember = xScale.Range.ActualMin;
            }
        }

        /// <summary>
        /// Acts only on channels with more points than the curve's envelope threshold; others keep
        /// their Average setting. It counts points inside [min, max], assuming X grows along the
        /// list, and stops at the first point past max. With a threshold of 2000 and 2500 points in
        /// view, Average becomes true; zooming to 1500 points turns it off.
        /// </summary>
        private static void SetAverageCurve(TrendCurve trendCurve, double max, double min)
        {
            if (trendCurve.AssociatedChannel.CurvePointCollection.Count > trendCurve.AssociatedCurve.EnvelopeThreshold)
            {
                int isBetweenBoundary = 0;
                double value = 0.0;
                for (int i = 0; i < trendCurve.AssociatedChannel.CurvePointCollection.Count; i++)
                {
                    value = Convert.ToDouble(trendCurve.AssociatedChannel.CurvePointCollection[i].ValueX,
                                                 Engineering.CultureSettings.RegionalSettings);
                    if (value < min)
                    {
                        //Move left
                        continue;
                    }
                    if (value >= min && value <= max)
                    {
                        //We are there
                        isBetweenBoundary++;
                    }
                    else
                    {
                        //Not any longer
                        break;
                    }
                }
                if (isBetweenBoundary > trendCurve.AssociatedCurve.EnvelopeThreshold)
                {
                    trendCurve.AssociatedCurve.Average = true;
                }
                else
                {
                    trendCurve.AssociatedCurve.Average = false;
                }
            }
        }

        /// <summary>
        /// Event-Handler to be invoked whenever mouse has been moved over the TrendViewer control
        /// </summary>
        /// <param name="sender">Source of sender</param>
        /// <param name="e">Mouse event arguments that contains mouse details</param>
        private void OnTrendControlMouseMoveEvent(object sender, MouseEventArgs e)
        {
            // With no button held: hovering near the ruler shows its tooltip once, and hovering on
            // the dashed line swaps ruler and line. With the left or right button held, it records
            // whether the pointer is left of, inside or right of the trend window, and whether the
            // ruler is being dragged.
            CTVXScale xScale = this.trendControl.GetXScale(1);

            int ptx = 0;
            int pty = 0;

            int left = 0;
            int top = 0;
            int width = 0;
            int height = 0;

            this.trendControl.GetTrendWindow(ref left, ref top, ref width, ref height);

            bool bIsRulerClick = false;
            if (this.dataSetCollection.ActiveDataSet == null)
            {
                return;
            }
            if (e.Button == MouseButtons.None)
            {
                if (this.trendControl.Ruler.Visible)
                {
                    // CalculatePoint returns false or negative coordinates when the ruler time
                    // cannot be mapped; otherwise a pointer within two pixels counts as on the
                    // ruler.
                    if (xScale.CalculatePoint(this.dataSetCollection.ActiveDataSet.DataSetProperties.RulerTimeValue, ref ptx, ref pty))
                    {
                        if (ptx >= 0 && pty >= 0 && Math.Abs(e.X - ptx) < 3)
                        {
                            bIsRulerClick = true;

                            if (!this.isRulerToolTipShowing)
                            {
                                this.isRulerToolTipShowing = true;
                                this.trendControl.ShowRulerToolTip(ruler: this.dataSetCollection.ActiveDataSet.DataSetProperties.RulerTimeValue, x: e.X, y: e.Y);
                            }
                        }
                    }
                }
                if (!bIsRulerClick)
                {
                    this.isRulerToolTipShowing = false;
                }
                // A pointer within one pixel of the dashed line, and inside the trend area
                // vertically, swaps the two time values. For example, a ruler at t5 and a line at
                // t2 become a ruler at t2 and a line at t5, and the grid cursors are recomputed
                // for t2.
                if (xScale.CalculatePoint(this.dataSetCollection.ActiveDataSet.DataSetProperties.LineTimeValue, ref ptx, ref pty))
                {
                    if (ptx >= 0 && pty >= 0)
                    {
                        if (Math.Abs(e.X - ptx) <= 1 && e.Y >= top && e.Y <= (height + top))
                        {
                            // Invert ruler-position value with line
                            double rulerTimeValue = this.dataSetCollection.ActiveDataSet.DataSetProperties.RulerTimeValue;
                            this.dataSetCollection.ActiveDataSet.DataSetProperties.RulerTimeValue = this.dataSetCollection.ActiveDataSet.DataSetProperties.LineTimeValue;
                            this.dataSetCollection.ActiveDataSet.DataSetProperties.LineTimeValue = rulerTimeValue;

                            //Second check to ensure we are not to set on Ruler
                            if (!this.IsPlottingOn())
                            {
                                if (this.dataSetCollection.ActiveDataSet != null)
                                {
                                    this.dataSetCollection.ActiveDataSet.SetRulerGridScaleXPosition(
                                                    this.dataSetCollection.ActiveDataSet.Channels,
                                                    this.dataSetCollection.ActiveDataSet.DataSetProperties.RulerTimeValue,
                                                    this.session.GetSystemService<IDeviceOperations>().MaximumChannels);
                                    this.isRulerForPaintAtCurvePoint = true;
                                }
                            }
                            this.SetRulerVisible();
                            this.trendControl.Refresh();
                        }
                    }
                }
            }
            else if (e.Button == MouseButtons.Left || e.Button == MouseButtons.Right)
            {
                // Mark as outside the boundary, if the ruler has not been explicitly dragged by mouse
                if (e.X < left)
                {
                    // The recorded boundary position is read later by CheckBoundriesandSetRuler
                    // and OnTrendControlRulerPosChanged.
                    this.trendControl.GetExtendedProperties().RulerPosition = TrendRulerPosition.OutsideLeftBoundary;
                }
                else if (e.X > (left + width))
                {
                    this.trendControl.GetExtendedProperties().RulerPosition = TrendRulerPosition.OutsideRightBoundary;
                }
                else
                {
                    this.trendControl.GetExtendedProperties().RulerPosition = TrendRulerPosition.InsideBoundary;
                }

                this.isRulerDraggedByUser = false;
                if (this.trendControl.Ruler.GetPosition(ref ptx, ref pty))
                {
                    // Both values are ints, so this holds only when the pointer is exactly on the
                    // ruler's x pixel.
                    if (Math.Abs(e.X - ptx) < 1)
                    {
                        this.isRulerDraggedByUser = true;

                        //Set Flag that this is not set by OnView
                        this.isRulerForPaintAtCurvePoint = false;
                    }
                }
            }
        }

        /// <summary>
        /// Event-Handler to be invoked whenever ruler position has been changed
        /// </summary>
        /// <param name="objRuler">Type of ByRef As Ruler</param>
        private void OnTrendControlRulerPosChanged(object objRuler)
        {
            // Handles a ruler move. A ruler with the wrong style is restyled. A ruler dragged by
            // the user stores its new time, pinned to the window end when dragged past the right
            // edge. An undragged ruler stays put while it is inside the window; otherwise, like a
            // hidden ruler, it is corrected through CheckBoundriesandSetRuler.
            var ruler = (CTVRuler)objRuler;
            var xScale = this.trendControl.GetXScale(1);

            bool isVisible = false;

            if (ruler.Visible)
            {
                // Restoring the RulerX style only refreshes visibility; the stored ruler time is
                // not changed.
                if (ruler.ViewType != enumRulerStyle.RulerX) //Equal to LineStyle.Width = 2
                {
                    ruler.ViewType = enumRulerStyle.RulerX;

                    this.SetRulerVisible();
                }
                else
                {
                    if (this.isRulerDraggedByUser)
                    {
                        this.isRulerDraggedByUser = false;

                        double rulerTimeValue = ruler.GetScValue(xScale, ref isVisible, -1);
                        // Only a positive time from the ruler's pixel position is stored;
                        // otherwise the stored value stays and the boundary check below still
                        // runs.
                        if (rulerTimeValue > 0)
                        {
                            if (this.trendControl.GetExtendedProperties().RulerPosition == TrendRulerPosition.OutsideRightBoundary)
                            {
                                //Position ruler at extreme end
                                rulerTimeValue = xScale.Range.ActualMaxDateTime.ToOADate();
                            }

                            this.dataSetCollection.ActiveDataSet.SetRulerGridScaleXPosition(
                                   this.dataSetCollection.ActiveDataSet.Channels, rulerTimeValue,
                                   this.session.GetSystemService<IDeviceOperations>().MaximumChannels);
                            this.isRulerForPaintAtCurvePoint = true;

                            this.SetRulerVisible();
                        }
                    }
                    else
                    {
                        //Check whether current ruler is within the visible scale. If yes, do not modify the ruler position
                        int left = 0, top = 0, width = 0, height = 0;
                        this.trendControl.GetTrendWindow(ref left, ref top, ref width, ref height);

                        int ptx = 0, pty = 0;
                        if (ruler.GetPosition(ref ptx, ref pty))
                        {
                            if (ptx > left && ptx < (left + width))
                            {
                                return; // No need to update xaxis-gridvalues
                            }
                        }
                    }

                    //If ruler is positioned out of visible boundary, reposition to nearest anchor position
                    this.CheckBoundriesandSetRuler(xScale);
                }
            }
            else
            {
                // A hidden ruler still has its stored time clamped to the window edge the last
                // drag recorded.
                this.CheckBoundriesandSetRuler(xScale);
            }
        }

        /// <summary>
        /// Event handler for ruler movement
        /// </summary>
        /// <param name="xScale">TrendViewer control's CTVXScale object</param>
        private void CheckBoundriesandSetRuler(CTVXScale xScale)
        {
            // Process only if a ruler position has been determined
            if (this.trendControl.GetExtendedProperties().RulerPosition == default(TrendRulerPosition))
            {
                return;
            }

            //Just correct the ruler-position to point to logical values 
            if (this.trendControl.GetExtendedProperties().RulerPosition == TrendRulerPosition.OutsideLeftBoundary)
            {
                this.dataSetCollection.ActiveDataSet.DataSetProperties.RulerTimeValue = xScale.Range.ActualMinDateTime.ToOADate();
            }
            else if (this.trendControl.GetExtendedProperties().RulerPosition == TrendRulerPosition.OutsideRightBoundary)
            {
                this.dataSetCollection.ActiveDataSet.DataSetProperties.RulerTimeValue = xScale.Range.ActualMaxDateTime.ToOADate();
            }

            this.dataSetCollection.ActiveDataSet.SetRulerGridScaleXPosition(
                                    this.dataSetCollection.ActiveDataSet.Channels,
                                    this.dataSetCollection.ActiveDataSet.DataSetProperties.RulerTimeValue,
                                    this.session.GetSystemService<IDeviceOperations>().MaximumChannels);
            this.isRulerForPaintAtCurvePoint = true;

            this.SetRulerVisible();
        }

        /// <summary>
        /// Event-Handler to be invoked whenever TrendControl has been resized            
        /// </summary>
        /// <param name="sender">Source of sender</param>
        /// <param name="e">Event object</param>
        private void OnTrendControlResize(object sender, EventArgs e)
        {
            // A resize changes every pixel position, so visibility and markers are recomputed now,
            // and ruler and arrow placement is queued for the next paint.
            this.SetRulerVisible();

            //Set visibility of curve points
            this.SetMarkersVisible();

            InvokeReqPostPaint.RulerPosition = true;
            InvokeReqPostPaint.ArrowPosition = true;

            this.isRulerForPaintAtCurvePoint = true;
        }

        /// <summary>
        /// Event-Handler to be invoked during paint event of TrendControl
        /// </summary>
        /// <param name="sender">Source of sender</param>
        /// <param name="e">Painting event arguments</param>
        private void OnTrendControlPaint(object sender, PaintEventArgs e)
        {
            // Arrow boxes are placed from the scale frames, which are only known after the chart
            // has laid them out.
            if (InvokeReqPostPaint.ArrowPosition)
            {
                InvokeReqPostPaint.ArrowPosition = false;
                this.SetArrowPosition();
            }

            // Moves the ruler onto its stored time once and clears both flags.
            if (InvokeReqPostPaint.RulerPosition && this.isRulerForPaintAtCurvePoint)
            {
                InvokeReqPostPaint.RulerPosition = false;
                this.isRulerForPaintAtCurvePoint = false;
                this.SetRulerPosition();
            }

            // While zoom is enabled and RulerPosition is still set, for example after a zoom-in,
            // the ruler is re-placed on every paint without clearing the flag.
            if (this.tsZoom.Enabled && InvokeReqPostPaint.RulerPosition)
                this.SetRulerPosition();
        }

        /// <summary>
        /// Event-Handler to be invoked after the drawing of curve
        /// </summary>
        /// <param name="trendDC">A CTrendGraphics()</param>
        /// <param name="left">A Integer</param>
        /// <param name="top">A Integer</param>
        /// <param name="width">A Integer</param>
        /// <param name="height">A Integer</param>
        private void OnTrendControlPostDrawCurves(CTrendGraphics trendDC, int left, int top, int width,
                                                  int height)
        {
            // Draws the second marker as a red dashed 2-pixel line at LineTimeValue, only when
            // LineVisible is set and the point lies strictly inside the trend window horizontally.
            CTVXScale xScale = this.trendControl.GetXScale(1);

            int ptx = 0;
            int pty = 0;
            if (this.trendControl.GetExtendedProperties().LineVisible &&
                xScale.CalculatePoint(this.dataSetCollection.ActiveDataSet.DataSetProperties.LineTimeValue, ref ptx,
                                      ref pty))
            {
                if ((ptx >= 0 && pty >= 0) && (ptx > left && ptx < left + width))
                {
                    var iPen = new Pen(Color.Red, 2) { DashStyle = DashStyle.Dash };
                    trendDC.DrawLine(iPen, new Point(ptx, top), new Point(ptx, top + height));
                }
            }
        }
        #endregion
        #region MiscelleneousMethods

        /// <summary>
        /// Method that exectues checks for device status and warns user whether device
        /// is having any communication issues or not connected
        /// </summary>
        /// <returns>Returns an instance of DevicStatus enum status - OK, Offline.</returns>
        private DeviceStatus CheckDeviceDeletedOrOffline()
        {
            // Returns OK unless the active dataset is online and has channels on missing or
            // disconnected devices. The first channel of a missing device assigns DeviceDeleted
            // outright. The first channel of a disconnected device ORs in Offline. tsZoom_Click
            // branches on the returned value.
            DeviceStatus returnStatus = DeviceStatus.OK;
            var onlineDataSet = this.dataSetCollection.ActiveDataSet as OnlineDataSet;
            var devicesdeleted = new Dictionary<object, string>();
            var devicesUnavailable = new Dictionary<object, string>();
            var warningMessage = new StringBuilder();
            var engineerService = this.session.GetSystemService<IEngineerService>();
            if (onlineDataSet == null)
            {
                return returnStatus;
            }

            foreach (IChannel channel in onlineDataSet.Channels.ToList())
            {
                if (!engineerService.IsDeviceExists(channel.Variable.DeviceReferenceId))
                {
                    if (!devicesdeleted.ContainsKey(channel.Variable.DeviceReferenceId))
                    {
                        devicesdeleted[channel.Variable.DeviceReferenceId] = channel.Variable.DeviceName;
                        returnStatus = DeviceStatus.DeviceDeleted;
                    }
                }
                else if (!engineerService.IsDeviceConnected(channel.Variable.DeviceReferenceId) && !devicesUnavailable.ContainsKey(channel.Variable.DeviceReferenceId))
                {
                    devicesUnavailable[channel.Variable.DeviceReferenceId] = channel.Variable.DeviceName;
                    returnStatus |= DeviceStatus.Offline;
                }
            }

            if (devicesdeleted.Count > 0)
            {
                warningMessage.AppendLine(Strings.DevNotExists);
                foreach (string deviceName in devicesdeleted.Values)
                {
                    warningMessage.AppendLine("-" + deviceName);
                }
                warningMessage.Append(Environment.NewLine);
            }
            if (devicesUnavailable.Count > 0)
            {
                warningMessage.AppendLine(Strings.GoOnline);
                foreach (string deviceName in devicesUnavailable.Values)
                {
                    warningMessage.AppendLine("-" + deviceName);
                }
                warningMessage.Append(Environment.NewLine);
                warningMessage.AppendLine(Strings.GoOnline2);
            }
            return returnStatus;
        }

        /// <summary>
        /// Updates the Datalogger Tool GUI
        /// </summary>
        /// <param name="blnForcedChannelUpdate">If true, the entire Channel grid is updated, otherwise only
        /// the properties and datalogger changes are updated on the GUI</param>
        private void UpdateControls(bool blnForcedChannelUpdate)
        {
            //Update UI with right content in UI thread.
            if (this.InvokeRequired)
            {
                // Re-enters on the UI thread and waits for it; the original call then returns.
                this.Invoke(new Action<bool>(UpdateControls), new object[] { blnForcedChannelUpdate });
                return;
            }

            // Returns while the grid is being rebuilt or no dataset is active. Calls that arrive
            // after the trend or grid control has been disposed also return.
            if (this.isGUIInit || this.dataSetCollection.ActiveDataSet == null)
            {
                return;
            }

            if (this.trendControl == null || this.trendControl.IsDisposed)
            {
                return;
            }

            if (this.channelControl == null || this.channelControl.IsDisposed)
            {
                return;
            }

            try
            {
                // LockUpdate is set back to false in finally, including after the early return of
                // a forced update.
                this.trendControl.LockUpdate = true;
                if (blnForcedChannelUpdate)
                {
                    this.channelControl.UpdateGuiChannels();
                    return;
                }
                else
                {
                    OnlineDataSet onlineDataSet = this.dataSetCollection.ActiveDataSet as OnlineDataSet;
                    if (onlineDataSet != null)
                    {
                        try
                        {
                            // Both change flags are cleared in finally, so each change is applied
                            // once even if an update throws.
                            if (onlineDataSet.DataSetProperties.ChannelConfigurationChanged)
                            {
                                this.channelControl.UpdateGuiChannels();
                            }
                            if (onlineDataSet.DataSetProperties.CursorValuesChanged)
                            {
                                this.channelControl.UpdateRulerValues();
                            }
                        }
                        finally
                        {
                            onlineDataSet.DataSetProperties.ChannelConfigurationChanged = false;
                            onlineDataSet.DataSetProperties.CursorValuesChanged = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(session.GetSystemService<IEngineerService>().ParentForm, Strings.ErrorUpdatingGUI + 
                                Environment.NewLine + ex.Message, Strings.Trend, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally
            {
                this.trendControl.LockUpdate = false;
            }
        }

        /// <summary>
        /// Resumes datalogger operations when the tool is about to be shown
        /// </summary>
        private void OnShow()
        {
            // Makes the tool live again. It creates the online dataset on first show, subscribes
            // the curve-data, option and IO-module handlers, and prunes channels whose device or
            // parameter no longer exists. Then it redraws, lays out and forces a resize. The
            // finally block always does a full grid update and an immediate repaint.
            try
            {
                this.isInView = true;

                var engineerService = session.GetSystemService<IEngineerService>();

                bool containsDevice = engineerService.ContainsAnyDevice();
                // Without any device in the host, the control is disabled and only the finally
                // block runs.
                this.Enabled = containsDevice;
                if (containsDevice)
                {
                    //Restore OnlineDataSet from file
                    if (this.dataSetCollection.OnlineDataSet == null)
                    {
                        // Create new online data set
                        OnlineDataSet onlineDataSetCollection = this.dataSetCollection.CreateOnlineDataSet(this.session);
                        this.dataSetCollection.ActiveDataSet = onlineDataSetCollection;
                        // A newly created online dataset may already hold channels; the toolbar
                        // follows that count just as after a channel change.
                        if (this.dataSetCollection.ActiveDataSet.Channels.Count > 0)
                        {
                            if (this.IsDeviceSpecific)
                            {
                                OnToolBarButtonStatusChanged(ToolBarButton.SaveFile, true);
                            }
                            OnToolBarButtonStatusChanged(ToolBarButton.Print, true);
                            OnToolBarButtonStatusChanged(ToolBarButton.Copy, true);
                            OnToolBarButtonStatusChanged(ToolBarButton.AutoScale, true);
                            OnToolBarButtonStatusChanged(ToolBarButton.YAutoScale, true);
                        }
                        else
                        {
                            if (this.IsDeviceSpecific)
                            {
                                OnToolBarButtonStatusChanged(ToolBarButton.SaveFile, false);
                            }
                            OnToolBarButtonStatusChanged(ToolBarButton.Print, false);
                            OnToolBarButtonStatusChanged(ToolBarButton.Copy, false);
                            OnToolBarButtonStatusChanged(ToolBarButton.AutoScale, false);
                        }
                    }

                    // Removed again by OnHide and Dispose, so curve data changes are handled only
                    // while shown.
                    this.dataSetCollection.OnlineDataSet.CurvesDataChanged += this.OnCurveDataChanged;


                    if (this.dataSetCollection.ActiveDataSet is OnlineDataSet)
                    {
                        // A null channel collection ends the method here, but the finally block
                        // still updates and repaints.
                        if (this.dataSetCollection?.ActiveDataSet?.Channels == null)
                        {
                            return;
                        }
                        foreach (var chan in this.dataSetCollection.ActiveDataSet.Channels.ToList())
                        {
                            // The play button is set once per channel, so the last channel's
                            // device decides. For example, an online device A followed by an
                            // offline device B leaves Play disabled.
                            if (this.IsDeviceSpecific)
                            {
                                var connectState = engineerService.GetDeviceConnectionState(chan.Variable.DeviceReferenceId);

                                // Set play button
                                OnToolBarButtonStatusChanged(ToolBarButton.Play, connectState == DLConnectionState.Online);
                            }

                            // Channels whose device or parameter no longer exists are removed; the
                            // loop runs over a copy made by ToList, so removal is safe here.
                            if (!engineerService.IsDeviceExists(chan.Variable.DeviceReferenceId))
                            {
                                this.dataSetCollection.ActiveDataSet.Channels.Remove(chan.ChannelNumber);
                                continue;
                            }

                            if (!engineerService.IsParameterExists(chan.Variable))
                            {
                                this.dataSetCollection.ActiveDataSet.Channels.Remove(chan.ChannelNumber);
                                continue;
                            }

                            if (session.GetSystemService<IEngineerService>().IsDeviceConnected(chan.Variable.DeviceReferenceId))
                            {
                                chan.Variable.DeviceName = session.GetSystemService<IEngineerService>().GetDeviceFullName(chan.Variable.DeviceReferenceId);
                            }
                        }
                    }

                    //Add optionchanged event-handler
                    if (!this.eventOptionsSubscribed)
                    {
                        this.eventOptionsSubscribed = true;
                        this.session.GetSystemService<IEngineerService>().OptionsChanged(this.OnOptionsChanged, this.eventOptionsSubscribed);
                    }

                    //Register for changeset in IO-Module
                    if (!this.eventIOModuleSubscribed)
                    {
                        this.eventIOModuleSubscribed = true;
                        this.session.GetSystemService<IEngineerService>().IOModuleChanged(this.OnIOModuleChanged, this.eventIOModuleSubscribed);
                    }

                    // Redraws and lays out the active dataset after curve refresh on the online
                    // dataset is resumed.
                    if (this.dataSetCollection.ActiveDataSet != null)
                    {
                        if (this.dataSetCollection.ActiveDataSet is OnlineDataSet)
                        {
                            (this.dataSetCollection.ActiveDataSet as OnlineDataSet).ResumeCurveRefresh();
                        }

                        this.dataSetCollection.ActiveDataSet.DrawCurves(CurveDraw.All, this.isAutoScale);

                        this.View(this.viewCompressedScale);
                    }

                    // The height is then raised by one pixel and lowered again. This raises
                    // Resize, so OnTrendControlResize queues ruler and arrow placement, and the
                    // final size is unchanged.
                    this.Focus();

                    //Force resize
                    this.trendControl.Size = new Size(this.trendControl.Size.Width, (this.trendControl.Height + 1));
                    this.trendControl.Size = new Size(this.trendControl.Size.Width, (this.trendControl.Height - 1));
                }
            }
            catch (Exception ex)
            {
                this.session.GetSystemService<IExceptionService>().ShowDataloggerError(Strings.ErrorShowingDatalogger, ex);
            }
            finally
            {
                // Runs even after an early return or an error.
                this.UpdateControls(true);
                this.trendControl.Invalidate(true);
                this.trendControl.Update();
            }
        }

        /// <summary>
        /// Suspends datalogger operations when the tool is about to be hidden
        /// </summary>
        private void OnHide()
        {
            // Marks the tool hidden and unsubscribes the option and IO-module handlers, then stops
            // handling curve data changes. Curve refresh on the online dataset is resumed before
            // the handler is removed. Errors go to the exception service.
            OnlineDataSet onlineDataSetCollection = null;
            try
            {
                this.isInView = false;

                if (this.eventOptionsSubscribed)
                {
                    this.eventOptionsSubscribed = false;
                    this.session.GetSystemService<IEngineerService>().OptionsChanged(this.OnOptionsChanged, this.eventOptionsSubscribed);
                }

                if (this.eventIOModuleSubscribed)
                {
                    this.eventIOModuleSubscribed = false;
                    this.session.GetSystemService<IEngineerService>().IOModuleChanged(this.OnIOModuleChanged, this.eventIOModuleSubscribed);
                }
                onlineDataSetCollection = this.dataSetCollection.OnlineDataSet;
                if (onlineDataSetCollection != null)
                {
                    this.dataSetCollection.OnlineDataSet.ResumeCurveRefresh();
                    onlineDataSetCollection.CurvesDataChanged -= this.OnCurveDataChanged;
                }
            }
            catch (Exception ex)
            {
                this.session.GetSystemService<IExceptionService>().ShowDataloggerError(Strings.ErrorShowingDatalogger, ex);
            }
        }

        /// <summary>
        /// Method that deletes the trend-data and redraws the most recent view of all channels
        /// </summary>
        private void RedrawTrend()
        {
            // Empties the chart data of every channel number and redraws all curves of the active
            // dataset from their point lists.
            for (short i = 1, iLoopTo = this.session.GetSystemService<IDeviceOperations>().MaximumChannels; i <= iLoopTo; i++)
            {
                this.trendControl.GetCurve(i).Data.DeleteData();
            }

            this.dataSetCollection.ActiveDataSet.DrawCurves(CurveDraw.All, this.isAutoScale);
        }

        /// <summary>
        /// For time-scaled datasets, shows a window ending at the latest recorded sample, or at the
        /// current time when there are no samples. Its length is ten time bases. For example, a
        /// TimeBaseMicroseconds of 500000 gives 500 ms × 10 = 5 s. While paused with a remembered
        /// window, that window is used instead. The result is stored in the active dataset's
        /// properties.
        /// </summary>
        private void SetTrendViewerTimeBase(IDataSet dataSet)
        {
            if (dataSet.IsScaleTypeTime)
            {
                double dblMinTimeValue = 0d;
                double dblMaxTimeValue = 0d;
                var maxdateOverall = DateTime.MinValue;
                var mindateOverall = DateTime.MinValue;
                TimeSpan timeDiff = TimeSpan.FromMilliseconds(Convert.ToDouble((dataSet.TimingSpecifications.TimeBaseMicroseconds / (double)1000)) * 10);
                CTVXScale xScale = null;
                //Is there any data in yout dataset
                if (GetMaxTimeRecorded(dataSet, out dblMaxTimeValue))
                {
                    maxdateOverall = DateTime.FromOADate(dblMaxTimeValue);
                }
                else
                {
                    maxdateOverall = System.DateTime.Now;
                    // Rebuilds the DateTime from its parts, down to whole milliseconds, so ticks
                    // below one millisecond are dropped from the window end.
                    maxdateOverall = new System.DateTime(maxdateOverall.Year, maxdateOverall.Month, maxdateOverall.Day, maxdateOverall.Hour,
                                                maxdateOverall.Minute, maxdateOverall.Second, maxdateOverall.Millisecond);
                    dblMaxTimeValue = maxdateOverall.ToOADate();
                }

                mindateOverall = maxdateOverall.Subtract(timeDiff);
                mindateOverall = new DateTime(mindateOverall.Year, mindateOverall.Month, mindateOverall.Day, mindateOverall.Hour,
                                              mindateOverall.Minute, mindateOverall.Second, mindateOverall.Millisecond);
                dblMinTimeValue = mindateOverall.ToOADate();


                // While loading and showing configutation, do not manipulate region and just set Min and Max value
                if (this.dataSetCollection.OnlineDataSet.InPausedMode && !double.IsNaN(this.rangeMinRemember) && !double.IsNaN(this.rangeMaxRemember))
                {
                    dblMinTimeValue = Convert.ToDouble(this.rangeMinRemember);
                    dblMaxTimeValue = Convert.ToDouble(this.rangeMaxRemember);
                }

                //Set Min and Max Value
                xScale = this.trendControl.GetXScale(1);
                // Opens the outer limits to the whole DateTime range so the user can pan anywhere;
                // only the visible window is narrowed.
                xScale.Range.Min = DateTime.MinValue.ToOADate();
                xScale.Range.Max = DateTime.MaxValue.ToOADate();

                xScale.Range.ActualMax = dblMaxTimeValue;
                xScale.Range.ActualMaxDateTime = DateTime.FromOADate(dblMaxTimeValue);

                xScale.Range.ActualMin = dblMinTimeValue;
                xScale.Range.ActualMinDateTime = DateTime.FromOADate(dblMinTimeValue);
                xScale.Res = 0;

                //Remember the actual Range
                dataSetCollection.ActiveDataSet.DataSetProperties.XScaleActualRangeMin = dblMinTimeValue;
                dataSetCollection.ActiveDataSet.DataSetProperties.XScaleActualRangeMax = dblMaxTimeValue;

                this.trendControl.FormatXScale(xScale);
            }
        }

        private void SetZoomScaleLimits(IDataSet dataSet)
        {
            if (dataSet.IsScaleTypeTime)
            {
                SetTrendViewerTimeBase(dataSet);
            }
        }

        /// <summary>
        /// Gets the maximum time appeared on the recorded value amongst all channels in the dataset
        /// </summary>
        /// <param name="dataSet">Represents DataSet containing the channel</param>
        /// <param name="dblMaxTimeValue">Out value containing maximum time value</param>
        /// <returns></returns>
        private static bool GetMaxTimeRecorded(IDataSet dataSet, out double dblMaxTimeValue)
        {
            // Uses each channel's last point as its latest time. For example, channels ending at
            // 45001.5 and 45001.7 give 45001.7. Returns false when no channel has points, leaving
            // the value 0.
            dblMaxTimeValue = 0;
            bool dataPresent = false;

            if (dataSet.Channels.Count > 0)
            {
                foreach (IChannel channel in dataSet.Channels.ToList())
                {
                    if (channel.HasCurvePoints)
                    {
                        dataPresent = true;
                        double maxXTime = Convert.ToDouble(channel.CurvePointCollection[channel.CurvePointCollection.Count - 1].ValueX, CultureInfo.InvariantCulture);
                        if (dblMaxTimeValue < maxXTime)
                        {
                            dblMaxTimeValue = maxXTime;
                        }
                    }
                }
            }
            return dataPresent;
        }

        /// <summary>
        /// Gets the minimum time appeared on the recorded value amongst all channels in the dataset
        /// </summary>
        /// <param name="dataSet">Represents DataSet containing the channel</param>
        /// <param name="dblMinTimeValue">Out value containing minimum time value</param>
        /// <returns></returns>
        private static bool GetMinTimeRecorded(IDataSet dataSet, out double dblMinTimeValue)
        {
            dblMinTimeValue = double.MaxValue;
            bool dataPresent = false;

            if (dataSet.Channels.Count > 0)
            {
                foreach (IChannel channel in dataSet.Channels.ToList())
                {
                    if (channel.HasCurvePoints)
                    {
                        dataPresent = true;
                        double minZTime = Convert.ToDouble(channel.CurvePointCollection[0].ValueX,
                                          CultureInfo.InvariantCulture);
                        if (minZTime < dblMinTimeValue)
                        {
                            dblMinTimeValue = minZTime;
                        }
                    }
                }
            }
            return dataPresent;
        }
        /// <summary>
        /// Method that provides feature to pause the trendcontrol view
        /// </summary>
        /// <param name="pause">If true, trend is paused, else resumed</param>
        private void Pause(bool pause)
        {
            // Pausing remembers the visible window, stops follow mode, enables zoom and marks the
            // grid and dataset paused. Resuming restores the remembered window through
            // tsZoom_Click and restarts follow mode unless the window ends in the future. The
            // first resume after a file load discards the remembered window.
            var xScale = this.trendControl.GetXScale(1);

            if (pause)
            {
                this.rangeMinRemember = xScale.Range.ActualMin;
                this.rangeMaxRemember = xScale.Range.ActualMax;

                //Deactivate AutoMode and FollowMode
                xScale.AutoFollowMode = false;
                xScale.FollowMode = false;

                //Enable zoom button in pause mode
                this.tsZoom.Enabled = true;

                // Set channel control to pause state
                this.channelControl.IsInPausedState = true;

                // Set pause mode
                this.dataSetCollection.OnlineDataSet.InPausedMode = true;
            }
            else
            {
                // The remembered window belongs to loaded file data, so it is discarded before
                // tsZoom_Click would restore it.
                if (this.isLoadedFromFile)
                {
                    this.isLoadedFromFile = false;
                    this.rangeMaxRemember = this.rangeMinRemember = double.NaN; // Unzoom
                }

                //Value has to be set by internal method to avoid the opening of the fullscreen-dialog
                this.tsZoom_Click(null, null);

                //Activate AutoMode and FollowMode
                xScale.AutoFollowMode = true;
                // Follow mode stays off when the window already ends after the current time.
                if (this.IsUserAheadOfTime())
                {
                    xScale.FollowMode = false;
                }
                else
                {
                    xScale.FollowMode = true;
                }

                // Deactivate channel control to pause state
                this.channelControl.IsInPausedState = false;
                // Set pause mode
                this.dataSetCollection.OnlineDataSet.InPausedMode = false;
            }
        }

        /// <summary>
        /// Shows play and pause button based on mode
        /// </summary>
        /// <param name="show">True: PlayButton on column, False: PauseButton</param>
        private void ShowPlayButton(bool show)
        {
            // true shows the start icon and the play tooltip; false shows the hold icon and the
            // pause tooltip.
            if (show)
            {
                this.tsPlay.Image = Icons_32x32.ic_enable_start_32x32;
                this.tsPlay.ToolTipText = this.resources.GetString("tsPlay.ToolTipText");
            }
            else
            {
                this.tsPlay.Image = Icons_32x32.ic_hold_32x32;
                this.tsPlay.ToolTipText = this.resources.GetString("tsPlay.ToolTipText_Pause");
            }
        }

        /// <summary>
        /// Gets the text content of dataset for copying to clipboard
        /// </summary>
        private string GetActiveDataSetDataAsText
        {
            get
            {
                // Text block: the timing specification's clipboard text, then the date label with
                // today's date as day, abbreviated month and year, then the curve-data heading and
                // the channels' clipboard text, with line breaks between them.
                var sb = new StringBuilder(@"");
                sb.Append(((IClipboardData)dataSetCollection.ActiveDataSet.TimingSpecifications).GetClipboardData);
                sb.Append(Environment.NewLine);

                sb.Append(Strings.Date);
                sb.Append(DateTime.Now.Date.ToString("dd-MMM-yyyy", Engineering.CultureSettings.RegionalSettings));
                sb.Append(Environment.NewLine);
                sb.Append(Environment.NewLine);

                sb.Append(Strings.ClipboardCurveData);
                sb.Append(Environment.NewLine);
                sb.Append(((IClipboardData)dataSetCollection.ActiveDataSet.Channels).GetClipboardData);
                sb.Append(Environment.NewLine);

                return sb.ToString();
            }
        }

        /// <summary>
        /// Gets Bitmap of dataset for copying to clipboard
        /// </summary>
        private Bitmap GetDataSetDataAsImage
        {
            get
            {
                // The host renders the control to a bitmap; a null result is returned unchanged.
                Bitmap image = this.session.GetSystemService<IEngineerService>().GetGraphBitmap(this, false, false);
                if (image != null)
                {
                    Graphics graph = Graphics.FromImage(image);
                    graph.DrawImage(image, 0, 0, image.Width, image.Height);
                }
                return image;
            }
        }

        /// <summary>
        /// Views the comments associated with active dataset
        /// </summary>
        private void EditComments()
        {
            if (!(this.dataSetCollection.ActiveDataSet is OnlineDataSet))
            {
                return;
            }

            var editCommentDialog = new EditCommentDialog(this.dataSetCollection.ActiveDataSet);
            editCommentDialog.ShowDialog(session.GetSystemService<IEngineerService>().ParentForm);

            this.Update();
        }

        /// <summary>
        /// Sets the Xceed-License key.
        /// </summary>
        private static void SetXceedLicense()
        {
            //Xceed-License- key
            Xceed.Editors.Licenser.LicenseKey = "<XCEED_EDITORS_LICENSE_KEY>";
            Xceed.Grid.Licenser.LicenseKey = "<XCEED_GRID_LICENSE_KEY>";
        }

        /// <summary>
        /// Checks whether any channel are having some data
        /// </summary>
        /// <returns>Flag where True: Some channel are having some data, Else: False</returns>
        private bool ChannelHasData()
        {
            // True once any channel of the active dataset has curve points; false for an empty
            // dataset.
            bool dataPresent = false;

            foreach (IChannel channel in this.dataSetCollection.ActiveDataSet.Channels.ToList())
            {
                if (channel.HasCurvePoints)
                {
                    dataPresent = true;
                    break;
                }
            }
            return dataPresent;
        }

        /// <summary>
        /// Checks whether any channel is visible
        /// </summary>
        /// <returns>Flag where True: Some channel is visible, Else: False</returns>
        private bool AnyChannelVisible()
        {
            // True once any channel of the active dataset is visible; false for an empty dataset.
            bool anyChannelVisible = false;

            foreach (IChannel channel in this.dataSetCollection.ActiveDataSet.Channels.ToList())
            {
                if (channel.Visible)
                {
                    anyChannelVisible = true;
                    break;
                }
            }
            return anyChannelVisible;
        }

        /// <summary>
        /// Method that calls TrendPropreties and DrawingFeatures methods
        /// </summary>
        private void InitializeTrendControl()
        {
            //Set the autoscalegrid properties to false
            this.trendControl.AutoScaleGrid = false;
            // Replaces several InitializeComponent settings, for example turning AutoScaleGrid
            // off. Ten dashed aux lines are set from 0 in steps of 10. The red 2-pixel ruler
            // starts hidden until SetRulerVisible shows it.
            this.trendControl.AutoSize = false;
            this.trendControl.FixedFont = true;
            this.trendControl.TrendAuxLinesCount = 10;
            this.trendControl.TrendAuxLinesStart = 0;
            this.trendControl.TrendAuxLinesStep = 10;
            this.trendControl.TrendAuxLineStyle.Color = Color.LightGray;
            this.trendControl.TrendAuxLineStyle.Style = DashStyle.Dash;
            this.trendControl.Ruler.CustomStyle = true;
            this.trendControl.Ruler.LineStyle.Width = 2;
            this.trendControl.Ruler.LineStyle.Style = DashStyle.Solid;
            this.trendControl.Ruler.LineStyle.Color = Color.Red;
            this.trendControl.Ruler.ViewType = enumRulerStyle.RulerX; //Equal to LineStyle.Width = 2
            this.trendControl.Ruler.Visible = false;
            this.trendControl.Font = new Font(this.trendControl.Font.FontFamily, 9);
            // Records the starting width. SetMarkersVisible divides the current width by it, so a
            // chart twice as wide doubles the marker step.
            this.trendControl.GetExtendedProperties().InitialTrendWidth = this.trendControl.Width;

            // X comes first because InitializeYScale binds every curve to X scale 1. The arrows
            // need MaximumChannels from the session.
            this.InitializeXScale();
            this.InitializeYScale();
            this.InitializeRangeArrows();

            // Each subscription here is removed again in Dispose.
            this.trendControl.Resize += this.OnTrendControlResize;
            this.trendControl.RulerPosChanged += this.OnTrendControlRulerPosChanged;
            this.trendControl.PostDrawCurves += this.OnTrendControlPostDrawCurves;
            this.trendControl.MouseMove += this.OnTrendControlMouseMoveEvent;
            this.trendControl.YScActualRangeChanging += this.OnTrendControlYScActualRangeChanging;
            this.trendControl.YScActualRangeChanged += this.OnTrendControlYScActualRangeChanged;
            this.trendControl.XScActualRangeChanging += this.OnTrendControlXScActualRangeChanging;
            trendControl.Paint += OnTrendControlPaint;
        }

        /// <summary>
        /// Method that initializes the time scale properties of TrendControl.
        /// </summary>
        private void InitializeXScale()
        {
            // Disables X scale 0 and configures scale 1, the only X scale used anywhere. It shows
            // dates, allows interaction and starts with follow mode off until a measurement
            // starts.
            CTVXScale tempxscale = this.trendControl.GetXScale(0);
            tempxscale.Enabled = false;
            tempxscale.Visible = false;

            CTVXScale xScale = this.trendControl.GetXScale(1);
            xScale.LegendDateVisible = true;
            xScale.AutoFollowMode = false;
            xScale.FollowMode = false;
            xScale.Interactive = true;
            xScale.FollowModeButton = false;
            xScale.DataRangeEnabled = false;
            xScale.RangeMoveOnly = false;
            xScale.Position.SetPosition(enumScaleGroup.Independent, 0, 0, 100);
            xScale.Shared = false;
            xScale.AuxLine = enumAuxLineTyp.LineAuto;
            xScale.AuxStep = 2d;
            xScale.AuxLineStyle.Color = Color.LightGray;
            xScale.AuxLineStyle.Style = DashStyle.Dash;
            xScale.AuxLineStyle.Width = 1;
            xScale.Enabled = true;
            xScale.Visible = true;
        }

        /// <summary>
        /// Pairs each Y scale i with curve i and the single X scale, sets range -5..5, disables the
        /// scale and hides the curve ruler. Only scale 0 is enabled afterwards, as the default
        /// scale while no channel scale exists.
        /// </summary>
        private void InitializeYScale()
        {
            CTVXScale xScale = null;
            CTVYScale yScale = null;


            xScale = this.trendControl.GetXScale(1); // One and only x-scale-object

            //Set properties for all YScales
            for (short i = 0, iLoopTo = this.trendControl.YScales; i < iLoopTo; i++)
            {
                yScale = this.trendControl.GetYScale(i);
                yScale.Text = string.Empty;
                yScale.MainGrid = 0d;
                yScale.SecGrid = 0;
                yScale.DivGrid = 0;

                yScale.DataRangeEnabled = true;
                yScale.Enabled = false;
                yScale.Interactive = true;
                yScale.RangeMoveOnly = false;
                yScale.Range.Min = -5d;
                yScale.Range.Max = 5d;
                yScale.Range.ActualMin = -5d;
                yScale.Range.ActualMax = 5d;
                yScale.Range.DataMin = -5d;
                yScale.Range.DataMax = 5d;

                var tempCurve = this.trendControl.GetCurve(i);
                tempCurve.YScale = yScale;
                tempCurve.XScale = xScale;
                tempCurve.Ruler.ViewType = enumRulerStyle.RulerNone;
                tempCurve.Ruler.Visible = false;

                tempCurve.RulerViewSync = true;
            }
            yScale = this.trendControl.GetYScale(0);
            yScale.Enabled = true;
        }

        /// <summary>
        /// Initialize range arrows
        /// </summary>
        private void InitializeRangeArrows()
        {
            // Creates four 20×20 arrow boxes per channel number: up and down in sidePane, one up
            // in topPane and one down in bottomPane. The same name is used in different panels, so
            // each lookup goes through the panel it targets.
            int maxChannels = session.GetSystemService<IDeviceOperations>().MaximumChannels;

            PictureBox pictureBoxTop = null;
            PictureBox pictureBoxBottom = null;

            PictureBox pictureBoxSideBottom = null;
            PictureBox pictureBoxSideTop = null;

            //Initialize arrows containers
            for (int i = 1; i <= maxChannels; i++)
            {
                //Create arrows picturebox
                pictureBoxSideTop = new PictureBox();
                // Names look like "pBoxUp3" or "pBoxDown3". Lookups build the name from the Y
                // scale's Index, which is the channel number because curve i is bound to scale i.
                pictureBoxSideTop.Name = "pBox" + RangeArrowDirection.Up.ToString() + i.ToString();
                pictureBoxSideTop.Size = new Size(20, 20);
                pictureBoxSideTop.Image = Resources.ArrowUp;
                pictureBoxSideTop.Visible = false;
                this.sidePane.Controls.Add(pictureBoxSideTop);

                pictureBoxSideBottom = new PictureBox();
                pictureBoxSideBottom.Name = "pBox" + RangeArrowDirection.Down.ToString() + i.ToString();
                pictureBoxSideBottom.Size = new Size(20, 20);
                pictureBoxSideBottom.Image = Resources.ArrowDown;
                pictureBoxSideBottom.Visible = false;
                this.sidePane.Controls.Add(pictureBoxSideBottom);

                pictureBoxTop = new PictureBox();
                pictureBoxTop.Name = "pBox" + RangeArrowDirection.Up.ToString() + i.ToString();
                pictureBoxTop.Size = new Size(20, 20);
                pictureBoxTop.Image = Resources.ArrowUp;
                pictureBoxTop.Visible = true;
                this.topPane.Controls.Add(pictureBoxTop);

                pictureBoxBottom = new PictureBox();
                pictureBoxBottom.Name = "pBox" + RangeArrowDirection.Down.ToString() + i.ToString();
                pictureBoxBottom.Size = new Size(20, 20);
                pictureBoxBottom.Image = Resources.ArrowDown;
                pictureBoxBottom.Visible = true;
                this.bottomPane.Controls.Add(pictureBoxBottom);
            }
        }

        /// <summary>
        /// Corrects the YScale, as well as X- and Y Scale position of Trend-object
        /// </summary>
        /// <param name="viewCompressedMode">Status of Scale-Mode</param>
        private void View(bool viewCompressedMode)
        {
            //If we are not in right thread context; get out of here. Serious performance issue.
            if (this.InvokeRequired)
            {
                // Re-enters on the UI thread and returns, so the layout is never done off that
                // thread.
                this.Invoke(new Action<bool>(this.View), new object[] { viewCompressedMode });
                return;
            }

            // Get X-, Y-, Y-Scale
            CTVXScale xScale = null;
            CTVYScale yScale = null;
            TrendYScale trendYScale = null;
            CTVYScale yScale2 = null;

            double space = 100d;
            double height = 10d;

            xScale = this.trendControl.GetXScale(1); // One and only x-scale-object
            yScale = this.trendControl.GetYScale(0);

            //Temporary counter for y-scale-position index setup
            short tmpCol = 0;

            // Rebinds every curve to its own scale and puts each scale in its own column as a
            // starting point. In manual mode the ranges are reset to -5..5.
            for (short i = 0, iLoopTo = this.trendControl.YScales; i < iLoopTo; i++)
            {
                yScale2 = this.trendControl.GetYScale(i);
                //TrendViewer's curve associated to the yScale2
                var curve = this.trendControl.GetCurve(i);
                curve.YScale = yScale2;
                curve.XScale = xScale;

                if (!this.isAutoScale)
                {
                    yScale2.Range.Min = -5d;
                    yScale2.Range.Max = 5d;
                    yScale2.Range.DataMin = -5d;
                    yScale2.Range.DataMax = 5d;
                    yScale2.Range.ActualMin = -5d;
                    yScale2.Range.ActualMax = 5d;
                }

                yScale2.Position.SetPosition(enumScaleGroup.DependedRow, tmpCol, 0, 100d);

                tmpCol++;
            }

            //Set curve properties
            SetCurveProperties();

            // With no linear scale, default scale 0 takes the full frame. It is visible only when
            // there are no binary scales either.
            if (this.trendControl.GetTrendScaleCollection().Count.LinearScale == 0)
            {
                yScale.Enabled = true;

                if (this.trendControl.GetTrendScaleCollection().Count.BinaryScale == 0)
                {
                    yScale.Visible = true;
                }
                else
                {
                    yScale.Visible = false;
                }

                yScale.Position.SetPosition(enumScaleGroup.DependedColumn, 0, 0, space);
            }

            else
            {
                yScale.Enabled = false;
            }

            // In auto mode the layout depends on compressed or side-by-side view and on the number
            // of linear and binary scales. In manual mode both view toggles are disabled.
            if (this.isAutoScale)
            {
                //Set the default view correctly
                if (this.trendControl.GetTrendScaleCollection().Count.LinearScale < 2)
                {
                    // Compressed view is impossible with fewer than two linear scales. View
                    // records that and switches to side-by-side through OnAutoscaleClick, which
                    // calls View again, so this call returns.
                    if (viewCompressedMode)
                    {
                        this.revertToOriginalMode = true;
                        this.OnAutoscaleClick(this, null);
                        return;
                    }
                }
                else
                {
                    if (this.revertToOriginalMode)
                    {
                        this.revertToOriginalMode = false;
                        this.OnAutoscaleClick(this, null);
                        return;
                    }
                }

                // The compressed-view toggle is only useful with two or more linear scales; the
                // label toggle needs at least one scale.
                if (this.trendControl.GetTrendScaleCollection().Count.LinearScale < 2)
                {
                    this.tsView.Enabled = false;
                }
                else
                {
                    this.tsView.Enabled = true;
                }

                if (this.trendControl.GetTrendScaleCollection().Count.ToValue() > 0)
                {
                    this.tsYScaleLabel.Enabled = true;
                }
                else
                {
                    this.tsYScaleLabel.Enabled = false;
                }

                // Reduce to space of histogram curves ( BinaryScale)
                space -= (this.trendControl.GetTrendScaleCollection().Count.BinaryScale * height);

                // Each binary scale takes 10% and the linear scales share the rest. For example, 2
                // binary and 2 linear scales give 100 - 20 = 80, so each linear frame gets 40. The
                // first loop assigns rows in collection order and the second assigns heights.
                if (viewCompressedMode)
                {
                    //Set y-scale-wide
                    if (this.trendControl.GetTrendScaleCollection().Count.LinearScale > 0)
                    {
                        space /= this.trendControl.GetTrendScaleCollection().Count.LinearScale;
                    }

                    //Set y-scale-modus
                    short cnt = 0;
                    // Without linear scales, the channel scales start at row 1, leaving row 0 to
                    // default scale 0.
                    if (this.trendControl.GetTrendScaleCollection().Count.LinearScale == 0)
                    {
                        //Currently there is no scale with r-curves inside, default to interval 0
                        cnt++;
                    }

                    //First FramePos
                    for (short i = 1; i <= this.trendControl.GetTrendScaleCollection().Count; i++)
                    {
                        trendYScale = this.trendControl.GetTrendScaleCollection()[i];

                        // Histogram curves, use fixed value
                        if (trendYScale.IsBinaryScale)
                        {
                            trendYScale.AssociatedYScale.Position.SetPosition(enumScaleGroup.DependedColumn, 0, cnt, 10d);
                        }
                        else
                        {
                            trendYScale.AssociatedYScale.Position.SetPosition(enumScaleGroup.DependedColumn, 0, cnt, space);
                        }

                        cnt++;
                    }

                    // Default scale 0 keeps its row and gets the shared height when no linear
                    // scale exists.
                    if (this.trendControl.GetTrendScaleCollection().Count.LinearScale == 0)
                    {
                        yScale.Position.SetPosition(enumScaleGroup.DependedColumn, 0, yScale.Position.Row, space);
                    }

                    //Then FrameSize
                    for (short i = 1; i <= this.trendControl.GetTrendScaleCollection().Count; i++)
                    {
                        //Check if binary
                        trendYScale = this.trendControl.GetTrendScaleCollection()[i];
                        if (trendYScale.IsBinaryScale)
                        {
                            trendYScale.AssociatedYScale.Position.SetPosition(enumScaleGroup.DependedColumn, 0, trendYScale.AssociatedYScale.Position.Row, height);
                        }
                        else
                        {
                            trendYScale.AssociatedYScale.Position.SetPosition(enumScaleGroup.DependedColumn, 0, trendYScale.AssociatedYScale.Position.Row, space);
                        }
                    }
                }
                else
                {
                    // Side-by-side: each linear scale gets its own column at row 0 with the
                    // remaining height, and each binary scale stacks below in rows 1, 2, … of the
                    // last linear scale's column at height 10. For example, 1 binary and 2 linear
                    // scales give linear frames of 90 and a binary frame of 10.
                    short cnt = 0;
                    TrendYScale referenceScale = null;
                    //First count all linear scales
                    for (short i = 1; i <= this.trendControl.GetTrendScaleCollection().Count; i++)
                    {
                        trendYScale = this.trendControl.GetTrendScaleCollection()[i];
                        if (!trendYScale.IsBinaryScale)
                        {
                            trendYScale.AssociatedYScale.Position.SetPosition(enumScaleGroup.DependedColumn, cnt, 0, space);
                            referenceScale = trendYScale;
                            cnt++;
                        }
                    }

                    //Then count all binary scales
                    short tmpRow = 1;
                    for (short i = 1; i <= this.trendControl.GetTrendScaleCollection().Count; i++)
                    {
                        trendYScale = this.trendControl.GetTrendScaleCollection()[i];
                        if (trendYScale.IsBinaryScale)
                        {
                            if (this.trendControl.GetTrendScaleCollection().Count.LinearScale > 0)
                            {
                                trendYScale.AssociatedYScale.Position.SetPosition(enumScaleGroup.DependedColumn, referenceScale.AssociatedYScale.Position.Col, tmpRow, height);
                            }
                            else
                            {
                                trendYScale.AssociatedYScale.Position.SetPosition(enumScaleGroup.DependedColumn, 0, tmpRow, height);
                            }
                            tmpRow++;
                        }
                    }

                    // With binary scales and several linear columns, every other linear column
                    // gets an enabled but hidden filler scale of height 100 - space in row 1, so
                    // all columns end at the same height. Fillers are taken from the highest Y
                    // scale index downwards. For example, 1 binary and 3 linear scales use scales
                    // 9 and 8 as 10% fillers.
                    if (this.trendControl.GetTrendScaleCollection().Count.BinaryScale > 0 &&
                        this.trendControl.GetTrendScaleCollection().Count.LinearScale > 1)
                    {
                        //Enable/Disable of dummy-frame
                        short active = (short)(this.trendControl.YScales - 1);

                        for (short i = 1; i <= this.trendControl.GetTrendScaleCollection().Count; i++)
                        {
                            trendYScale = this.trendControl.GetTrendScaleCollection()[i];

                            if (!trendYScale.IsBinaryScale && !trendYScale.Equals(referenceScale))
                            {
                                yScale2 = this.trendControl.GetYScale(active);
                                yScale2.Enabled = true;
                                yScale2.Visible = false;

                                //Frameheight
                                yScale2.Position.SetPosition(enumScaleGroup.DependedColumn, trendYScale.AssociatedYScale.Position.Col, 1, 100d - space);
                                active--;
                            }
                        }
                    }

                    if (this.trendControl.GetTrendScaleCollection().Count.LinearScale == 0)
                    {
                        yScale.Position.SetPosition(enumScaleGroup.DependedColumn, 0, yScale.Position.Row, space);
                    }

                    for (short i = 1; i <= this.trendControl.GetTrendScaleCollection().Count; i++)
                    {
                        trendYScale = this.trendControl.GetTrendScaleCollection()[i];
                        if (!trendYScale.IsBinaryScale)
                        {
                            trendYScale.AssociatedYScale.Position.SetPosition(enumScaleGroup.DependedColumn, trendYScale.AssociatedYScale.Position.Col,
                                                                              trendYScale.AssociatedYScale.Position.Row, space);
                        }
                    }

                    for (short i = 1; i <= this.trendControl.GetTrendScaleCollection().Count; i++)
                    {
                        trendYScale = this.trendControl.GetTrendScaleCollection()[i];
                        if (trendYScale.IsBinaryScale)
                        {
                            trendYScale.AssociatedYScale.Position.SetPosition(enumScaleGroup.DependedColumn, trendYScale.AssociatedYScale.Position.Col,
                                                                              trendYScale.AssociatedYScale.Position.Row, height);
                        }
                    }
                }
            }
            else
            {
                // In manual mode all curves share scale 0, so neither view toggle applies.
                this.tsView.Enabled = false;
                this.tsYScaleLabel.Enabled = false;
            }

            //Reset the arrow containers
            this.ResetArrowContainers();

            //Set scale interaction
            this.SetScaleInteraction();

            //Correct settings of defaul axis
            if (this.isAutoScale)
            {
                // Ranges are set after the layout, because the pixel padding in ViewScaleRange
                // depends on each frame's size.
                this.ViewScaleRange();
            }
            else
            {
                this.ViewManualScaleRange();
            }

            // Enforce output to re-validate XScale within memory(synchronise with GUI-Values)
            this.trendControl.FormatXScale(xScale);

            this.SetMarkersVisible();

            //Just set the ruler at logical position
            this.SetRulerVisible();

            // Arrow placement waits for the next paint, when the new frames have pixel positions.
            InvokeReqPostPaint.ArrowPosition = true;
        }

        /// <summary>
        /// Clears the scale collection and registers every enabled curve that has a channel. Binary
        /// channels become filled histograms from y=0; other channels become averaged curves with
        /// envelope threshold 2000. In auto mode AddYScale assigns a scale per channel; in manual
        /// mode every curve is put on scale 0 at full height. Arrows are recoloured to each curve's
        /// scale colour.
        /// </summary>
        private void SetCurveProperties()
        {
            CTVCurve curve;
            CTVStateStyle stateStyle;
            short i;

            //Clean trendscaleobjects, if any
            for (i = 0; i < this.trendControl.YScales; i++)
            {
                CTVYScale yScale2 = this.trendControl.GetYScale(i);
                yScale2.Text = string.Empty;
                yScale2.Enabled = false;
            }
            this.trendControl.GetTrendScaleCollection().Clear();

            bool b_flag, b_ForeFlag;
            int iLoopTo1;
            if (this.isAutoScale)
            {
                b_flag = true;
                b_ForeFlag = false;
                iLoopTo1 = this.session.GetSystemService<IDeviceOperations>().MaximumChannels;
                for (i = 1; i <= iLoopTo1; i++)
                {
                    curve = this.trendControl.GetCurve((short)i);
                    if (curve.Enabled)
                    {
                        IChannel channel = this.dataSetCollection.ActiveDataSet.Channels.GetChannel(i);
                        if (channel != null)
                        {
                            curve.Visible = true;
                            curve.LineStyle.Color = channel.CurveColor;
                            curve.YScale.ForeColor = channel.CurveColor;
                            curve.LineStyle.Style = DashStyle.Solid;
                            curve.LineStyle.Width = 1;

                            // One state style, state 1, drawn with a transparent line.
                            curve.StateStylesCount = 1;

                            stateStyle = curve.GetStateStyle(0);
                            stateStyle.State = 1;
                            stateStyle.LineStyle.Color = Color.Transparent;
                            curve.SetStateStyle(0, stateStyle);

                            // Set data
                            if (Utility.IsBinaryChannel(channel))
                            {
                                // Set curve type to show as histogram
                                curve.Average = false;
                                curve.Envelope = false;
                                curve.TypeTrendCurve = enumCurveTypes.CurveHistogramm;

                                // Set binary colors
                                curve.FloodStyle = CCurveData.enumFloodStyle.FromYValue;
                                curve.FloodYValue = 0;
                                curve.FillStyle.HatchStyle = HatchStyle.Vertical;
                                curve.FillStyle.Color = channel.CurveColor;
                                curve.FillStyle.Solid = true;

                                // Associate the scale with channel, and add curve to collection
                                b_flag = this.trendControl.GetTrendScaleCollection().AddYScale(curve, channel, this.IsPlottingOn(), this.viewYScaleLabel);
                            }
                            else
                            {
                                curve.TypeTrendCurve = enumCurveTypes.CurveAverage;
                                curve.Envelope = true;
                                curve.EnvelopeThreshold = 2000;
                                curve.FillStyle.HatchStyle = HatchStyle.Percent10;
                                curve.FillStyle.Color = channel.CurveColor;
                                curve.FillStyle.Solid = false;
                                curve.FloodStyle = CCurveData.enumFloodStyle.FromMinimum;

                                // Associate the scale with channel, and add curve to collection
                                b_flag = this.trendControl.GetTrendScaleCollection().AddYScale(curve, channel, this.IsPlottingOn(), this.viewYScaleLabel);
                            }

                            // A true result from AddYScale enables the curve's scale. A false
                            // result overrides the scale's text colour: black for the first such
                            // curve; for later ones, brown or black depending on the first scale's
                            // channels.
                            if (b_flag)
                            {
                                curve.YScale.Enabled = true;
                            }
                            else
                            {
                                int yAx = this.trendControl.GetTrendScaleCollection().Count.LinearScale;

                                // Only 2. axis gets color
                                if (!b_ForeFlag)
                                {
                                    curve.YScale.ForeColor = Color.Black;
                                    b_ForeFlag = true;
                                }
                                else if (yAx >= 2 && this.trendControl.GetTrendScaleCollection()[1].AssociatedChannels.Count == 2)
                                {
                                    if (this.trendControl.GetTrendScaleCollection()[1].AssociatedChannels[1].ChannelNumber != 4)
                                    {
                                        //2.Right axis becomes brown
                                        curve.YScale.ForeColor = Color.Brown;
                                    }
                                    else
                                    {
                                        //3.Right axis becomes brown and 2.right black
                                        curve.YScale.ForeColor = Color.Black;
                                        this.trendControl.GetCurve(2).YScale.ForeColor = Color.Brown;
                                    }
                                }
                            }
                            SetArrowColor(curve.YScale);
                        }
                    }
                }
            }
            else
            {
                // Manual mode uses only scale 0, black, spanning the whole height.
                var yScale = this.trendControl.GetYScale(0);
                yScale.ForeColor = Color.Black;
                yScale.Enabled = true;
                yScale.Position.SetPosition(enumScaleGroup.DependedColumn, 0, 0, 100d);
                int iLoopTo3 = this.session.GetSystemService<IDeviceOperations>().MaximumChannels;
                for (i = 1; i <= iLoopTo3; i++)
                {
                    curve = this.trendControl.GetCurve(i);

                    if (curve.Enabled)
                    {
                        IChannel channel = this.dataSetCollection.ActiveDataSet.Channels.GetChannel(i);
                        if (channel != null)
                        {
                            curve.Visible = true;
                            curve.LineStyle.Color = channel.CurveColor;
                            curve.YScale = yScale;
                            curve.LineStyle.Style = DashStyle.Solid;
                            curve.LineStyle.Width = 1;

                            curve.StateStylesCount = 1;

                            stateStyle = curve.GetStateStyle(0);
                            stateStyle.State = 1;
                            stateStyle.LineStyle.Color = Color.Transparent;
                            curve.SetStateStyle(0, stateStyle);

                            // Set data
                            if (Utility.IsBinaryChannel(channel))
                            {
                                // Set curve type to show as histogram
                                curve.Average = false;
                                curve.Envelope = false;
                                curve.TypeTrendCurve = enumCurveTypes.CurveHistogramm;

                                // Set binary colors
                                curve.FloodStyle = CCurveData.enumFloodStyle.FromYValue;
                                curve.FloodYValue = 0;
                                curve.FillStyle.HatchStyle = HatchStyle.Vertical;
                                curve.FillStyle.Color = channel.CurveColor;
                                curve.FillStyle.Solid = true;
                            }
                            else
                            {
                                curve.TypeTrendCurve = enumCurveTypes.CurveAverage;
                                curve.Envelope = true;
                                curve.EnvelopeThreshold = 2000;
                                curve.FillStyle.HatchStyle = HatchStyle.Percent10;
                                curve.FillStyle.Color = channel.CurveColor;
                                curve.FillStyle.Solid = false;
                                curve.FloodStyle = CCurveData.enumFloodStyle.FromMinimum;
                            }
                            SetArrowColor(curve.YScale);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Sets the manual scale
        /// </summary>
        private void ViewManualScaleRange()
        {
            // Puts default scale 0, when enabled, and every channel scale at -5..5 for all limits.
            // The data range is written with DataRangeEnabled off and switched back on afterwards,
            // the same order used wherever data limits are set.
            CTVYScale yScale = this.trendControl.GetYScale(0);

            //Individual manual scale
            if (yScale.Enabled)
            {
                yScale.Range.Min = -5d;
                yScale.Range.Max = 5d;
                yScale.Range.ActualMin = -5d;
                yScale.Range.ActualMax = 5d;
                //1.Set the DataRange-Thresholds
                yScale.DataRangeEnabled = false;
                yScale.Range.DataMin = -5d;
                yScale.Range.DataMax = 5d;
                //2.Set the DataRange-Thresholds
                yScale.DataRangeEnabled = true;

                //Set formatting to Scale-Ranges
                this.trendControl.FormatYScale(yScale, false);
            }

            //All manual scales
            foreach (var yScale1 in this.trendControl.GetTrendScaleCollection())
            {
                yScale = yScale1.AssociatedYScale;
                yScale.Range.Min = -5d;
                yScale.Range.Max = 5d;
                yScale.Range.ActualMin = -5d;
                yScale.Range.ActualMax = 5d;
                //1.Set the DataRange-Thresholds
                yScale.DataRangeEnabled = false;
                yScale.Range.DataMin = -5d;
                yScale.Range.DataMax = 5d;
                //2.Set the DataRange-Thresholds
                yScale.DataRangeEnabled = true;

                //Set formatting to Scale-Ranges
                this.trendControl.FormatYScale(yScale, false);
            }
        }
        /// <summary>
        /// Fits every channel scale to its data; the flag and the update lock are cleared in
        /// finally. Example with data 0..100, a trend window 400 px high and a 100% frame, and
        /// RangeMin/RangeMax 0..100: 10 px padding is 2.5, so the visible range is -2.5..102.5.
        /// Adding 2 px padding over that span, 0.525, gives outer limits -3.025..103.025.
        /// </summary>
        private void ViewScaleRange()
        {
            try
            {
                //Set appropriate flag
                this.isYScaleRangeChangingInternally = true;

                this.trendControl.LockUpdate = true;

                //== Evaluate dataset range and try to evolve a logical Scale-Range. Based on units, scale infrastructure
                CTVXScale xScale = this.trendControl.GetXScale(1);
                CTVYScale yScaleDefault = this.trendControl.GetYScale(0);
                // When enabled, meaning no linear channel scale exists, default scale 0 shows
                // 0..100 with outer limits -1..101.
                if (yScaleDefault.Enabled)
                {
                    yScaleDefault.Range.ActualMin = 0d;
                    yScaleDefault.Range.ActualMax = 100d;
                    //1.Set the DataRange-Thresholds
                    yScaleDefault.DataRangeEnabled = false;
                    yScaleDefault.Range.DataMin = 0d;
                    yScaleDefault.Range.DataMax = 0d;
                    //2.Set the DataRange-Thresholds
                    yScaleDefault.DataRangeEnabled = true;

                    //Two percent of the whole scaling
                    yScaleDefault.Range.Min = -1d;
                    yScaleDefault.Range.Max = 101d;

                    //Set formatting to Scale-Ranges
                    this.trendControl.FormatYScale(yScaleDefault, false);
                }

                double chMax = 0d;
                double chMin = 0d;

                double dataMax = 0d;
                double dataMin = 0d;
                double rangeMax = 0d;
                double rangeMin = 0d;
                double dataWhole = 0d;
                double pxMax = 0d;
                double pxMin = 0d;
                double res = 0d;
                double ddiff = 0d;
                foreach (var yScale in this.trendControl.GetTrendScaleCollection())
                {

                    //Assemble essential scale data
                    var ch = yScale.AssociatedYScale;

                    chMax = yScale.RangeMax;
                    chMin = yScale.RangeMin;

                    //== Set resolution to display min.scale-range 100mv (display-resolution of MOMCO/VISO)
                    res = (1 / Math.Pow(10, yScale.DefaultAfterComma - 1));

                    // Binary scales always show -0.19..1.19 within -0.2..1.2 at resolution 1,
                    // whatever the data.
                    if (yScale.IsBinaryScale)
                    {
                        //== For BinaryScale  (digital content)
                        //1a.Set the DataRange-Thresholds
                        ch.DataRangeEnabled = false;
                        ch.Range.DataMin = 0d;
                        ch.Range.DataMax = 1d;
                        //2a.Set the DataRange-Thresholds
                        ch.DataRangeEnabled = true;

                        //Set the fix range
                        ch.Range.ActualMin = -0.19d;
                        ch.Range.ActualMax = 1.19d;

                        //Set two percent of the whole scaling
                        ch.Range.Min = -0.2d;
                        ch.Range.Max = 1.2d;

                        // Set fix resolution for log-porition
                        ch.Res = 1d;

                        //Set formatting to Scale-Ranges
                        this.trendControl.FormatYScale(ch, true);
                    }
                    else
                    {
                        //== For all other channels                                                
                        dataMax = yScale.DataRangeMax;
                        dataMin = yScale.DataRangeMin;

                        // A flat signal, with equal data min and max, falls back to the scale's
                        // own range so the window never has zero height.
                        if (dataMax == dataMin)
                        {
                            rangeMax = chMax;
                            rangeMin = chMin;
                        }
                        else
                        {
                            rangeMax = dataMax;
                            rangeMin = dataMin;
                        }

                        // The padding is applied only when neither padded bound overflows to
                        // infinity.
                        pxMax = GetRangeByPixel(10, rangeMax, rangeMin, yScale.AssociatedYScale.Position.Size);
                        double tempRangeMax = rangeMax;
                        double tempRangeMin = rangeMin;
                        if (!(double.IsInfinity(rangeMax + pxMax)) && !(double.IsInfinity(rangeMin - pxMax)))
                        {
                            rangeMax += pxMax;
                            rangeMin -= pxMax;
                        }

                        // planeMax and planeMin are the extreme values over the scale's range, the
                        // padded and raw data and the scale's current limits; dataWhole is 1% of
                        // their span.
                        var planeMax = Utility.GetMaxOrMinValueArray(true, chMax, rangeMax, dataMax, ch.Range.Max, ch.Range.ActualMax,
                                                                     ch.Range.DataMax);

                        var planeMin = Utility.GetMaxOrMinValueArray(false, chMin, rangeMin, dataMin, ch.Range.Min, ch.Range.ActualMin,
                                                                     ch.Range.DataMin);
                        dataWhole = double.IsInfinity(Math.Abs((planeMax - planeMin) / 100)) ? 0d : Math.Abs((planeMax - planeMin) / 100);

                        // Get maximum of leaving Boundaries
                        chMax = Utility.GetMaxOrMinValueArray(true, chMax, rangeMax, dataMax);
                        chMin = Utility.GetMaxOrMinValueArray(false, chMin, rangeMin, dataMin);

                        //2% of AxisHeight                        
                        pxMin = GetRangeByPixel(2, chMax, chMin, yScale.AssociatedYScale.Position.Size);
                        if (!(double.IsInfinity(chMax + pxMin)) && !(double.IsInfinity(chMin - pxMin)))
                        {
                            chMax += pxMin;
                            chMin -= pxMin;
                        }

                        //== Make calculated range persistent
                        //== set actual scale
                        ch.Res = 0d;
                        ch.Range.Min = double.IsInfinity(planeMin - dataWhole) ? planeMin : planeMin - dataWhole;
                        ch.Range.Max = double.IsInfinity(planeMax + dataWhole) ? planeMax : planeMax + dataWhole;

                        //1.Set the DataRange-Thresholds
                        ch.DataRangeEnabled = false;
                        ch.Range.DataMax = dataMax;
                        ch.Range.DataMin = dataMin;
                        //2.Set the DataRange-Thresholds
                        ch.DataRangeEnabled = true;

                        // If the padded span overflows, the unpadded bounds are used instead.
                        rangeMax = !(double.IsInfinity(rangeMax - rangeMin)) ? rangeMax : tempRangeMax;
                        rangeMin = !(double.IsInfinity(rangeMax - rangeMin)) ? rangeMin : tempRangeMin;

                        //Set the actual window coordinates
                        ch.Range.ActualMax = rangeMax;
                        ch.Range.ActualMin = rangeMin;

                        //Set 2 percent of scaling
                        ch.Range.Max = chMax;
                        ch.Range.Min = chMin;

                        //== set resolution to display min.scale-range 100mv (display-resolution of MOMCO/VISO)
                        ddiff = Math.Abs(rangeMax - rangeMin);
                        if (res > ddiff)
                        {
                            res = ddiff;
                            //==reduce by 1% of full range
                            res -= (res / 100);
                        }
                        ch.Res = res;

                        //Check for Curve average to show
                        foreach (var trendCurve in yScale.AssociatedCurves)
                        {
                            if (trendCurve.AssociatedChannel.CurvePointCollection.Count >= trendCurve.AssociatedCurve.EnvelopeThreshold)
                            {
                                //Correct average curve if necessary
                                SetAverageCurve(trendCurve, xScale.Range.ActualMax, xScale.Range.ActualMin);
                            }
                            else
                            {
                                trendCurve.AssociatedCurve.Average = false;
                            }
                        }

                        //== Set formatting to Scale-Ranges
                        this.trendControl.FormatYScale(ch, false);
                    }
                }

                //After XScale is written, backup XScale properties
                this.dataSetCollection.ActiveDataSet.DataSetProperties.XScaleActualRangeMax = xScale.Range.ActualMax;
                this.dataSetCollection.ActiveDataSet.DataSetProperties.XScaleActualRangeMin = xScale.Range.ActualMin;

                //Adjust the scale factor if required
                this.SetScaleWidthFactor();
            }
            finally
            {
                //Set appropriate flag
                this.isYScaleRangeChangingInternally = false;

                this.trendControl.LockUpdate = false;
            }
        }

        /// <summary>
        /// Calculates translation for desired pixel to fitrange-values
        /// </summary>
        /// <param name="pixel">Desiredpixel, for example 10 pixel</param>
        /// <param name="rangeMax">Max-Range</param>
        /// <param name="rangeMin">Min-Range</param>
        /// <param name="sizeInPercent">SizeInPercent</param>
        private double GetRangeByPixel(double pixel, double rangeMax, double rangeMin, double sizeInPercent)
        {
            //Get position size
            int trendWindowLeft = 0, trendWindowTop = 0, trendWindowWidth = 0, trendWindowHeight = 0;
            // Converts a pixel count into Y units. The frame height is the trend window height
            // times sizeInPercent / 100, and the result is span / frameHeight × pixel. For
            // example, height 400 at 50% gives a 200 px frame, so span 100 and 10 px give 5. A
            // zero window height falls back to the control height minus 60.
            this.trendControl.GetTrendWindow(ref trendWindowLeft, ref trendWindowTop, ref trendWindowWidth, ref trendWindowHeight);

            if (trendWindowHeight == 0)
            {
                trendWindowHeight = this.trendControl.Height - 60; // Default XScale height
            }

            // Set the YScaleRange by given pixel value if its relative to the actual trendwindowHeight
            double yScaleActualHeight = (trendWindowHeight * sizeInPercent) / 100;

            // To value and set
            return (Math.Abs(rangeMax - rangeMin) / yScaleActualHeight) * pixel;
        }

        /// <summary>
        /// Set scale interaction
        /// </summary>
        private void SetScaleInteraction()
        {
            // Binary scales are never interactive; linear scales are interactive only while no
            // live measurement is plotting.
            TrendYScale trendYScale = null;
            var trendScaleCollection = this.trendControl.GetTrendScaleCollection();

            for (short i = 1; i <= trendScaleCollection.Count; i++)
            {
                trendYScale = trendScaleCollection[i];

                if (trendYScale.IsBinaryScale)
                {
                    trendYScale.AssociatedYScale.Interactive = false;
                }
                else if (this.IsPlottingOn())
                {
                    trendYScale.AssociatedYScale.Interactive = false;
                }
                else
                {
                    trendYScale.AssociatedYScale.Interactive = true;
                }
            }
        }

        /// <summary>
        /// Finds the widest Y label text and widens the scale area when needed. Scales with
        /// MainGrid above MaxNonExponentialYValue use the grid format string. Others format
        /// ActualMin and ActualMax with DefaultAfterComma decimals in the regional format, so
        /// 1234.5 with 2 decimals gives "1234.50". The ratio is rounded to one decimal, the label
        /// term is added, and it is applied only above 1.1 and only when changed.
        /// </summary>
        private void SetScaleWidthFactor()
        {
            var stringActMax = string.Empty;
            var stringActMin = string.Empty;
            var stringGridTextMax = string.Empty;
            var stringMaximumText = string.Empty;

            //Get YScale with maxium length and use its gridstring for calculation
            foreach (TrendYScale trendYScale in this.trendControl.GetTrendScaleCollection())
            {
                if (!trendYScale.IsBinaryScale)
                {
                    if (trendYScale.AssociatedYScale.MainGrid > this.trendControl.GetExtendedProperties().MaxNonExponentialYValue)
                    {
                        stringGridTextMax = trendYScale.AssociatedYScale.GridTextFormat;
                    }
                    else
                    {
                        StringBuilder format = new StringBuilder("0.");
                        for (int i = 0; i < trendYScale.DefaultAfterComma; i++)
                        {
                            format.Append("0");
                        }

                        stringActMax = Math.Round(trendYScale.AssociatedYScale.Range.ActualMax, trendYScale.DefaultAfterComma).ToString(format.ToString(), Engineering.CultureSettings.RegionalSettings);
                        stringActMin = Math.Round(trendYScale.AssociatedYScale.Range.ActualMin, trendYScale.DefaultAfterComma).ToString(format.ToString(), Engineering.CultureSettings.RegionalSettings);
                        if (stringActMax.Length > stringActMin.Length)
                        {
                            stringGridTextMax = stringActMax;
                        }
                        else
                        {
                            stringGridTextMax = stringActMin;
                        }
                    }

                    if (stringGridTextMax.Length > stringMaximumText.Length)
                    {
                        stringMaximumText = stringGridTextMax;
                    }
                }
            }

            if (!string.IsNullOrEmpty(stringMaximumText))
            {
                var maxTextWidth = this.trendControl.CreateGraphics().MeasureString(stringMaximumText, this.trendControl.Font).Width;
                var currentScaleWidth = this.trendControl.GetExtendedProperties().ScaleBoundaryWidth + maxTextWidth;

                double labelFactor = 0.1;
                if (this.viewYScaleLabel)
                {
                    labelFactor = 0.3;
                }
                else
                {
                    labelFactor = 0.1;
                }

                // For example, a scale width of 60 against an initial width of 50 gives 1.2.
                // Adding 0.3 for visible labels makes 1.5, which exceeds 1.1 and is applied.
                var scaleRatio = Math.Round(currentScaleWidth / this.trendControl.GetExtendedProperties().InitialScaleWidth, 1, MidpointRounding.AwayFromZero) + labelFactor ;

                //Reposition ruler and arrows
                if (scaleRatio > 1.1 && scaleRatio != this.trendControl.ScaleWidthFactor)
                {
                    // A new width factor moves the trend window, so ruler and arrows are queued
                    // for repositioning at the next paint.
                    this.trendControl.ScaleWidthFactor = scaleRatio;
                    InvokeReqPostPaint.RulerPosition = true;
                    InvokeReqPostPaint.ArrowPosition = true;
                }
            }

        }

        /// <summary>
        /// Repositions the arrows containers based on the orientation and scaling.
        /// </summary>
        private void ResetArrowContainers()
        {
            // Hides all arrows and panes, then shows sidePane in compressed view or topPane and
            // bottomPane otherwise. The panes stay hidden when there is no linear scale. Layout is
            // suspended while this happens and resumed in finally.
            try
            {
                this.trendAndGridSplitContainer.Panel1.SuspendLayout();
                
                // Set all panels to invisible
                this.sidePane.Visible = false;
                this.topPane.Visible = false;
                this.bottomPane.Visible = false;

                //Set all arrows to invisible
                foreach (PictureBox arrow in this.sidePane.Controls)
                {
                    arrow.Visible = false;
                }

                foreach (PictureBox arrow in this.topPane.Controls)
                {
                    arrow.Visible = false;
                }

                foreach (PictureBox arrow in this.bottomPane.Controls)
                {
                    arrow.Visible = false;
                }

                //Set sidePane visible
                if (this.trendControl.GetTrendScaleCollection().Count.LinearScale > 0)
                {
                    if (this.viewCompressedScale)
                    {
                        this.sidePane.Visible = true;
                    }
                    else
                    {
                        this.topPane.Visible = true;
                        this.bottomPane.Visible = true;
                    }
                }
            }
            finally
            {
                this.trendAndGridSplitContainer.Panel1.ResumeLayout();
            }
        }

        /// <summary>
        /// Sets the position of arrow container.
        /// </summary>
        private void SetArrowPosition()
        {
            // Compressed view: walks the scales top to bottom. Each up arrow sits at the frame top
            // and each down arrow at the frame bottom minus its height. For example, window top
            // 30, height 400 and a 40% frame put the first up arrow at 30 and the first down arrow
            // at 30 + 160 - 20 = 170.
            int cntLinear = this.trendControl.GetTrendScaleCollection().Count.LinearScale;
            int cntBinary = this.trendControl.GetTrendScaleCollection().Count.BinaryScale;

            PictureBox pictureBoxTop = null;
            PictureBox pictureBoxBottom = null;

            if (cntLinear > 0)
            {
                TrendYScale tempScale = null;

                int trendWindowLeft = 0, trendWindowTop = 0, trendWindowWidth = 0, trendWindowHeight = 0;
                this.trendControl.GetTrendWindow(ref trendWindowLeft, ref trendWindowTop, ref trendWindowWidth, ref trendWindowHeight);

                if (this.viewCompressedScale)
                {
                    int col = 0; 
                    int row = 0;
                    int absRow = 0;
                    double size = 0;
                    int actSize = 0;
                    int cntRow = trendWindowTop;

                    for (short i = 1; i <= this.trendControl.GetTrendScaleCollection().Count; i++)
                    {
                        tempScale = this.trendControl.GetTrendScaleCollection()[i];

                        // Set arrow containers
                        pictureBoxTop = this.sidePane.Controls["pBox" + RangeArrowDirection.Up.ToString() + tempScale.AssociatedYScale.Index.ToString()] as PictureBox;
                        if (pictureBoxTop != null)
                        {
                            pictureBoxTop.Location = new Point(0, cntRow);
                        }

                        // Get next position
                        tempScale.AssociatedYScale.Position.GetPosition(ref col, ref row, ref absRow, ref size);

                        actSize = Convert.ToInt32((trendWindowHeight * size) / 100d);

                        cntRow += actSize;

                        pictureBoxBottom = this.sidePane.Controls["pBox" + RangeArrowDirection.Down.ToString() + tempScale.AssociatedYScale.Index.ToString()] as PictureBox;
                        if (pictureBoxBottom != null)
                        {
                            pictureBoxBottom.Location = new Point(0, cntRow - pictureBoxBottom.Height);
                        }
                    }
                }
                else
                {
                    int col = 0;
                    int row = 0;
                    // Side-by-side: each linear scale gets width / count, and its arrows sit half
                    // a slot in, minus the box width. For example, width 600 and 3 linear scales
                    // give 200-pixel slots and arrows at x = 80, 280 and 480. bottomPane moves up
                    // by a tenth of the window height per binary scale.
                    int availableHeight = trendWindowHeight / 10;
                    int scaleSize = trendWindowWidth / cntLinear;
                    row = this.topPane.Height + trendWindowTop;
                    row += trendWindowHeight + (int)Math.Ceiling(this.trendControl.ScaleWidthFactor);
                    row = row - (availableHeight * cntBinary);
                    row += 10;

                    this.bottomPane.Location = new Point(col, row);
                    this.bottomPane.Size = new Size(trendWindowWidth - (scaleSize/2), this.topPane.Height);

                    int position = 0;
                    for (short i = 1; i <= this.trendControl.GetTrendScaleCollection().Count; i++)
                    {
                        tempScale = this.trendControl.GetTrendScaleCollection()[i];

                        if (!tempScale.IsBinaryScale)
                        {
                            // Set arrow containers
                            pictureBoxTop = this.topPane.Controls["pBox" + RangeArrowDirection.Up.ToString() + tempScale.AssociatedYScale.Index.ToString()] as PictureBox;
                            if (pictureBoxTop != null)
                            {
                                col = position + (scaleSize / 2) - pictureBoxTop.Width;
                                row = this.topPane.Height - pictureBoxTop.Height;
                                pictureBoxTop.Location = new Point(col, row);
                            }

                            pictureBoxBottom = this.bottomPane.Controls["pBox" + RangeArrowDirection.Down.ToString() + tempScale.AssociatedYScale.Index.ToString()] as PictureBox;
                            if (pictureBoxBottom != null)
                            {
                                col = position + (scaleSize / 2) - pictureBoxTop.Width;
                                row = 0;
                                pictureBoxBottom.Location = new Point(col, row);
                            }

                            position += scaleSize;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets the range arrow color.
        /// </summary>
        /// <param name="yScale">Represents TrendViewer's CTVYScale</param>
        private void SetArrowColor(CTVYScale yScale)
        {
            // Paints every non-transparent pixel of the scale's four arrow bitmaps in the scale's
            // text colour, keeping the arrow shape. Boxes missing from a panel are skipped.
            if (yScale != null)
            {
                PictureBox pictureBox;
                string arrowName = "pBox" + RangeArrowDirection.Up.ToString() + yScale.Index.ToString();
                pictureBox = this.sidePane.Controls[arrowName] as PictureBox;
                if (pictureBox != null)
                {
                    Bitmap bitmap = pictureBox.Image as Bitmap;
                    if (bitmap != null)
                    {
                        for (int i = 0; i < bitmap.Width; i++)
                        {
                            for (int j = 0; j < bitmap.Height; j++)
                            {
                                if (bitmap.GetPixel(i, j).A != 0)
                                {
                                    bitmap.SetPixel(i, j, yScale.ForeColor);
                                }
                            }
                        }
                    }
                    pictureBox.Image = bitmap;
                }
                
                pictureBox = this.topPane.Controls[arrowName] as PictureBox;
                if (pictureBox != null)
                {
                    Bitmap bitmap = pictureBox.Image as Bitmap;
                    if (bitmap != null)
                    {
                        for (int i = 0; i < bitmap.Width; i++)
                        {
                            for (int j = 0; j < bitmap.Height; j++)
                            {
                                if (bitmap.GetPixel(i, j).A != 0)
                                {
                                    bitmap.SetPixel(i, j, yScale.ForeColor);
                                }
                            }
                        }
                    }
                    pictureBox.Image = bitmap;
                }

                arrowName = "pBox" + RangeArrowDirection.Down.ToString() + yScale.Index.ToString();
                pictureBox = this.sidePane.Controls[arrowName] as PictureBox;
                if (pictureBox != null)
                {
                    Bitmap bitmap = pictureBox.Image as Bitmap;
                    if (bitmap != null)
                    {
                        for (int i = 0; i < bitmap.Width; i++)
                        {
                            for (int j = 0; j < bitmap.Height; j++)
                            {
                                if (bitmap.GetPixel(i, j).A != 0)
                                {
                                    bitmap.SetPixel(i, j, yScale.ForeColor);
                                }
                            }
                        }
                    }
                    pictureBox.Image = bitmap;
                }

                pictureBox = this.bottomPane.Controls[arrowName] as PictureBox;
                if (pictureBox != null)
                {
                    Bitmap bitmap = pictureBox.Image as Bitmap;
                    if (bitmap != null)
                    {
                        for (int i = 0; i < bitmap.Width; i++)
                        {
                            for (int j = 0; j < bitmap.Height; j++)
                            {
                                if (bitmap.GetPixel(i, j).A != 0)
                                {
                                    bitmap.SetPixel(i, j, yScale.ForeColor);
                                }
                            }
                        }
                    }
                    pictureBox.Image = bitmap;
                }
            }
        }

        /// <summary>
        /// Shows/Hides arrows based on logical range of trend-curve
        /// 1. Sets Arrows Visible based on visible area of Scale-Range
        /// 2. Sets Arrow-Position, set position and size of arrows to be shown on the trend panel
        /// </summary>
        /// <param name="yScaleTrend">TrendScale</param>
        private void ShowArrows(TrendYScale yScaleTrend)
        {
            // Only for scales with curve points. The up arrow shows when data exceeds the visible
            // maximum and the down arrow when data falls below the visible minimum. For example,
            // data -3..12 in window 0..10 shows both.
            if (yScaleTrend != null && yScaleTrend.HasCurvePoints)
            {
                //== Set visibility of arrows in the trend control
                if (yScaleTrend.DataRangeMax > yScaleTrend.AssociatedYScale.Range.ActualMax)
                {
                    this.SetArrowVisible(yScaleTrend.AssociatedYScale.Index, RangeArrowDirection.Up, true);
                }
                else
                {
                    this.SetArrowVisible(yScaleTrend.AssociatedYScale.Index, RangeArrowDirection.Up, false);
                }

                if (yScaleTrend.DataRangeMin < yScaleTrend.AssociatedYScale.Range.ActualMin)
                {
                    this.SetArrowVisible(yScaleTrend.AssociatedYScale.Index, RangeArrowDirection.Down, true);
                }
                else
                {
                    this.SetArrowVisible(yScaleTrend.AssociatedYScale.Index, RangeArrowDirection.Down, false);
                }
            }
        }

        /// <summary>
        /// Method to set the visibility of scale arrow associated with certain direction
        /// </summary>
        /// <param name="scaleIndex"></param>
        /// <param name="direction"></param>
        /// <param name="visible"></param>
        private void SetArrowVisible(short scaleIndex, RangeArrowDirection direction, bool visible)
        {
            // Compressed view keeps both arrows in sidePane; otherwise up arrows live in topPane
            // and down arrows in bottomPane. All three panels are refreshed on each call.
            Panel panel = null;

            if (this.viewCompressedScale)
            {
                panel = this.sidePane;
            }
            else if (direction == RangeArrowDirection.Up)
            {
                panel = this.topPane;
            }
            else
            {
                panel = this.bottomPane;
            }

            PictureBox pictureBox;
            string arrowName = "pBox" + direction.ToString() + scaleIndex.ToString();
            pictureBox = panel.Controls[arrowName] as PictureBox;
            if (pictureBox != null)
            {
                if (pictureBox.Visible != visible)
                {
                    pictureBox.Visible = visible;
                }
            }
            this.sidePane.Refresh();
            this.topPane.Refresh();
            this.bottomPane.Refresh();
        }

        /// <summary>
        /// Sets the property of curve points visible in trend control
        /// </summary>
        /// <param name="forceVisible">If False, the markers are set to visible based on other parameters, else always visible</param>
        private void SetMarkersVisible(bool forceVisible=false)
        {
            // Markers are shown when forced or when no live measurement is plotting, and removed
            // otherwise. The step targets about one marker per twentieth of the visible window.
            // For example, 1000 points over 100 s is 10 points/s; a 200 s window gives 10 s
            // slices; at the starting width the step is 10 × 10 × 1 = 100.
            bool setVisible = false;
            if (forceVisible)
            {
                setVisible = true;
            }
            else
            {
                setVisible = !this.IsPlottingOn();
            }

            //When online and when not plotting
            CTVXScale xScale = this.trendControl.GetXScale(1);

            foreach (TrendYScale yScale in this.trendControl.GetTrendScaleCollection())
            {
                foreach (TrendCurve trendCurve in yScale.AssociatedCurves)
                {
                    if (setVisible)
                    {
                        //== Set number of curve points, which are visible in TrendViewer - to prevent from superimposede curves
                        //== Set on Grid-intersection
                        int pointsCount = trendCurve.AssociatedCurve.Data.GetXDataCount();
                        if (pointsCount > 0)
                        {
                            //== Two grid-intersection is equivalent to n-Seconds
                            //== Translate to averaged amount of curve point per  2-Grid intersection
                            //== This way the number of points begins to be at symboled, if at 3 points fits onto one grid-intersection
                            //== While zooming the scale-factor might increase, which causes to display more points per grid-intersection,
                            //== So early symbolisation, if xValue-Factor is offline - as of 17.09.2008, while rough rule-of-thumb scale factor was set by 3, 
                            //== this value may decrease unitl near unity

                            //== Originally the number of displayed grid-columns are expected to be 10 and not 20.
                            //== Hereby after the scale-range is set, the timespan of two grid-columns are determined considering division by 10,  
                            //== But according to the display-resolution of the grid-columns this division-constant had to be doubled, to fit the viewer.
                            double sdStartValue = 0;
                            double sdEndValue = 0;
                            double dbMinValue = 0;
                            double dbMaxValue = 0;
                            trendCurve.AssociatedCurve.Data.GetDataRange(ref sdStartValue, ref sdEndValue, ref dbMinValue, ref dbMaxValue);
                            double timespan = DateTime.FromOADate(sdEndValue).Subtract(DateTime.FromOADate(sdStartValue)).TotalSeconds;
                            double ptsOneSec = pointsCount / timespan;
                            double xTimespan = (xScale.Range.ActualMaxDateTime.Subtract(xScale.Range.ActualMinDateTime)).TotalSeconds / 20;
                            double scaleFactor = (this.trendControl.Size.Width) / (double)this.trendControl.GetExtendedProperties().InitialTrendWidth;
                            double symbolsValue = ptsOneSec * xTimespan * scaleFactor;
                            // A single point, or several at the same time, gives a zero timespan
                            // and an infinite rate. Steps that are non-positive or above
                            // Int32.MaxValue fall back to 1.
                            if (symbolsValue <= 0 || symbolsValue > Int32.MaxValue)
                            {
                                symbolsValue = 1;
                            }
                            else
                            {
                                symbolsValue = Math.Ceiling(symbolsValue);
                            }
                            
                            // The marker symbol is the enum value equal to the channel number, so
                            // each channel number gets its own symbol value.
                            trendCurve.AssociatedCurve.Symbol.Value = (enumCurveSymbols)trendCurve.AssociatedChannel.ChannelNumber;
                            trendCurve.AssociatedCurve.SymbolStep = Convert.ToInt32(symbolsValue);
                        }
                    }
                    else
                    {
                        //No symbol
                        trendCurve.AssociatedCurve.Symbol.Value = (enumCurveSymbols)(-1);
                        // Symbol value -1 with step 0 removes the markers while plotting.
                        trendCurve.AssociatedCurve.SymbolStep = 0;
                    }
                }
            }

        }

        /// <summary>
        /// Repaint the ruler to default or starting position
        /// </summary>
        private void ResetRulers()
        {
            // Puts the ruler at the horizontal middle of the trend window. For example, left 50
            // and width 600 give x = 350. A positive time read back from that pixel becomes both
            // the ruler time and the line time, and the grid cursor values are recomputed.
            bool blnTemp = false;
            CTVXScale xScale = this.trendControl.GetXScale(1);

            int left = 0, top = 0, width = 0, height = 0;
            this.trendControl.GetTrendWindow(ref left, ref top, ref width, ref height);

            int midpointofxscale = 0;
            midpointofxscale = left + (width / 2);
            this.trendControl.Ruler.SetPosition((short)midpointofxscale, 0);
            double rulervalue = this.trendControl.Ruler.GetScValue(xScale, ref blnTemp, -1);
            if (rulervalue > 0)
            {
                this.dataSetCollection.ActiveDataSet.DataSetProperties.RulerTimeValue = rulervalue;
                this.dataSetCollection.ActiveDataSet.DataSetProperties.LineTimeValue = rulervalue;
                this.dataSetCollection.ActiveDataSet.SetRulerGridScaleXPosition(
                                       this.dataSetCollection.ActiveDataSet.Channels, rulervalue,
                                       this.session.GetSystemService<IDeviceOperations>().MaximumChannels);
                this.isRulerForPaintAtCurvePoint = true;
            }
        }

        /// <summary>
        /// Shows the ruler as visible/not visible in trendControl
        /// </summary>
        private void SetRulerVisible()
        {
            // While plotting, the ruler and line are hidden and their times stored as -1.
            // Otherwise they are shown when a curve has visible data or in manual mode. A shown
            // ruler first recentres if both times are -1, then each part is hidden when outside
            // the window. The axis title shows their distance and the grid cursor values are
            // refreshed.
            if (this.dataSetCollection.ActiveDataSet != null)
            {
                bool visibile = false;
                var xScale = this.trendControl.GetXScale(1);
                if (!this.IsPlottingOn())
                {
                    if (this.trendControl.GetTrendScaleCollection().HasVisibleCurveData || !this.isAutoScale)
                    {
                        visibile = true;
                    }
                }
                else
                {
                    // -1 in both values makes the next visible call recentre the ruler through
                    // ResetRulers.
                    this.dataSetCollection.ActiveDataSet.DataSetProperties.RulerTimeValue = -1d;
                    this.dataSetCollection.ActiveDataSet.DataSetProperties.LineTimeValue = -1d;
                }

                if (visibile)
                {
                    if (this.dataSetCollection.ActiveDataSet.DataSetProperties.RulerTimeValue == -1 &&
                        this.dataSetCollection.ActiveDataSet.DataSetProperties.LineTimeValue == -1)
                    {
                        this.ResetRulers();
                    }

                    var rulerTime = DateTime.FromOADate(this.dataSetCollection.ActiveDataSet.DataSetProperties.RulerTimeValue);
                    var lineTime = DateTime.FromOADate(this.dataSetCollection.ActiveDataSet.DataSetProperties.LineTimeValue);

                    if (rulerTime < xScale.Range.ActualMinDateTime || rulerTime > xScale.Range.ActualMaxDateTime)
                    {
                        this.trendControl.Ruler.Visible = false;
                    }
                    else
                    {
                        this.trendControl.Ruler.Visible = true;
                        InvokeReqPostPaint.RulerPosition = true;
                    }

                    if (lineTime < xScale.Range.ActualMinDateTime || lineTime > xScale.Range.ActualMaxDateTime)
                    {
                        this.trendControl.GetExtendedProperties().LineVisible = false;
                    }
                    else
                    {
                        this.trendControl.GetExtendedProperties().LineVisible = true;
                    }

                    var tsDiff = rulerTime.Subtract(lineTime).Duration();
                    // Milliseconds are divided by 10 in integer arithmetic before rounding, giving
                    // hundredths. For example, 12.456 s gives seconds 12 and value 45.
                    double dbMsec = Math.Round((double)(tsDiff.Milliseconds / 10));
                    xScale.Text =
                        string.Format(CultureInfo.InvariantCulture, Strings.XScaleTextDifference, tsDiff.Days, tsDiff.Hours,
                                      tsDiff.Minutes, tsDiff.Seconds, dbMsec);

                    //Set the ruler values
                    if (this.dataSetCollection.ActiveDataSet.Channels.Count > 0)
                    {
                        //Get the cursor values
                        foreach (var cursorFrame in this.dataSetCollection.ActiveDataSet.AllCursors)
                        {
                            var channel = this.dataSetCollection.ActiveDataSet.Channels.GetChannel(cursorFrame.ChannelNumber);
                            if (channel != null)
                            {
                                // Auto mode takes the values already computed for the cursor
                                // frame; manual mode recomputes them with GetCursorDateTime and
                                // false.
                                if (isAutoScale)
                                {
                                    channel.SetCursorValues(cursorFrame.VerticalLineValue, cursorFrame.VerticalValue);
                                }
                                else
                                {
                                    var cursorDetails = this.dataSetCollection.ActiveDataSet.GetCursorDateTime(channel, false);
                                    channel.SetCursorValues(cursorDetails.VerticalLineValue, cursorDetails.VerticalValue);
                                }

                            }
                        }
                    }
                }
                else
                {
                    // Hidden ruler: the axis title shows the plain time caption and all grid ruler
                    // values are blanked.
                    this.trendControl.Ruler.Visible = false;
                    this.trendControl.GetExtendedProperties().LineVisible = false;
                    xScale.Text = Strings.XScaleTextTime;
                    this.channelControl.SetChannelRulerBlankValue();
                }
            }
        }

        /// <summary>
        /// Sets the cursor values to channel
        /// </summary>
        /// <param name="channel">Channel to be updated</param>
        private void SetCursorValue(IChannel channel)
        {
            // Recomputes one channel's ruler values. Auto mode passes true to GetCursorDateTime,
            // manual mode false, and a null result leaves the values unchanged.
            if (channel != null)
            {
                CursorFrameDetails details = null;

                if (isAutoScale)
                {
                    details = this.dataSetCollection.ActiveDataSet.GetCursorDateTime(channel, true);
                }
                else
                {
                    details = this.dataSetCollection.ActiveDataSet.GetCursorDateTime(channel, false);
                }

                if (details != null)
                {
                    channel.SetCursorValues(details.VerticalLineValue, details.VerticalValue);
                }
            }
        }

        /// <summary>
        /// Sets the ruler position
        /// </summary>
        private void SetRulerPosition()
        {
            // Moves the visible ruler to the pixel of the stored ruler time. Nothing happens when
            // that time cannot be mapped.
            if (this.trendControl.Ruler.Visible)
            {
                int ptx = 0;
                int pty = 0;

                if (this.trendControl.GetXScale(1).CalculatePoint(this.dataSetCollection.ActiveDataSet.DataSetProperties.RulerTimeValue,
                                                             ref ptx, ref pty))
                {
                    this.trendControl.Ruler.SetPosition(ptx, pty);
                }
            }
        }

        /// <summary>
        /// Determines whether config-time is ahead of host-time or not
        /// </summary>
        /// <returns>Returns true if the config time is ahead of host time, else false</returns>
        private bool IsUserAheadOfTime()
        {
            // True when the X window ends after the current local time. Pause, resume and the
            // X-range handler turn follow mode off in that case.
            return (this.trendControl.GetXScale(1).Range.ActualMaxDateTime > System.DateTime.Now);
        }

        /// <summary>
        /// Checks wheher the datalogger is in plotting mode or not
        /// </summary>
        /// <returns>True: Plotting, False: not plotting</returns>
        private bool IsPlottingOn()
        {
            // True only for an active online dataset that is measuring and not paused; file and
            // merge datasets never count as plotting.
            bool plottingOn = false;

            var onlineDataSet = this.dataSetCollection.ActiveDataSet as OnlineDataSet;
            if (onlineDataSet != null)
            {
                if (onlineDataSet.IsMeasuring && !onlineDataSet.InPausedMode)
                {
                    plottingOn = true;
                }
            }
            return plottingOn;
        }
        #endregion MiscelleneousMethods

        /// <summary>
        /// Method to handle KeyDown event of dialog so that focus is set on toolbar if Tab key is pressed
        /// </summary>
        /// <param name="sender">Source of key-press</param>
        /// <param name="e">Arguments containing the keypress details</param>
        private void DataloggerControl_KeyDown(object sender, KeyEventArgs e)
        {
            // On Tab, focus moves to the toolbar unless a direct child with TabStop already has
            // focus.
            if (e.KeyCode == Keys.Tab)
            {
                bool hasFocus = false;
                foreach (var control in this.Controls)
                {
                    Control controlCasted = control as Control;
                    if (controlCasted.TabStop && controlCasted.Focused)
                    {
                        hasFocus = true;
                    }
                }
                if (!hasFocus)
                {
                    this.osciToolbar.Focus();
                }
            }

        }

        /// <summary>
        /// Event handler method to be called when the auto scale/manual scale button is clicked, from ribbon control
        /// </summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Event Arguments containing the required details</param>
        private void tsAutoScale_Click(object sender, EventArgs e)
        {
            // Switches between auto and manual Y scaling after unzooming and forgetting the
            // remembered X window. Grid columns, the dataset flag, ranges and the tooltip follow.
            // The layout is redone, the curves redrawn, and the ruler shown with a request to snap
            // onto the curve.
            this.ResetZoomButtonAndUnzoom();
            //Reset remember Max and Min values in XScale
            this.rangeMaxRemember = this.rangeMinRemember = double.NaN;

            var dataSet = this.dataSetCollection.ActiveDataSet;

            if (this.isAutoScale)
            {
                this.channelControl.ColOffset.Visible = true;
                this.channelControl.ColPosition.Visible = true;
                this.channelControl.ColDivision.Visible = true;
                this.isAutoScale = false;
                dataSet.IsAutoScalingEnabled = false;
                this.ViewManualScaleRange();

                this.tsAutoScale.ToolTipText = Strings.tsAuto_Tooltip;
                this.tsAutoScale.Checked = false;

                // Corrects the YScale, as well as X- and Y Scale position of Trend-object
                this.View(this.viewCompressedScale);
            }
            else
            {
                this.channelControl.ColDivision.Visible = false;
                this.channelControl.ColOffset.Visible = false;
                this.channelControl.ColPosition.Visible = false;
                this.ViewScaleRange();
                this.isAutoScale = true;
                dataSet.IsAutoScalingEnabled = true;


                this.tsAutoScale.ToolTipText = Strings.tsManual_Tooltip;
                this.tsAutoScale.Checked = true;

                // Corrects the YScale, as well as X- and Y Scale position of Trend-object
                this.View(this.viewCompressedScale);
            }

            dataSet.DrawCurves(CurveDraw.All, this.isAutoScale);

            this.isRulerForPaintAtCurvePoint = true;
            this.SetRulerVisible();
        }

        /// <summary>
        /// Event handler function to be invoked whenever the Zoom command is clicked in ribbon control
        /// </summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Event Arguments containing the required details</param>
        private void tsZoom_Click(object sender, EventArgs e)
        {
            // Zoom-in backs up the Y ranges and resolutions, sets resolution 0, backs up the X
            // window and queues the ruler. Zoom-out restores the X window and refits or relays the
            // Y scales. It then puts the backed-up Y ranges and resolutions back, so the pre-zoom
            // Y view wins over the refit. The outer X limits are opened first in both cases so
            // panning is possible.
            CTVXScale xScale = this.trendControl.GetXScale(1);
            //Remove restriction, otherwise not able to pan out
            xScale.Range.Min = DateTime.MinValue.ToOADate();
            xScale.Range.Max = DateTime.MaxValue.ToOADate();

            // if ToolButton is checked, zoom is activated, otherwise diactivated
            this.dataSetCollection.ActiveDataSet.IsZoomingActive = this.tsZoom.CheckState == CheckState.Checked;

            // The chart switches to range-zoom mode or off to match the dataset flag just set from
            // the button's check state.
            this.ToggleZoomOfTrendControl();

            if (!this.dataSetCollection.ActiveDataSet.IsZoomingActive)
            {
                this.RestoreXScaleValues();

                //Check for status of Device Deleted or Offline and update only if none of them occurrs, to  avoid setting of 
                //begin and end range values to null/some other value while there is no device/its offline                
                DeviceStatus devicesStatus = this.CheckDeviceDeletedOrOffline();
                // Refits the Y scales only in auto mode with status OK or exactly Offline; any
                // result containing DeviceDeleted re-lays out through View instead.
                if (this.isAutoScale && (devicesStatus == DeviceStatus.OK || devicesStatus == DeviceStatus.Offline))
                {
                    this.ResetYScale();
                }
                else
                {
                    this.View(this.viewCompressedScale);
                }

                this.SetRulerVisible();
                SetRulerPosition();
                this.SetMarkersVisible();
                // The ruler was placed directly above, so the post-paint request is cleared.
                InvokeReqPostPaint.RulerPosition = false;

                RestoreYScaleRangeValues();
                RestoreYScaleResolutionValues();
            }
            else
            {
                //If we are zooming in, remember the resolution and range values
                BackupYScaleRangeValues();
                // Range backup runs first and the resolution backup then sets every Res to 0. The
                // X backup is skipped when a window is already remembered. The ruler is queued for
                // the next paint.
                BackupYScaleResolutionValues();
                BackupCurrentXScaleValues();
                InvokeReqPostPaint.RulerPosition = true;
            }
        }

        /// <summary>
        /// Toggles the Zoom of TrendControl based on status of DataSet property IsZoomingActive
        /// </summary>
        private void ToggleZoomOfTrendControl()
        {
            // RangeZoom while the dataset's zoom flag is set, Off otherwise.
            this.trendControl.Zoom = this.dataSetCollection.ActiveDataSet.IsZoomingActive ? enumTrendZoom.RangeZoom : enumTrendZoom.Off;
        }

        /// <summary>
        /// Restores ranges of XScale while zooming out
        /// </summary>
        private void RestoreXScaleValues()
        {
            // Applies the remembered X window and forgets it; nothing happens while it is NaN. On
            // a time scale the outer limits are also narrowed to that window, otherwise only the
            // visible range changes.
            var xScale = this.trendControl.GetXScale(1);
            var range = xScale.Range;

            if (!double.IsNaN(this.rangeMinRemember) && !double.IsNaN(this.rangeMaxRemember))
            {
                if (this.dataSetCollection.ActiveDataSet.IsScaleTypeTime)
                {
                    range.Max = this.rangeMaxRemember;
                    range.Min = this.rangeMinRemember;
                    range.ActualMax = this.rangeMaxRemember;
                    range.ActualMin = this.rangeMinRemember;
                }
                else
                {
                    range.ActualMax = this.rangeMaxRemember;
                    range.ActualMin = this.rangeMinRemember;
                }
                this.trendControl.FormatXScale(xScale);

                this.rangeMaxRemember = this.rangeMinRemember = double.NaN;
            }
        }

        /// <summary>
        /// If not backed up yet, Backup current Actual XScale range values
        /// </summary>
        private void BackupCurrentXScaleValues()
        {
            // Keeps an existing remembered window, so nested zooms return to the window before the
            // first one.
            var xScale = this.trendControl.GetXScale(1);

            if (double.IsNaN(this.rangeMaxRemember))
            {
                //Remember the current range settings
                this.rangeMinRemember = xScale.Range.ActualMin;
                this.rangeMaxRemember = xScale.Range.ActualMax;
            }
        }

        /// <summary>
        /// Backups YScale resolution values
        /// </summary>
        private void BackupYScaleResolutionValues()
        {
            // The dictionary is cleared first because Dictionary.Add throws on a key that already
            // exists.
            this.resolutionBackup.Clear();

            //All manual scales
            foreach (TrendYScale yScale in this.trendControl.GetTrendScaleCollection())
            {
                this.resolutionBackup.Add(yScale.AssociatedYScale, yScale.AssociatedYScale.Res);
                yScale.AssociatedYScale.Res = 0;
            }
        }

        /// <summary>
        /// Backups YScale range values
        /// </summary>
        private void BackupYScaleRangeValues()
        {
            // Cleared first for the same reason; each scale's visible minimum and maximum are
            // stored as one pair.
            this.yScaleRangeBackup.Clear();

            //All manual scales
            foreach (TrendYScale yScale in this.trendControl.GetTrendScaleCollection())
            {
                this.yScaleRangeBackup.Add(yScale.AssociatedYScale, new Tuple<double, double>(yScale.AssociatedYScale.Range.ActualMin, yScale.AssociatedYScale.Range.ActualMax));
            }
        }

        /// <summary>
        /// Restores YScale range values
        /// </summary>
        private void RestoreYScaleRangeValues()
        {
            //All manual scales
            foreach (TrendYScale yScale in this.trendControl.GetTrendScaleCollection())
            {
                // Scales without a backup entry keep their current range.
                if (this.yScaleRangeBackup.ContainsKey(yScale.AssociatedYScale))
                {
                    yScale.AssociatedYScale.Range.ActualMin = yScaleRangeBackup[yScale.AssociatedYScale].Item1;
                    yScale.AssociatedYScale.Range.ActualMax = yScaleRangeBackup[yScale.AssociatedYScale].Item2;
                }
            }
        }

        /// <summary>
        /// Restores YScale resolution values
        /// </summary>
        private void RestoreYScaleResolutionValues()
        {
            //All manual scales
            foreach (TrendYScale yScale in this.trendControl.GetTrendScaleCollection())
            {
                // Scales without a backup entry keep their current resolution.
                if (this.resolutionBackup.ContainsKey(yScale.AssociatedYScale))
                {
                    yScale.AssociatedYScale.Res = this.resolutionBackup[yScale.AssociatedYScale];
                }
            }
        }

        /// <summary>
        /// Resets the YScale actual range values
        /// </summary>
        private void ResetYScale()
        {
            // Same fit as ViewScaleRange, with the same example numbers. When not plotting, it
            // also copies each fitted range into the scale's first channel. It shows or hides
            // curves whose data lies outside the window and updates the range arrows.
            try
            {
                //Set appropriate flag
                this.isYScaleRangeChangingInternally = true;

                this.trendControl.LockUpdate = true;

                //== Evaluate dataset range and try to evolve a logical Scale-Range. Based on units, scale infrastructure
                CTVXScale xScale = this.trendControl.GetXScale(1);
                CTVYScale yScaleDefault = this.trendControl.GetYScale(0);

                if (yScaleDefault.Enabled)
                {
                    yScaleDefault.Range.ActualMin = 0d;
                    yScaleDefault.Range.ActualMax = 100d;
                    //1.Set the DataRange-Thresholds
                    yScaleDefault.DataRangeEnabled = false;
                    yScaleDefault.Range.DataMin = 0d;
                    yScaleDefault.Range.DataMax = 0d;
                    //2.Set the DataRange-Thresholds
                    yScaleDefault.DataRangeEnabled = true;

                    //Two percent of the whole scaling
                    yScaleDefault.Range.Min = -1d;
                    yScaleDefault.Range.Max = 101d;

                    //Set formatting to Scale-Ranges
                    this.trendControl.FormatYScale(yScaleDefault, false);
                }

                double chMax = 0d;
                double chMin = 0d;

                double dataMax = 0d;
                double dataMin = 0d;
                double rangeMax = 0d;
                double rangeMin = 0d;
                double dataWhole = 0d;
                double pxMax = 0d;
                double pxMin = 0d;
                double res = 0d;
                double ddiff = 0d;

                //Check for each YScale and corresponding curve.
                foreach (TrendYScale yScale in this.trendControl.GetTrendScaleCollection())
                {

                    //Assemble essential scale data
                    var ch = yScale.AssociatedYScale;

                    chMax = yScale.RangeMax;
                    chMin = yScale.RangeMin;

                    //== Set resolution to display min.scale-range 100mv (display-resolution of MOMCO/VISO)
                    res = (1 / Math.Pow(10, yScale.DefaultAfterComma - 1));

                    if (yScale.IsBinaryScale)
                    {
                        //== For BinaryScale  (digital content)
                        //1a.Set the DataRange-Thresholds
                        ch.DataRangeEnabled = false;
                        ch.Range.DataMin = 0d;
                        ch.Range.DataMax = 1d;
                        //2a.Set the DataRange-Thresholds
                        ch.DataRangeEnabled = true;

                        //Set the fix range
                        ch.Range.ActualMin = -0.19d;
                        ch.Range.ActualMax = 1.19d;

                        //Set two percent of the whole scaling
                        ch.Range.Min = -0.2d;
                        ch.Range.Max = 1.2d;

                        // Set fix resolution for log-porition
                        ch.Res = 1d;

                        //Set formatting to Scale-Ranges
                        this.trendControl.FormatYScale(ch, true);
                    }
                    else
                    {
                        //== For all other channels                                                
                        dataMax = yScale.DataRangeMax;
                        dataMin = yScale.DataRangeMin;

                        if (dataMax == dataMin)
                        {
                            rangeMax = chMax;
                            rangeMin = chMin;
                        }
                        else
                        {
                            rangeMax = dataMax;
                            rangeMin = dataMin;
                        }

                        pxMax = GetRangeByPixel(10, rangeMax, rangeMin, yScale.AssociatedYScale.Position.Size);
                        double tempRangeMax = rangeMax;
                        double tempRangeMin = rangeMin;
                        if (!(double.IsInfinity(rangeMax + pxMax)) && !(double.IsInfinity(rangeMin - pxMax)))
                        {
                            rangeMax += pxMax;
                            rangeMin -= pxMax;
                        }


                        var planeMax = Utility.GetMaxOrMinValueArray(true, chMax, rangeMax, dataMax, ch.Range.Max, ch.Range.ActualMax,
                                                     ch.Range.DataMax);

                        var planeMin = Utility.GetMaxOrMinValueArray(false, chMin, rangeMin, dataMin, ch.Range.Min, ch.Range.ActualMin,
                                                     ch.Range.DataMin);
                        dataWhole = double.IsInfinity(Math.Abs((planeMax - planeMin) / 100)) ? 0d : Math.Abs((planeMax - planeMin) / 100);

                        // Get maximum of leaving Boundaries
                        chMax = Utility.GetMaxOrMinValueArray(true, chMax, rangeMax, dataMax);
                        chMin = Utility.GetMaxOrMinValueArray(false, chMin, rangeMin, dataMin);

                        //2% of AxisHeight                        
                        pxMin = GetRangeByPixel(2, chMax, chMin, yScale.AssociatedYScale.Position.Size);
                        if (!(double.IsInfinity(chMax + pxMin)) && !(double.IsInfinity(chMin - pxMin)))
                        {
                            chMax += pxMin;
                            chMin -= pxMin;
                        }

                        //== Make calculated range persistent
                        //== set actual scale
                        ch.Res = 0d;
                        ch.Range.Min = double.IsInfinity(planeMin - dataWhole) ? planeMin : planeMin - dataWhole;
                        ch.Range.Max = double.IsInfinity(planeMax + dataWhole) ? planeMax : planeMax + dataWhole;

                        //1.Set the DataRange-Thresholds
                        ch.DataRangeEnabled = false;
                        ch.Range.DataMax = dataMax;
                        ch.Range.DataMin = dataMin;
                        //2.Set the DataRange-Thresholds
                        ch.DataRangeEnabled = true;

                        rangeMax = !(double.IsInfinity(rangeMax - rangeMin)) ? rangeMax : tempRangeMax;
                        rangeMin = !(double.IsInfinity(rangeMax - rangeMin)) ? rangeMin : tempRangeMin;

                        //Set the actual window coordinates
                        ch.Range.ActualMax = rangeMax;
                        ch.Range.ActualMin = rangeMin;

                        //Set 2 percent of scaling
                        ch.Range.Max = chMax;
                        ch.Range.Min = chMin;

                        //== set resolution to display min.scale-range 100mv (display-resolution of MOMCO/VISO)
                        ddiff = Math.Abs(rangeMax - rangeMin);
                        if (res > ddiff)
                        {
                            res = ddiff;
                            //==reduce by 1% of full range
                            res -= (res / 100);
                        }
                        ch.Res = res;

                        //Check for Curve average to show
                        foreach (var trendCurve in yScale.AssociatedCurves)
                        {
                            if (trendCurve.AssociatedChannel.CurvePointCollection.Count >= trendCurve.AssociatedCurve.EnvelopeThreshold)
                            {
                                //Correct average curve if necessary
                                SetAverageCurve(trendCurve, xScale.Range.ActualMax, xScale.Range.ActualMin);
                            }
                            else
                            {
                                trendCurve.AssociatedCurve.Average = false;
                            }
                        }

                        // Ruler Control, if its a plotting state
                        if (!this.IsPlottingOn())
                        {
                            yScale.AssociatedChannels[0].ActualRangeMin = ch.Range.ActualMin;
                            yScale.AssociatedChannels[0].ActualRangeMax = ch.Range.ActualMax;
                        }

                        //== Set formatting to Scale-Ranges
                        this.trendControl.FormatYScale(ch, false);
                    }

                    //Show or unshow curve points in the trend control
                    if (yScale.DataRangeMin > ch.Range.ActualMax || yScale.DataRangeMax < ch.Range.ActualMin)
                    {
                        //Invisible
                        foreach (TrendCurve trendCurve in yScale.AssociatedCurves)
                        {
                            trendCurve.AssociatedCurve.Visible = false;
                        }
                    }
                    else
                    {
                        //Visible
                        foreach (TrendCurve trendCurve in yScale.AssociatedCurves)
                        {
                            trendCurve.AssociatedCurve.Visible = true;
                        }
                    }

                    this.ShowArrows(yScale);
                }

                //After XScale is written, backup XScale properties
                this.dataSetCollection.ActiveDataSet.DataSetProperties.XScaleActualRangeMax = xScale.Range.ActualMax;
                this.dataSetCollection.ActiveDataSet.DataSetProperties.XScaleActualRangeMin = xScale.Range.ActualMin;

                //Adjust the scale factor if required
                this.SetScaleWidthFactor();
            }
            finally
            {
                //Set appropriate flag
                this.isYScaleRangeChangingInternally = false;
                this.trendControl.LockUpdate = false;
            }
        }

        /// <summary>
        /// Set Checked property of Zoom button to false
        /// </summary>
        private void ResetZoomButtonAndUnzoom()
        {
            // Only acts when zoom is checked: it unchecks the button and runs the zoom-out path of
            // tsZoom_Click.
            if (this.tsZoom.CheckState == CheckState.Checked)
            {
                this.tsZoom.CheckState = CheckState.Unchecked;
                //Unzoom it, if it is zoomed in
                this.tsZoom_Click(null, null);
            }
        }

        /// <summary>
        /// Sets the images for ribbon buttons
        /// </summary>
        /// <param name="sender">Source of sender</param>
        /// <param name="e">Event arguments</param>
        private void DataloggerControl_Load(object sender, EventArgs e)
        {
            // Assigns the toolbar icons when the control loads, replacing images set by
            // InitializeComponent such as the zoom icon.
            this.tsLoad.Image = Icons_32x32.ic_file_open_32x32;
            this.tsSave.Image = Icons_32x32.ic_save_32x32;
            this.tsPrint.Image = Icons_32x32.ic_print_32x32;
            this.tsCopy.Image = Icons_32x32.ic_copy_32x32;
            this.tsZoom.Image = Icons_32x32.ic_search_32x32;
            this.tsPlay.Image = Icons_32x32.ic_enable_start_32x32;
            this.tsStop.Image = Icons_32x32.ic_inhibit_stop_32x32;
            this.tsAutoScale.Image = Icons_32x32.ic_manual_scale_32x32;
            this.tsView.Image = Icons_32x32.ic_toggle_view_32x32;
            this.tsYScaleLabel.Image = Icons_32x32.ic_lable_y_scale_32x32;
        }

        /// <summary>
        /// Dispose event to do cleanup of trend and events
        /// </summary>
        /// <param name="disposing">Defines whether to dispose or not</param>
        protected override void Dispose(bool disposing)
        {
            // Unsubscribes device, grid, chart and dataset events, then disposes the online
            // dataset and the collection. If Initialize never ran, session is null, and the first
            // call throws into the empty catch. The child components are disposed regardless.
            try
            {
                //Deregister device-connection events
                session.GetSystemService<IEngineerService>().DeviceConnectionChanged(this.OnDeviceConnectionChanged, false);

                //Deregister device-delete event
                session.GetSystemService<IEngineerService>().DeviceDeleted(this.OnDeviceDeleted, false);

                this.channelControl.ChannelPropertyChanged -= this.OnChannelPropertyChanged;
                this.channelControl.InsertMergeChannelClicked -= this.OnInsertMergeChannelClicked;

                if (this.trendControl != null)
                {
                    this.trendControl.Resize -= this.OnTrendControlResize;
                    this.trendControl.RulerPosChanged -= this.OnTrendControlRulerPosChanged;
                    this.trendControl.PostDrawCurves -= this.OnTrendControlPostDrawCurves;
                    this.trendControl.MouseMove -= this.OnTrendControlMouseMoveEvent;
                    this.trendControl.YScActualRangeChanging -= this.OnTrendControlYScActualRangeChanging;
                    this.trendControl.YScActualRangeChanged -= this.OnTrendControlYScActualRangeChanged;
                    this.trendControl.XScActualRangeChanging -= this.OnTrendControlXScActualRangeChanging;
                    this.trendControl.Paint -= this.OnTrendControlPaint;
                }

                if (this.dataSetCollection.OnlineDataSet != null)
                {
                    this.dataSetCollection.OnlineDataSet.CurvesDataChanged -= this.OnCurveDataChanged;
                    this.dataSetCollection.OnlineDataSet.MeasurementFinished -= this.OnMeasurementFinished;
                    this.dataSetCollection.OnlineDataSet.Dispose();
                }

                this.dataSetCollection.DataSetCollectionChangedEvent -= this.OnDataSetCollectionChangedEvent;
                this.dataSetCollection.DataSetPropertyChanged -= OnDataSetPropertyChanged;
                this.dataSetCollection.ActiveDataSetChangedEvent -= this.activeDataSetChangedHandler;
                this.dataSetCollection.Dispose();
            }
            catch
            {
                // Eat up the exception
            }
            // Child components created by InitializeComponent are disposed only on an explicit
            // Dispose call.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private IContainer components;
        private ToolStrip osciToolbar;
        private ToolStripButton tsLoad;
        private ToolStripButton tsSave;
        private ToolStripButton tsCopy;
        private ToolStripButton tsPrint;
        private ToolStripButton tsView;
        private SplitContainer trendAndGridSplitContainer;
        private WinChannelControl channelControl;
        private ToolStripButton tsPlay;
        private ToolStripComboBox tsSampleRate;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton tsStop;
        private ToolStripLabel toolStripLabel1;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        /// <summary>
        /// Created with 10 curves and 10 Y scales. Curve and scale indices match, which the arrow
        /// names and filler-scale choice depend on.
        /// </summary>
        private TrendViewer trendControl;
        private Panel sidePane;
        private Panel topPane;
        private Panel bottomPane;
        private ToolStripButton tsYScaleLabel;
        private ToolStripButton tsAutoScale;
        private ToolStripButton tsZoom;
        private ToolStripSeparator toolStripSeparator2;

        /// <summary>
        /// Builds the layout: a split container with the trend chart and its three arrow panes
        /// above and the channel grid below, the toolbar and the status strip. It wires each
        /// toolbar click handler plus the control's Load and KeyDown events. The initial
        /// ScaleWidthFactor is 1.1, the same threshold SetScaleWidthFactor compares against.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DataloggerControl));
            this.trendAndGridSplitContainer = new SplitContainer();
            this.bottomPane = new Panel();
            this.trendControl = new TrendViewer();
            this.topPane = new Panel();
            this.sidePane = new Panel();
            this.channelControl = new WinChannelControl();
            this.osciToolbar = new ToolStrip();
            this.tsLoad = new ToolStripButton();
            this.tsSave = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.tsPrint = new ToolStripButton();
            this.tsCopy = new ToolStripButton();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.tsZoom = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.tsPlay = new ToolStripButton();
            this.tsStop = new ToolStripButton();
            this.tsYScaleLabel = new ToolStripButton();
            this.tsView = new ToolStripButton();
            this.tsAutoScale = new ToolStripButton();
            this.tsSampleRate = new ToolStripComboBox();
            this.toolStripLabel1 = new ToolStripLabel();
            this.statusStrip1 = new StatusStrip();
            this.toolStripStatusLabel1 = new ToolStripStatusLabel();
            ((ISupportInitialize)this.trendAndGridSplitContainer).BeginInit();
            this.trendAndGridSplitContainer.Panel1.SuspendLayout();
            this.trendAndGridSplitContainer.Panel2.SuspendLayout();
            this.trendAndGridSplitContainer.SuspendLayout();
            this.osciToolbar.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // trendAndGridSplitContainer
            // 
            this.trendAndGridSplitContainer.BackColor = SystemColors.Control;
            this.trendAndGridSplitContainer.BorderStyle = BorderStyle.Fixed3D;
            resources.ApplyResources(this.trendAndGridSplitContainer, "trendAndGridSplitContainer");
            this.trendAndGridSplitContainer.Name = "trendAndGridSplitContainer";
            // 
            // trendAndGridSplitContainer.Panel1
            // 
            this.trendAndGridSplitContainer.Panel1.BackColor = SystemColors.Control;
            this.trendAndGridSplitContainer.Panel1.Controls.Add(this.bottomPane);
            this.trendAndGridSplitContainer.Panel1.Controls.Add(this.trendControl);
            this.trendAndGridSplitContainer.Panel1.Controls.Add(this.topPane);
            this.trendAndGridSplitContainer.Panel1.Controls.Add(this.sidePane);
            this.trendAndGridSplitContainer.Panel1.ForeColor = SystemColors.Control;
            // 
            // trendAndGridSplitContainer.Panel2
            // 
            this.trendAndGridSplitContainer.Panel2.BackColor = SystemColors.Control;
            this.trendAndGridSplitContainer.Panel2.Controls.Add(this.channelControl);
            this.trendAndGridSplitContainer.Panel2.ForeColor = SystemColors.Control;
            this.trendAndGridSplitContainer.TabStop = false;
            // 
            // bottomPane
            // 
            resources.ApplyResources(this.bottomPane, "bottomPane");
            this.bottomPane.BackColor = Color.Transparent;
            this.bottomPane.Name = "bottomPane";
            // 
            // trendControl
            // 
            this.trendControl.AutoScaleGrid = true;
            this.trendControl.AutoScaleVisibility = false;
            this.trendControl.AutoValidate = AutoValidate.Disable;
            this.trendControl.CurveButtons = default(enumCurveButtons);
            this.trendControl.Curves = 10;
            this.trendControl.DataWindows = true;
            resources.ApplyResources(this.trendControl, "trendControl");
            this.trendControl.DockingScales = false;
            this.trendControl.FixedFont = true;
            this.trendControl.FontScaleFactor = 1d;
            this.trendControl.HorizontalScText = true;
            this.trendControl.HorizontalScTextAlign = 0;
            this.trendControl.Interactive = true;
            this.trendControl.LockUpdate = false;
            this.trendControl.Name = "trendControl";
            this.trendControl.OptimizePerformance = true;
            this.trendControl.Orientation = 0;
            this.trendControl.OvBarsBackColor = Color.FromArgb(255, 255, 255);
            this.trendControl.OvBarsRangeColor = SystemColors.ButtonFace;
            this.trendControl.OverviewBars = true;
            this.trendControl.ReleaseKey = false;
            this.trendControl.Rotated = false;
            this.trendControl.ScaleLegends = true;
            this.trendControl.ScaleSizeButton = false;
            this.trendControl.ScaleWidthFactor = 1.1;
            this.trendControl.StripChartsStyle = (enumStripChartsStyle)1;
            this.trendControl.TabStop = false;
            this.trendControl.TrendAuxLinesCount = 10;
            this.trendControl.TrendAuxLinesStart = 1;
            this.trendControl.TrendAuxLinesStep = 10;
            this.trendControl.TrendBackColor = Color.FromArgb(255, 255, 255);
            this.trendControl.TrendPicture = null;
            this.trendControl.YScales = 10;
            this.trendControl.Zoom = enumTrendZoom.Off;
            // 
            // topPane
            // 
            this.topPane.BackColor = Color.Transparent;
            resources.ApplyResources(this.topPane, "topPane");
            this.topPane.Name = "topPane";
            // 
            // sidePane
            // 
            this.sidePane.BackColor = Color.Transparent;
            resources.ApplyResources(this.sidePane, "sidePane");
            this.sidePane.Name = "sidePane";
            // 
            // channelControl
            // 
            resources.ApplyResources(this.channelControl, "channelControl");
            this.channelControl.IsInPausedState = false;
            this.channelControl.LockDeviceColumnOnSingleDeviceDatalogger = false;
            this.channelControl.Name = "channelControl";
            this.channelControl.ShowDeviceColumn = false;
            // 
            // osciToolbar
            // 
            resources.ApplyResources(this.osciToolbar, "osciToolbar");
            this.osciToolbar.GripStyle = ToolStripGripStyle.Hidden;
            this.osciToolbar.Items.AddRange(new ToolStripItem[] {
                this.tsLoad,
                this.tsSave,
                this.toolStripSeparator1,
                this.tsPrint,
                this.tsCopy,
                this.toolStripSeparator3,
                this.tsZoom,
                this.toolStripSeparator2,
                this.tsPlay,
                this.tsStop,
                this.tsYScaleLabel,
                this.tsView,
                this.tsAutoScale,
                this.tsSampleRate,
                this.toolStripLabel1});
            this.osciToolbar.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.osciToolbar.Name = "osciToolbar";
            this.osciToolbar.RenderMode = ToolStripRenderMode.System;
            this.osciToolbar.TabStop = true;
            // 
            // tsLoad
            // 
            this.tsLoad.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsLoad, "tsLoad");
            this.tsLoad.Name = "tsLoad";
            this.tsLoad.Click += new EventHandler(this.OnLoadClick);
            // 
            // tsSave
            // 
            this.tsSave.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsSave, "tsSave");
            this.tsSave.Name = "tsSave";
            this.tsSave.Click += new EventHandler(this.OnSaveDatasetClick);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // tsPrint
            // 
            this.tsPrint.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsPrint, "tsPrint");
            this.tsPrint.Name = "tsPrint";
            this.tsPrint.Click += new EventHandler(this.OnPrintClick);
            // 
            // tsCopy
            // 
            this.tsCopy.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsCopy, "tsCopy");
            this.tsCopy.Name = "tsCopy";
            this.tsCopy.Click += new EventHandler(this.OnCopyToClipBoardClick);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // tsZoom
            // 
            this.tsZoom.CheckOnClick = true;
            this.tsZoom.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsZoom.Image = Resources.zoom_32x32;
            resources.ApplyResources(this.tsZoom, "tsZoom");
            this.tsZoom.Name = "tsZoom";
            this.tsZoom.Click += new EventHandler(this.tsZoom_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // tsPlay
            // 
            this.tsPlay.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsPlay, "tsPlay");
            this.tsPlay.Name = "tsPlay";
            this.tsPlay.Click += new EventHandler(this.OnStartButtonClicked);
            // 
            // tsStop
            // 
            this.tsStop.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsStop, "tsStop");
            this.tsStop.Name = "tsStop";
            this.tsStop.Click += new EventHandler(this.OnStopButtonClicked);
            // 
            // tsYScaleLabel
            // 
            this.tsYScaleLabel.Alignment = ToolStripItemAlignment.Right;
            this.tsYScaleLabel.Checked = true;
            this.tsYScaleLabel.CheckState = CheckState.Checked;
            this.tsYScaleLabel.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsYScaleLabel, "tsYScaleLabel");
            this.tsYScaleLabel.Name = "tsYScaleLabel";
            this.tsYScaleLabel.Click += new EventHandler(this.OnYScaleLabelClick);
            // 
            // tsView
            // 
            this.tsView.Alignment = ToolStripItemAlignment.Right;
            this.tsView.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsView.Image = Resources.View2;
            resources.ApplyResources(this.tsView, "tsView");
            this.tsView.Name = "tsView";
            this.tsView.Click += new EventHandler(this.OnAutoscaleClick);
            // 
            // tsAutoScale
            // 
            this.tsAutoScale.Alignment = ToolStripItemAlignment.Right;
            this.tsAutoScale.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsAutoScale.Image = Resources.AutoScale;
            resources.ApplyResources(this.tsAutoScale, "tsAutoScale");
            this.tsAutoScale.Name = "tsAutoScale";
            this.tsAutoScale.ToolTipText = Strings.tsAuto_Tooltip;
            this.tsAutoScale.Click += new EventHandler(this.tsAutoScale_Click);
            // 
            // tsSampleRate
            // 
            this.tsSampleRate.Alignment = ToolStripItemAlignment.Right;
            this.tsSampleRate.DropDownStyle = ComboBoxStyle.DropDownList;
            this.tsSampleRate.Name = "tsSampleRate";
            resources.ApplyResources(this.tsSampleRate, "tsSampleRate");
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Alignment = ToolStripItemAlignment.Right;
            this.toolStripLabel1.Name = "toolStripLabel1";
            resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new ToolStripItem[] {
                this.toolStripStatusLabel1});
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Name = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            resources.ApplyResources(this.toolStripStatusLabel1, "toolStripStatusLabel1");
            // 
            // DataloggerControl
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.Controls.Add(this.trendAndGridSplitContainer);
            this.Controls.Add(this.osciToolbar);
            this.Controls.Add(this.statusStrip1);
            this.DoubleBuffered = true;
            this.Name = "DataloggerControl";
            resources.ApplyResources(this, "$this");
            this.Load += new EventHandler(this.DataloggerControl_Load);
            this.KeyDown += new KeyEventHandler(this.DataloggerControl_KeyDown);
            this.trendAndGridSplitContainer.Panel1.ResumeLayout(false);
            this.trendAndGridSplitContainer.Panel2.ResumeLayout(false);
            ((ISupportInitialize)this.trendAndGridSplitContainer).EndInit();
            this.trendAndGridSplitContainer.ResumeLayout(false);
            this.osciToolbar.ResumeLayout(false);
            this.osciToolbar.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
