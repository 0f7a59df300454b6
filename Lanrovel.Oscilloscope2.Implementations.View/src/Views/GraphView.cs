/*
 * Hosts one chart control that draws the channels of the selected oscillogram and shows one tab
 * per oscillogram in the list, moving that chart control onto whichever tab is selected. Model
 * events (list, oscillogram, channel) lead to DrawCurve, which turns each channel's recorded
 * samples into x/y arrays for the chart. Every repaint runs the PostDrawCurves handler, which adds
 * channel position markers, the two measuring cursors and a trigger marker. A set of reentrancy
 * flags keeps the model's zoom range, the chart's visible range and the two scroll bars in step
 * without feedback loops, with per-oscillogram scroll scaling factors kept in a dictionary.
 */
using Math = System.Math;
using AxTrView20Lib;
using Lanrovel.Oscilloscope2.Common;
using Lanrovel.Oscilloscope2.Common.Extension;
using Lanrovel.Oscilloscope2.Contracts;
using Lanrovel.Oscilloscope2.Contracts.Model.Data;
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;
using Lanrovel.Oscilloscope2.Contracts.Presenter;
using Lanrovel.Oscilloscope2.Contracts.View;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using TrView20Lib;

namespace Lanrovel.Oscilloscope2.Implementations.View.Views
{
    /// <summary>
    /// Provide the graph view.
    /// </summary>
    public sealed class GraphView : UserControl, IGraphView
    {
        /// <summary>
        /// Which measuring cursor (1 or 2) the chart's own ruler currently follows; the other
        /// cursor is painted by hand. The mouse-move handler toggles it.
        /// </summary>
        private int activeRuler = 1;
        /// <summary>
        /// Scroll bar scaling factors per oscillogram, created on first use by the ViewInfo
        /// property and looked up by oscillogram reference.
        /// </summary>
        private readonly Dictionary<IOscillogram, OscillogramViewInfo> viewInfo = new Dictionary<IOscillogram, OscillogramViewInfo>();

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="GraphView" /> class.
        /// </summary>
        /// <param name="toolBase"> The tool base. </param>
        public GraphView(IToolBase toolBase)
        {
            // The tool base is needed below for the oscillogram list, so a null argument is
            // rejected before any control is built.
            if (toolBase == null)
            {
                throw new ArgumentNullException(nameof(toolBase));
            }

            // InitializeComponent must run first, because every later line configures controls it
            // creates.
            this.InitializeComponent();
            this.ToolBase = toolBase;

            // Builds the license text as lines separated by carriage return and line feed
            // (characters 13 and 10) and hands it to the chart control before it is configured.
            var license = new StringBuilder("//// PLEASE NEVER CHANGE THIS FILE ////////////");
            license.Append(Convert.ToChar(13));
            license.Append(Convert.ToChar(10));
            license.Append("CUSTOMER:Jane Doe, Example Company, Sampletown");
            license.Append(Convert.ToChar(13));
            license.Append(Convert.ToChar(10));
            license.Append("PRODUCT:TrendViewer V2.0");
            license.Append(Convert.ToChar(13));
            license.Append(Convert.ToChar(10));
            license.Append("LICDESC:Runtime and Developer License");
            license.Append(Convert.ToChar(13));
            license.Append(Convert.ToChar(10));
            license.Append("LICDATE:01/04/23");
            license.Append(Convert.ToChar(13));
            license.Append(Convert.ToChar(10));
            license.Append("LICNUM:XXXX-XXXX");
            this.TrendViewControl.SetLicense(license.ToString());

            // Basic look: no auto-scale or overview bars, light grey auxiliary lines and black
            // scale text on the first X and Y scales.
            this.TrendViewControl.AutoScaleVisibility = false;
            this.TrendViewControl.OverviewBars = false;
            this.TrendViewControl.set_XScAuxLinesColor(enumXScaleNumber.xScNumber1, 0xd3d3d3);
            this.TrendViewControl.set_YScAuxLinesColor(enumYScaleNumber.yScNumber1, 0xd3d3d3);
            this.TrendViewControl.set_XScForeColor(enumXScaleNumber.xScNumber1, 0);
            this.TrendViewControl.set_YScForeColor(enumYScaleNumber.yScNumber1, 0);

            this.TrendViewControl.set_XScVisible(enumYScaleNumber.yScNumber1, true);
            this.TrendViewControl.set_YScVisible(enumYScaleNumber.yScNumber1, true);
            // Scales start non-interactive with a fixed Y range of -5 to 5;
            // WriteVisibleViewRangeToView switches interactivity on only while zooming, and
            // UpdateVerticalScrollBar relies on this 10-unit span as the full data height.
            this.TrendViewControl.set_XScInteractive(enumXScaleNumber.xScNumber1, false);
            this.TrendViewControl.set_YScInteractive(enumYScaleNumber.yScNumber1, false);
            this.TrendViewControl.set_YScRangeMin(enumYScaleNumber.yScNumber1, -5);
            this.TrendViewControl.set_YScRangeMax(enumYScaleNumber.yScNumber1, 5);

            // Built-in ruler, data windows and curve buttons are off; PaintCursorLines turns the
            // ruler on whenever the oscillogram's cursors are visible.
            this.TrendViewControl.Ruler = false;
            this.TrendViewControl.VerticalScaleWidthFactor = 1;
            this.TrendViewControl.DataWindows = false;
            this.TrendViewControl.CurveButtons = enumCurveButton.None;
            this.TrendViewControl.RulerWindow = false;
            // Curves are addressed by channel number in DrawCurve, so this count bounds the
            // channel numbers that can be drawn.
            this.TrendViewControl.NumberOfCurves = 100;

            // Ruler drawn as a one-pixel solid line; OLE colour 0xff is red, matching the
            // hand-drawn cursor lines.
            this.TrendViewControl.RulerCustomStyle = true;
            this.TrendViewControl.RulerLineWidth = 1;
            this.TrendViewControl.RulerLineStyle = enumLineStyle.lsSolid;
            this.TrendViewControl.RulerColor = ColorTranslator.FromOle(0xff);

            this.TrendViewControl.ZoomEnabled = false;
            this.TrendViewControl.set_XScRangeRes(enumXScaleNumber.xScNumber1, 0.0001);

            this.TrendViewControl.IdenticalXData = false;

            // Cursors, channel markers and the trigger marker are painted on top of the curves in
            // this event after every redraw.
            this.TrendViewControl.PostDrawCurves += this.TrendViewControl_PostDrawCurves;

            // The designer page holds the chart at start; ReloadTabPages, run by the Oscillograms
            // setter below, removes it from here before clearing the pages.
            this.trendViewHost = this.tabPage1;

            this.PaddingPanel.BackColor = SystemColors.Control;

            // Setting the list builds the tabs and subscribes to list events; the selected
            // oscillogram is then attached, which subscribes to its channels and draws it.
            this.Oscillograms = toolBase.Oscillograms;
            this.Oscillogram = this.Oscillograms.SelectedOscillogram;
        }

        #endregion

        #region Fields

        /// <summary>
        /// Set while a tab selection is being pushed into the model, so the model's
        /// OscillogramSelected echo does not change the tab again.
        /// </summary>
        private bool updatingViewToModel = false;

        private IOscillogram oscillogram;

        /// <summary>
        /// Tab page that currently contains the single chart control; the chart is moved between
        /// pages as tabs change.
        /// </summary>
        private TabPage trendViewHost;

        private IOscillogramList oscillograms;

        private System.ComponentModel.IContainer components;

        private AxTrend TrendViewControl;

        private System.Windows.Forms.HScrollBar HorizontalScrollBar;

        private System.Windows.Forms.VScrollBar VerticalScrollBar;

        private System.Windows.Forms.Panel HorizontalScrollBarPanel;

        private System.Windows.Forms.Panel PaddingPanel;

        private System.Windows.Forms.Panel VerticalScrollBarPanel;

        private System.Windows.Forms.TabControl TabControl;

        private System.Windows.Forms.TabPage tabPage1;

        private System.Windows.Forms.Panel MainPanel;

        private System.Windows.Forms.Button TabPageCloseButton;

        #endregion

        #region Private Properties

        /// <summary>
        /// Returns the scaling record of the current oscillogram, creating an empty one (both
        /// factors 0) on first access, or null when no oscillogram is shown.
        /// </summary>
        private OscillogramViewInfo ViewInfo
        {
            get
            {
                if (this.Oscillogram == null)
                {
                    return null;
                }

                if (!this.viewInfo.ContainsKey(this.Oscillogram))
                {
                    this.viewInfo.Add(this.Oscillogram, new OscillogramViewInfo());
                }

                return this.viewInfo[this.Oscillogram];
            }
        }

        /// <summary>
        /// Gets or sets the displayed oscillogram.
        /// </summary>
        public IOscillogram Oscillogram
        {
            // Setting detaches every handler from the previous oscillogram and its channels, then,
            // for a non-null value, writes its zoom range to the chart, attaches the same handlers
            // and redraws all curves; null only detaches.
            get => this.oscillogram;

            private set
            {
                if (this.Oscillogram != null)
                {
                    foreach (var channel in this.Oscillogram.Channels)
                    {
                        channel.PropertyChanged -= this.Channel_PropertyChanged;
                    }

                    this.Oscillogram.Channels.ChannelSignalSourceChanged -= this.Channels_ChannelSignalSourceChanged;
                    this.Oscillogram.Channels.ChannelAdded -= this.Channels_ChannelAdded;
                    this.Oscillogram.Channels.ChannelRemoved -= this.Channels_ChannelRemoved;
                    this.Oscillogram.PropertyChanged -= this.Oscillogram_PropertyChanged;
                }

                this.oscillogram = value;

                if (this.Oscillogram == null)
                {
                    return;
                }

                // The zoom range is written before the redraw so RefreshView starts from this
                // oscillogram's stored visible range.
                this.WriteVisibleViewRangeToView();

                foreach (var channel in this.Oscillogram.Channels)
                {
                    channel.PropertyChanged += this.Channel_PropertyChanged;
                }

                this.Oscillogram.Channels.ChannelSignalSourceChanged += this.Channels_ChannelSignalSourceChanged;
                this.Oscillogram.Channels.ChannelAdded += this.Channels_ChannelAdded;
                this.Oscillogram.Channels.ChannelRemoved += this.Channels_ChannelRemoved;
                this.Oscillogram.PropertyChanged += this.Oscillogram_PropertyChanged;

                this.RefreshView();
            }
        }

        /// <summary>
        /// Gets the oscillogram list.
        /// </summary>
        public IOscillogramList Oscillograms
        {
            get => this.oscillograms;

            // Handlers are moved from the old list to the new one around the tab rebuild, so list
            // events raised in between are not handled twice or by the old list.
            set
            {
                this.UnregisterEvents();
                this.oscillograms = value;
                this.ReloadTabPages();
                this.RegisterEvents();
            }
        }

        /// <summary>
        /// Rebuilds one tab per oscillogram, Tag holding the oscillogram, and places the chart on
        /// the selected tab; the close button shows only for archived oscillograms.
        /// </summary>
        private void ReloadTabPages()
        {
            // The chart is detached first because clearing the pages would otherwise take it away
            // with the old host page.
            this.trendViewHost?.Controls.Remove(this.TrendViewControl);

            this.TabControl.TabPages.Clear();

            if (this.oscillograms == null)
            {
                return;
            }

            foreach (var oscillogram in this.Oscillograms.Oscillograms)
            {
                this.AddTabPage(oscillogram);
            }

            this.trendViewHost = this.TabControl.SelectedTab;

            if (this.trendViewHost != null)
            {
                this.trendViewHost.Controls.Add(this.TrendViewControl);
                this.TrendViewControl.Refresh();
                this.TabPageCloseButton.Visible = this.trendViewHost.Tag is IArchivedOscillogram;
            }
            else
            {
                this.TabPageCloseButton.Visible = false;
            }
        }

        /// <summary>
        /// Adds a tab for one oscillogram; null is ignored.
        /// </summary>
        private void AddTabPage(IOscillogram tabOscillogram)
        {
            if (tabOscillogram == null)
            {
                return;
            }

            var tabText = tabOscillogram.ToString().Trim();

            // Titles over 64 characters are cut to 64, trimmed and end in an ellipsis; a
            // 70-character title becomes its first 64 characters plus "…".
            switch (tabText.Length)
            {
                case var length when length > 64:
                    tabText = tabText.Substring(0, 64).Trim() + "…";
                    break;
            }

            var tabPage = new TabPage
            {
                Tag = tabOscillogram,
                Text = tabText,
                BackColor = Color.Transparent
            };

            // If reading the file name throws, the new page is disposed before the exception is
            // rethrown, so it is not left undisposed.
            try
            {
                if (tabOscillogram is IArchivedOscillogram archivedOscillogram)
                {
                    tabPage.ToolTipText = archivedOscillogram.FileName;
                }
            }
            catch (Exception)
            {
                tabPage.Dispose();
                throw;
            }

            this.TabControl.TabPages.Add(tabPage);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Detaches the list handlers; with no list there is nothing to detach.
        /// </summary>
        private void UnregisterEvents()
        {
            if (this.oscillograms == null)
            {
                return;
            }

            this.oscillograms.OscillogramAdded -= this.Oscillograms_OscillogramAdded;
            this.oscillograms.OscillogramRemoved -= this.Oscillograms_OscillogramRemoved;
            this.oscillograms.OscillogramSelected -= this.Oscillograms_OscillogramSelected;
        }

        /// <summary>
        /// Attaches the handlers for oscillograms being added, removed or selected in the list.
        /// </summary>
        private void RegisterEvents()
        {
            if (this.oscillograms == null)
            {
                return;
            }

            this.oscillograms.OscillogramAdded += this.Oscillograms_OscillogramAdded;
            this.oscillograms.OscillogramRemoved += this.Oscillograms_OscillogramRemoved;
            this.oscillograms.OscillogramSelected += this.Oscillograms_OscillogramSelected;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Refreshes the view for the provided channel.
        /// </summary>
        /// <param name="channel"> The channel. </param>
        public void RefreshView(IChannel channel)
        {
            // Redraws one channel's curve and refreshes the chart; null does nothing.
            if (channel == null)
            {
                return;
            }

            this.DrawCurve(channel, true);
        }

        #endregion

        /// <summary>
        /// Gets or sets a value indicating whether zooming is active.
        /// </summary>
        /// <value> <c>true</c> if zooming is active; otherwise, <c>false</c>. </value>
        public bool IsZoomingActive
        {
            // Reads and writes the current oscillogram's zoom flag, so an oscillogram must be
            // shown.
            get => this.Oscillogram.IsZoomingActive;

            set
            {
                // Only a real change re-applies the view range and resets both scroll bars.
                if (value == this.IsZoomingActive)
                {
                    return;
                }

                this.Oscillogram.IsZoomingActive = value;
                this.WriteVisibleViewRangeToView();
                this.ResetScrollBars();
            }
        }

        /// <summary>
        /// Gets or sets the <c>x</c> minimum view range.
        /// </summary>
        public double XMin
        {
            // XMin to YMax map directly to the visible (actual) range of the chart's first X and Y
            // scale.
            get => this.TrendViewControl.get_XScActualRangeMin(enumXScaleNumber.xScNumber1);
            set => this.TrendViewControl.set_XScActualRangeMin(enumXScaleNumber.xScNumber1, value);
        }

        /// <summary>
        /// Gets or sets the <c>x</c> maximum view range.
        /// </summary>
        public double XMax
        {
            get => this.TrendViewControl.get_XScActualRangeMax(enumXScaleNumber.xScNumber1);
            set => this.TrendViewControl.set_XScActualRangeMax(enumXScaleNumber.xScNumber1, value);
        }

        /// <summary>
        /// Gets or sets the <c>y</c> minimum view range.
        /// </summary>
        public double YMin
        {
            get => this.TrendViewControl.get_YScActualRangeMin(enumYScaleNumber.yScNumber1);
            set => this.TrendViewControl.set_YScActualRangeMin(enumYScaleNumber.yScNumber1, value);
        }

        /// <summary>
        /// Gets or sets the <c>y</c> maximum view range.
        /// </summary>
        public double YMax
        {
            get => this.TrendViewControl.get_YScActualRangeMax(enumYScaleNumber.yScNumber1);
            set => this.TrendViewControl.set_YScActualRangeMax(enumYScaleNumber.yScNumber1, value);
        }

        /// <summary>
        /// Gets the picture from this instance.
        /// </summary>
        /// <value> The picture. </value>
        public object Picture => this.TrendViewControl.Picture;

        /// <summary>
        /// Renders the chart into the device context at the origin with the given size on a white
        /// background.
        /// </summary>
        public void PrintGraph(IntPtr dc, int x, int y, int width, int height)
        {
            // The chart's state is saved and updates locked so the white background used for
            // printing is undone by RestoreTrend in the finally block, even when printing throws.
            short idTrendSaved = this.TrendViewControl.SaveTrend();
            this.TrendViewControl.LockUpdate = true;
            try
            {
                this.TrendViewControl.BackColor = Color.White;
                const enumAngleValue UseDefaultRotation = enumAngleValue.avtDefault;
                const enumLegendStyle UseDefaultLegendStyle = enumLegendStyle.lgtDefault;
                this.TrendViewControl.PrintTrend(dc.ToInt32(), 0, 0, width, height, UseDefaultRotation, UseDefaultLegendStyle);
            }
            finally
            {
                this.TrendViewControl.RestoreTrend(idTrendSaved, true);
                this.TrendViewControl.LockUpdate = false;
            }
        }

        #region Auto Scale

        public void AutoScale()
        {
            // Scaling and zeroing are delegated to the tool base for the shown oscillogram.
            this.ToolBase.AutoScale(this.Oscillogram);
        }

        #endregion

        #region SetToZero

        public void SetAllToZero()
        {
            this.ToolBase.SetAllToZero(this.Oscillogram);
        }

        #endregion

        #region CenterCursor

        /// <summary>
        /// Moves cursor 1 to the sample of the cursor channel nearest the middle of the visible X
        /// range; nothing happens without an oscillogram, visible cursors or a cursor channel.
        /// </summary>
        public void CenterCursor1()
        {
            if (this.Oscillogram == null)
            {
                return;
            }

            if (!this.Oscillogram.IsCursorVisible)
            {
                return;
            }

            if (this.Oscillogram.CursorChannel == null)
            {
                return;
            }

            this.Oscillogram.Cursor1Index = this.FindXMidPoint(this.Oscillogram.CursorChannel);
            this.TrendViewControl.Refresh();
        }

        /// <summary>
        /// Same as CenterCursor1 but moves cursor 2.
        /// </summary>
        public void CenterCursor2()
        {
            if (this.Oscillogram == null)
            {
                return;
            }

            if (!this.Oscillogram.IsCursorVisible)
            {
                return;
            }

            if (this.Oscillogram.CursorChannel == null)
            {
                return;
            }

            this.Oscillogram.Cursor2Index = this.FindXMidPoint(this.Oscillogram.CursorChannel);
            this.TrendViewControl.Refresh();
        }

        public int GraphWidth => this.TrendViewControl.Width;

        public int GraphHeight => this.TrendViewControl.Height;

        /// <summary>
        /// Returns the sample index nearest the centre of the visible X range; for a range 2 to 6
        /// it searches for X = 4.
        /// </summary>
        private int FindXMidPoint(IChannel channel)
        {
            var xMinScale = this.TrendViewControl.get_XScActualRangeMin(enumXScaleNumber.xScNumber1);
            var xMaxScale = this.TrendViewControl.get_XScActualRangeMax(enumXScaleNumber.xScNumber1);
            var maxScale = xMinScale + ((xMaxScale - xMinScale) / 2);
            return this.GetNearestDataPointFromXPosition(channel, maxScale);
        }

        #endregion

        /// <summary>
        /// Gets the tool base.
        /// </summary>
        public IToolBase ToolBase { get; private set; }

        /// <summary>
        /// Gets or sets the presenter.
        /// </summary>
        public IPresenter Presenter { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="IView" /> is readonly.
        /// </summary>
        /// <value> <c>true</c> if readonly; otherwise, <c>false</c>. </value>
        public bool IsReadOnly
        {
            // Read-only is expressed by disabling the chart, which blocks its mouse interaction.
            get => !this.TrendViewControl.Enabled;
            set => this.TrendViewControl.Enabled = !value;
        }

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.Control"></see> and its child controls and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">
        /// true to release both managed and unmanaged resources; false to release
        /// only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // Setting Oscillogram to null detaches the handlers from the model's oscillogram and
            // channels, so the model no longer calls into this disposed control.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            this.Oscillogram = null;
            this.Presenter = null;

            base.Dispose(disposing);
        }

        /// <summary>
        /// Refreshes the whole view.
        /// </summary>
        public void RefreshView()
        {
            // Redraws every channel with per-curve refresh off and refreshes the chart once at the
            // end; an oscillogram must be set.
            this.TrendViewControl.SuspendLayout();

            try
            {
                this.ClearCurves();

                foreach (var channel in this.Oscillogram.Channels)
                {
                    this.DrawCurve(channel, false);
                }

                this.TrendViewControl.Refresh();
                // Scroll bar visibility and the zoom range are applied after the curves exist, so
                // the chart's data range is already current.
                this.IsHorizontalScrollBarVisible = this.IsHorizontalScrollBarNeeded;
                this.WriteVisibleViewRangeToView();
            }
            finally
            {
                this.TrendViewControl.ResumeLayout(true);
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance horizontal scroll bar is needed.
        /// </summary>
        /// <value> <c>true</c> if this instance is horizontal scroll bar needed; otherwise, <c>false</c>. </value>
        private bool IsHorizontalScrollBarNeeded =>
            this.Oscillogram is IMergedOscillogram ||
            (this.Oscillogram is IOnlineOscillogram onlineRecording ?
            this.Oscillogram.ViewTimeBase < onlineRecording.RecordSetup.TimeBase :
            this.Oscillogram.ViewTimeBase < this.Oscillogram.TimeBase);

        /// <summary>
        /// Handles a model property change.
        /// </summary>
        private void Oscillogram_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Events from a previously shown oscillogram are ignored.
            if (sender != this.Oscillogram)
            {
                return;
            }

            switch (e.PropertyName)
            {
                // Cursor changes need only a repaint, because cursors are drawn in PostDrawCurves.
                case nameof(Oscillogram.IsCursorVisible):
                case nameof(Oscillogram.CursorChannel):
                case nameof(Oscillogram.Cursor1Index):
                case nameof(Oscillogram.Cursor2Index):
                    this.TrendViewControl.Refresh();
                    break;

                // All curve X values include the oscillogram position, so a position change
                // redraws every curve.
                case nameof(Oscillogram.Position):
                    this.RefreshView();
                    this.UpdateHorizontalScrollBar();
                    break;

                // A time base change redraws only merged oscillograms.
                case nameof(Oscillogram.TimeBase):
                    if (this.Oscillogram is IMergedOscillogram)
                    {
                        this.RefreshView();
                        this.UpdateHorizontalScrollBar();
                    }
                    break;

                case nameof(Oscillogram.ViewTimeBase):
                    this.RefreshView();
                    this.IsHorizontalScrollBarVisible = this.IsHorizontalScrollBarNeeded;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Handles a models oscillogram selected.
        /// </summary>
        private void Oscillograms_OscillogramSelected(object sender, OscillogramEventArgs args)
        {
            // When the tab change itself set the selection, the tab is already correct.
            if (this.updatingViewToModel)
            {
                return;
            }

            // Looks up the tab by reference to the oscillogram; if none matches, SelectedTab
            // becomes null. Setting SelectedTab raises the Selected event handled by
            // TabControl_Selected, which attaches the oscillogram.
            TabPage selectedTabPage = null;
            foreach (TabPage tabPage in this.TabControl.TabPages)
            {
                if (tabPage.Tag == args.Oscillogram)
                {
                    selectedTabPage = tabPage;
                    break;
                }
            }

            this.TabControl.SelectedTab = selectedTabPage;
        }

        /// <summary>
        /// Handles a models oscillogram removed.
        /// </summary>
        private void Oscillograms_OscillogramRemoved(object sender, OscillogramEventArgs args)
        {
            // Removes the tab whose Tag is the removed oscillogram, if any.
            TabPage removedTabPage = null;
            foreach (TabPage tabPage in this.TabControl.TabPages)
            {
                if (tabPage.Tag == args.Oscillogram)
                {
                    removedTabPage = tabPage;
                    break;
                }
            }

            if (removedTabPage != null)
            {
                this.TabControl.TabPages.Remove(removedTabPage);
            }
        }

        /// <summary>
        /// Handles a models oscillogram added.
        /// </summary>
        private void Oscillograms_OscillogramAdded(object sender, OscillogramEventArgs args)
        {
            this.AddTabPage(args.Oscillogram);
        }

        /// <summary>
        /// Handles a models channel removed from the collection.
        /// </summary>
        private void Channels_ChannelRemoved(object sender, ChannelEventArgs args)
        {
            // The removed channel's signal source is cleared and its handler detached before the
            // scroll bar is recomputed from the remaining data.
            args.Channel.SignalSource = null;

            args.Channel.PropertyChanged -= this.Channel_PropertyChanged;

            this.UpdateHorizontalScrollBar();
        }

        /// <summary>
        /// Handles a models channel added to the collection.
        /// </summary>
        private void Channels_ChannelAdded(object sender, ChannelEventArgs args)
        {
            // The new curve is drawn before the handler is attached, then the horizontal bar
            // follows the possibly wider data range.
            this.DrawCurve(args.Channel, true);

            args.Channel.PropertyChanged += this.Channel_PropertyChanged;

            this.UpdateHorizontalScrollBar();
        }

        /// <summary>
        /// Handles a models device facade transfered channel signal change.
        /// </summary>
        private void Channels_ChannelSignalSourceChanged(object sender, ChannelEventArgs args)
        {
            // Redraws the one affected curve with layout suspended and updates the scroll bar,
            // which depends on the new data range.
            this.TrendViewControl.SuspendLayout();
            try
            {
                this.DrawCurve(args.Channel, true);
                this.UpdateHorizontalScrollBar();
            }
            finally
            {
                this.TrendViewControl.ResumeLayout(true);
            }
        }

        /// <summary>
        /// Handles a model property change.
        /// </summary>
        private void Channel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any property change of a channel redraws its whole curve.
            if (!(sender is IChannel changedChannel))
            {
                return;
            }
            this.DrawCurve(changedChannel, true);
        }

        /// <summary>
        /// Handles post draw curves event.
        /// </summary>
        private void TrendViewControl_PostDrawCurves(object sender, _DTrendEvents_PostDrawCurvesEvent e)
        {
            if (this.Oscillogram == null)
            {
                return;
            }

            int xPos = 0;
            int yPos = 0;
            int insidePos = 0;
            int bottomPos = 0;

            // Marks each visible channel that has a source and a position on the right edge of the
            // plot: a 3-pixel line from the right border leftwards by 2% of the width; for a
            // 500-pixel plot it runs from left+500 to left+490.
            foreach (IChannel channel in this.Oscillogram.Channels)
            {
                if (!channel.IsVisible || channel.SignalSource == null || channel.Position == null)
                {
                    continue;
                }
                this.TrendViewControl.YScCalculatePoint(enumYScaleNumber.yScNumber1, e.hDC, channel.Position.ToDouble(), ref xPos, ref yPos);
                NativeMethods.DrawLine(e.hDC, e.iRLeft + e.iRWidth, yPos, Convert.ToInt32(e.iRLeft + (e.iRWidth) - (e.iRWidth * 0.02)), yPos, Color.FromArgb(channel.Color), 3, string.Empty, 0);
            }

            // Cursors are painted after the channel markers, so they lie on top of them.
            this.PaintCursorLines(e.hDC);

            var recording = this.Oscillogram as IOnlineOscillogram;
            // Online oscillograms take the trigger from their record setup, others from the
            // oscillogram; no marker is drawn without a trigger, with a negative index or a
            // positive delay.
            ITrigger trigger = recording != null ? recording.RecordSetup.Trigger : this.Oscillogram.Trigger;

            if (trigger == null || trigger.TriggerIndex < 0 || trigger.Delay > 0)
            {
                return;
            }

            double triggerPos;

            if (recording != null)  // Online case
            {
                // Same X mapping as curve samples but with the recording time base: index 500,
                // sample rate 2, time base 1000 gives 1.0 plus the position.
                triggerPos = Convert.ToDouble(trigger.TriggerIndex) * Convert.ToDouble(recording.RecordSetup.SampleRate) / recording.RecordSetup.TimeBase + this.Oscillogram.Position;
            }
            else                    // Archived case
            {
                triggerPos = Convert.ToDouble(trigger.TriggerIndex) * Convert.ToDouble(this.Oscillogram.SampleRate) / this.Oscillogram.TimeBase + this.Oscillogram.Position;
            }

            this.TrendViewControl.XScCalculatePoint(enumXScaleNumber.xScNumber1, e.hDC, triggerPos, ref bottomPos, ref yPos);
            int tempXPos = 0;

            // Uses the non-short-circuit & so both pixel rows are computed: insidePos gets the row
            // of the Y range minimum and xPos the row of the maximum. A black triangle is drawn at
            // each edge above the trigger column.
            if (this.TrendViewControl.YScCalculatePoint(enumYScaleNumber.yScNumber1, e.hDC, this.TrendViewControl.get_YScActualRangeMin(enumYScaleNumber.yScNumber1), ref tempXPos, ref insidePos) &
                this.TrendViewControl.YScCalculatePoint(enumYScaleNumber.yScNumber1, e.hDC, this.TrendViewControl.get_YScActualRangeMax(enumYScaleNumber.yScNumber1), ref tempXPos, ref xPos))
            {
                using (Graphics graphics = Graphics.FromHdc(new IntPtr(e.hDC)))
                {
                    graphics.FillPolygon(Brushes.Black, new[] { new Point(bottomPos - 5, xPos - 2), new Point(bottomPos + 5, xPos - 2), new Point(bottomPos, xPos + 9) });
                    graphics.FillPolygon(Brushes.Black, new[] { new Point(bottomPos, insidePos - 9), new Point(bottomPos - 5, insidePos + 2), new Point(bottomPos + 5, insidePos + 2) });
                }
            }
        }

        /// <summary>
        /// Handle mouse brought to move over the graph.
        /// </summary>
        private void TrendViewControl_MouseMoveEvent(object sender, _DTrendEvents_MouseMoveEvent e)
        {
            if (this.Oscillogram == null)
            {
                return;
            }

            // Cursor switching reacts only to hovering with no mouse button pressed.
            if (e.button != 0)
            {
                return;
            }

            int xPosScale = 0;
            int yPos = 0;

            // Computes the pixel column of the cursor that is not currently active.
            this.TrendViewControl.XScCalculatePoint(enumXScaleNumber.xScNumber1, this.TrendViewControl.hWnd, this.GetScaledCurveXValue(this.Oscillogram.CursorChannel, this.activeRuler == 1 ? this.Oscillogram.Cursor2Index : this.Oscillogram.Cursor1Index), ref xPosScale, ref yPos);
            // Columns are integers, so this triggers only when the mouse is within one pixel of
            // that cursor.
            if (Math.Abs(e.x - xPosScale) > 1.02)
            {
                return;
            }

            // Toggles 1 to 2 and 2 to 1: (1 % 2) + 1 = 2, (2 % 2) + 1 = 1. The repaint moves the
            // chart's ruler to the newly active cursor.
            this.activeRuler = (this.activeRuler % 2) + 1;
            this.TrendViewControl.Refresh();
        }

        /// <summary>
        /// Handle ruler position change.
        /// </summary>
        private void TrendViewControl_RulerPosChanged(object sender, _DTrendEvents_RulerPosChangedEvent e)
        {
            var value = 0.0;
            // Converts the dragged ruler's pixel column into an X scale value and snaps the active
            // cursor to a sample.
            this.TrendViewControl.XScCalculateValue(enumXScaleNumber.xScNumber1, this.TrendViewControl.hWnd, e.xPos, 0, ref value);
            this.SetRulerGridScaleXPosition(value);
        }

        /// <summary>
        /// Handle x scale change.
        /// </summary>
        private void TrendViewControl_XScaleChanged(object sender, _DTrendEvents_XScaleChangedEvent e)
        {
            // After the user zooms or pans the X scale, the scroll bar is recomputed and the new
            // visible range is stored in the model.
            this.UpdateHorizontalScrollBar();
            this.ReadVisibleViewRangeFromView();
        }

        /// <summary>
        /// Handle y scale change.
        /// </summary>
        private void TrendViewControl_YScaleChanged(object sender, _DTrendEvents_YScaleChangedEvent e)
        {
            // Only the first Y scale, the one every curve uses, drives the vertical bar and the
            // model range.
            if (e.yScaleNumber != enumYScaleNumber.yScNumber1)
            {
                return;
            }

            this.UpdateVerticalScrollBar();
            this.ReadVisibleViewRangeFromView();
        }

        /// <summary>
        /// Indicates whether the scroll bars are currently being reset.
        /// </summary>
        private bool isUpdatingScrollBars;

        /// <summary>
        /// Handles horizontal scroll bar value change.
        /// </summary>
        private void HorizontalScrollBar_ValueChanged(object sender, EventArgs e)
        {
            if (this.isUpdatingScrollBars)
            {
                return;
            }

            // A user-driven scroll moves the chart's visible X range.
            this.UpdateHorizontalViewPosition();
        }

        /// <summary>
        /// Handles vertical scroll bar value change.
        /// </summary>
        private void VerticalScrollBar_ValueChanged(object sender, EventArgs e)
        {
            if (this.isUpdatingScrollBars)
            {
                return;
            }

            // A user-driven scroll moves the chart's visible Y range.
            this.UpdateVerticalViewPosition();
        }

        /// <summary>
        /// Handles the selected view.
        /// </summary>
        private void TabControl_Selected(object sender, TabControlEventArgs e)
        {
            // The flag blocks reentry and lets Oscillograms_OscillogramSelected ignore the model
            // echo of this change.
            if (this.updatingViewToModel)
            {
                return;
            }

            this.updatingViewToModel = true;

            try
            {
                // Only one chart exists, so it is moved from the old host page to the newly
                // selected page.
                this.trendViewHost.Controls.Remove(this.TrendViewControl);

                this.trendViewHost = e.TabPage;

                if (this.trendViewHost != null)
                {
                    this.trendViewHost.Controls.Add(this.TrendViewControl);
                }

                // The model selection is updated first, then Oscillogram re-subscribes and redraws
                // for the newly selected oscillogram.
                this.Oscillograms.SelectedOscillogram = e.TabPage.Tag as IOscillogram;
                this.TabPageCloseButton.Visible = e.TabPage.Tag is IArchivedOscillogram;

                this.Oscillogram = this.Oscillograms.SelectedOscillogram;
            }
            finally
            {
                this.updatingViewToModel = false;
            }
        }

        /// <summary>
        /// Closes the selected tab when it holds an archived oscillogram; other tabs cannot be
        /// closed.
        /// </summary>
        private void TabPageCloseButton_Click(object sender, EventArgs e)
        {
            var activeTabPage = this.TabControl.SelectedTab;

            if (activeTabPage == null)
            {
                return;
            }

            var selectedPosition = this.TabControl.TabPages.IndexOf(activeTabPage);

            if (!(activeTabPage.Tag is IArchivedOscillogram oscillogram))
            {
                return;
            }

            // Removing from the list raises OscillogramRemoved, which deletes the tab; the
            // previous tab is then selected, or the first: closing position 2 selects 1, closing
            // position 0 selects 0.
            this.Oscillograms.Remove(oscillogram);

            this.TabControl.SelectedIndex = Math.Max(0, selectedPosition - 1);
        }

        /// <summary>
        /// Guards DrawCurve against reentry, for example when chart calls raise events that redraw
        /// again.
        /// </summary>
        private bool isDrawCurveEntered = false;

        /// <summary>
        /// Draws the curve for the given channel.
        /// </summary>
        /// <param name="channel"> The channel. </param>
        /// <param name="doRefresh"> if set to <c>true</c> [do refresh]. </param>
        private void DrawCurve(IChannel channel, bool doRefresh)
        {
            // A nested call is dropped rather than queued, so the curve keeps whatever the outer
            // call draws.
            if (this.isDrawCurveEntered)
            {
                return;
            }

            this.isDrawCurveEntered = true;

            try
            {
                if (this.Oscillogram == null)
                {
                    return;
                }

                // Channels not in the shown oscillogram are not drawn; channel numbers are cast
                // directly to curve numbers.
                if (!this.Oscillogram.Channels.Contains(channel))
                {
                    return;
                }

                if (channel == null)
                {
                    return;
                }

                enumCurveNumber curveNumber = (enumCurveNumber)(int)channel.Number;

                // Old curve data is deleted first so a channel without a signal source ends up as
                // an empty curve that still gets its attributes below.
                this.TrendViewControl.DeleteData(curveNumber);

                if (channel.RecordedValues.Count < 0)
                {
                    return;
                }

                try
                {
                    this.TrendViewControl.SuspendLayout();
                    List<PrivatePoint> recordedPoints = new List<PrivatePoint>();
                    var inverted = channel.IsInverted ? -1 : 1;

                    if (channel.SignalSource != null)
                    {
                        // Boolean signals, or the tool base's stepped-only mode, are drawn as left
                        // steps; all others are joined linearly.
                        this.TrendViewControl.set_CurveInterpolStyle(
                            curveNumber,
                            channel.SignalSource.NumberSet.ToString() == NumberSet.BOOL.ToString() || this.ToolBase.IsSteppedCurveDrawStyleOnlyActive
                                ? enumCurveInterpolStyle.cvtStepLeft
                                : enumCurveInterpolStyle.cvtLinear);

                        // Start offset, time base and sample rate come from the oscillogram;
                        // online oscillograms take the sample rate from their record setup, and
                        // merged ones shift each child's curve by its start position in view time
                        // base units.
                        double displayStartOffset = this.Oscillogram.Position;
                        UInt64 displayTimebase = this.Oscillogram.ViewTimeBase;
                        UInt64 sourceSampleRate = this.Oscillogram.SampleRate;

                        IMergedOscillogram mergedOscillogram = this.Oscillogram as IMergedOscillogram;
                        IOnlineOscillogram onlineOscillogram = this.Oscillogram as IOnlineOscillogram;
                        if (onlineOscillogram != null)
                        {
                            sourceSampleRate = onlineOscillogram.RecordSetup.SampleRate;
                            displayTimebase = onlineOscillogram.ViewTimeBase;
                        }

                        // Calculate the time base difference between the merge oscillogram and a child ocsillogram and add displayStartOffset to the normal offset
                        if (mergedOscillogram != null)
                        {
                            displayStartOffset = this.Oscillogram.Position + mergedOscillogram.GetPosition(channel.ParentOscillogram) / (double)displayTimebase;

                            IMergedChannel mergedChannel = channel as IMergedChannel;
                            if (mergedChannel != null)
                            {
                                sourceSampleRate = mergedChannel.ParentOscillogram.SampleRate;
                            }
                        }

                        // Average X spacing between valid samples; a later gap wider than 1.4
                        // times this average keeps invalid samples inside it. With an average of
                        // 0.1, gaps over 0.14 qualify.
                        double glichtHighlightThreshold = Math.Abs(CalculatePointDistanceAverage(channel.RecordedValues, sourceSampleRate, displayTimebase));

                        for (int index = 0; index < channel.RecordedValues.Count; index++)
                        {
                            INumber valueToDraw = channel.RecordedValues[index].Value;
                            IScaled signalSourceIscaled = channel.SignalSource as IScaled;

                            if (signalSourceIscaled != null)
                            {
                                valueToDraw = signalSourceIscaled.Scale(valueToDraw);
                            }

                            // Display value is (value + offset) / div, negated if inverted, plus
                            // the channel position: value 3, offset -1, div 0.5, position 1 gives
                            // 2 / 0.5 + 1 = 5.
                            double yAxisPixelValue = (inverted * (valueToDraw.ToDouble() + channel.Offset.ToDouble()) / channel.Div.ToDouble()) + channel.Position.ToDouble();

                            // X is index times sample rate over view time base plus the start
                            // offset: index 50, rate 10, time base 1000 gives 0.5 plus offset.
                            // Positive quality marks a sample valid.
                            var point = new PrivatePoint((Convert.ToDouble(sourceSampleRate) * index / Convert.ToDouble(displayTimebase)) + displayStartOffset, yAxisPixelValue, channel.RecordedValues[index].Quality > 0);
                            // Only valid samples are sent by default; invalid ones are sent only
                            // when a wide gap below activates them.
                            point.IsActive = point.IsValid;
                            recordedPoints.Add(point);

                            if (point.IsValid)
                            {
                                int index2;
                                // Scans back to the previous valid point, skipping the current one
                                // and any invalid ones between.
                                for (index2 = recordedPoints.Count - 2; index2 >= 0 && recordedPoints[index2].IsValid == false; index2--)
                                {
                                }

                                // For a wide gap, every point from that previous valid one to the
                                // current one is activated, so the invalid samples in between are
                                // passed on with their invalid flag.
                                if (index2 >= 0 && Math.Abs(point.X - recordedPoints[index2].X) > glichtHighlightThreshold * 1.4)
                                {
                                    for (int index3 = index2; index3 < recordedPoints.Count; index3++)
                                    {
                                        recordedPoints[index3].IsActive = true;
                                    }
                                }
                            }
                        }
                    }

                    this.TrendViewControl.set_CurveVisible(curveNumber, channel.IsVisible);
                    this.TrendViewControl.set_CurveEnabled(curveNumber, true);
                    this.TrendViewControl.set_CurveSymbol(curveNumber, enumSymbolNumber.syNone);
                    this.TrendViewControl.set_CurveColor(curveNumber, (uint)ColorTranslator.ToWin32(Color.FromArgb(channel.Color)));
                    this.TrendViewControl.set_CurveRelatedXScale(curveNumber, enumXScaleNumber.xScNumber1);
                    this.TrendViewControl.set_CurveRelatedYScale(curveNumber, enumYScaleNumber.yScNumber1);
                    this.TrendViewControl.set_CurveDispAverageComp(curveNumber, false);
                    this.TrendViewControl.set_CurveDispRangeComp(curveNumber, false);
                    this.TrendViewControl.set_CurveRangeFillStyle(curveNumber, enumCurveRangeFillStyle.gfsNone);

                    // Only active points are copied; dataZ carries 1 for invalid and 0 for valid
                    // points to the chart.
                    int numOfDataPoints = recordedPoints.Count(value => value.IsActive);
                    var dataX = new double[numOfDataPoints];
                    var dataY = new double[numOfDataPoints];
                    var dataZ = new int[numOfDataPoints];
                    int position = 0;
                    foreach (var point in recordedPoints)
                    {
                        if (point.IsActive)
                        {
                            dataX[position] = point.X;
                            dataY[position] = point.Y;
                            dataZ[position] = point.IsValid ? 0 : 1;
                            position++;
                        }
                    }

                    this.TrendViewControl.AddXDataSA(curveNumber, dataX, dataX.Length);
                    this.TrendViewControl.AddYDataSA(curveNumber, dataY, dataZ, true, dataY.Length);

                    return;
                }
                finally
                {
                    // Resumes layout with the caller's refresh choice; RefreshView passes false
                    // and refreshes once after all curves.
                    this.TrendViewControl.ResumeLayout(doRefresh);
                }
            }
            finally
            {
                // The guard is cleared on every exit, including the early returns and exceptions.
                this.isDrawCurveEntered = false;
            }
        }

        /// <summary>
        /// Holds the scroll bar scaling factors of an oscillogram.
        /// </summary>
        private class OscillogramViewInfo
        {
            /// <summary>
            /// Multiplier from X scale units to horizontal scroll bar units; 0 means no mapping
            /// exists and scroll events are ignored.
            /// </summary>
            public double XFactor;

            /// <summary>
            /// Multiplier from Y scale units to vertical scroll bar units, with the sign flipped
            /// because the bar grows downwards; 0 disables vertical scrolling.
            /// </summary>
            public double YFactor;
        }

        /// <summary>
        /// Private implementation
        /// </summary>
        private class PrivatePoint
        {
            public readonly double X;

            public readonly double Y;

            /// <summary>
            /// True when the sample's quality is positive.
            /// </summary>
            public readonly bool IsValid;

            /// <summary>
            /// True when the point is sent to the chart.
            /// </summary>
            public bool IsActive;

            public PrivatePoint(double x, double y, bool isValid)
            {
                this.X = x;
                this.Y = y;
                this.IsValid = isValid;
                this.IsActive = false;
            }
        }

        /// <summary>
        /// Calculate the average of distance between all points (not using invalid once)
        /// </summary>
        /// <param name="recordedValues">Collection of recorded values to analyze</param>
        /// <param name="sampleRate"></param>
        /// <param name="timeBase"></param>
        /// <returns>Average</returns>
        private static double CalculatePointDistanceAverage(System.Collections.ObjectModel.ReadOnlyCollection<IRecordedValue> recordedValues, double sampleRate, double timeBase)
        {
            // Returns 0 for a null or empty collection, and, through the catch, when no sample is
            // valid, because First then throws.
            double result = 0;
            if (recordedValues == null)
            {
                return result;
            }

            if (recordedValues.Count == 0)
            {
                return result;
            }

            try
            {

                int lastIndex = recordedValues.IndexOf(recordedValues.First(x => x.Quality != 0));
                int count = 0;
                // Each pass measures from lastIndex to the next valid index j, converts the index
                // distance to X units and resumes at j + 1.
                while (lastIndex >= 0 && lastIndex < recordedValues.Count)
                {
                    int j;
                    for (j = lastIndex + 1; j < recordedValues.Count && recordedValues[j].Quality == 0; j++)
                    {
                    }
                    // Index distance times sample rate over time base: with all samples valid,
                    // rate 1 and time base 1, each pass adds 1, so the average is 1.
                    double diff = sampleRate * (j - lastIndex) / timeBase;
                    result += diff;
                    count++;
                    lastIndex = j + 1;
                }
                // count is at least 1 here, because the loop starts on a valid index inside the
                // collection.
                result = result / count;
            }
            catch (Exception)
            {
                result = 0;
            }

            return result;
        }

        /// <summary>
        /// Clears all curves.
        /// </summary>
        private void ClearCurves()
        {
            // Deletes curves 1 up to the device's channel count; errors are reported through the
            // frame environment without interrupting the caller.
            try
            {
                if (this.ToolBase?.DeviceFacade == null)
                {
                    return;
                }

                for (int channelIndex = 1; channelIndex <= this.ToolBase.DeviceFacade.ChannelCount; ++channelIndex)
                {
                    this.TrendViewControl.DeleteData((enumCurveNumber)channelIndex);
                }
            }
            catch (Exception exception)
            {
                this.ToolBase?.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowQuietError("<<<Exception>>>", exception);
            }
        }

        /// <summary>
        /// Paints the cursor lines.
        /// </summary>
        /// <param name="hDc"> The hdc. </param>
        private void PaintCursorLines(int hDc)
        {
            // Ruler visibility follows cursor visibility on every paint; a hidden ruler is also
            // moved with the hidden style.
            this.TrendViewControl.Ruler = this.Oscillogram.IsCursorVisible;
            if (!this.TrendViewControl.Ruler)
            {
                const enumRulerStyle rulerHidden = enumRulerStyle.rsHidden;
                const int rulerPosHidden = 10;
                this.TrendViewControl.SetRulerPos(rulerHidden, rulerPosHidden, 0);
            }

            if (this.Oscillogram == null)
            {
                return;
            }

            if (!this.Oscillogram.IsCursorVisible)
            {
                return;
            }

            int xPos = 0;
            int yPos = 0;
            int insidePos = 0;
            // Pixel column of cursor 1's sample on the cursor channel.
            var value = this.GetScaledCurveXValue(this.Oscillogram.CursorChannel, this.Oscillogram.Cursor1Index);
            this.TrendViewControl.XScCalculatePoint(enumXScaleNumber.xScNumber1, this.TrendViewControl.hWnd, value, ref xPos, ref yPos);       // Cursor 1

            // The active cursor is carried by the chart's draggable ruler, whose dragging raises
            // RulerPosChanged; the inactive one is drawn with line style 2 down to row 1500 and
            // labelled.
            if (this.activeRuler == 1)                                  // Active Ruler is red
            {
                const enumLineStyle rulerSolid = enumLineStyle.lsSolid;
                const short rulerWidth = 1;
                this.TrendViewControl.RulerLineStyle = rulerSolid;
                this.TrendViewControl.RulerLineWidth = rulerWidth;
                this.TrendViewControl.SetRulerPos(enumRulerStyle.rsVerticalXScale1, xPos, yPos);
                NativeMethods.DrawLabel(hDc, xPos, 0, Color.Red, 1, "I");
            }
            else
            {
                const int lineEnd = 1500;
                const short rulerWidth = 1;
                const short styleSecond = 2;
                NativeMethods.DrawLine(hDc, xPos, 0, xPos, lineEnd, Color.Red, rulerWidth, "I", styleSecond);
            }

            int topPos = 0;
            int bottomPos = 0;
            // topPos receives the pixel row of the Y range minimum and bottomPos that of the
            // maximum; both must succeed before the red end triangles are drawn.
            bool intersectionPointNotNull = this.TrendViewControl.YScCalculatePoint(enumYScaleNumber.yScNumber1, hDc, this.TrendViewControl.get_YScActualRangeMin(enumYScaleNumber.yScNumber1), ref insidePos, ref topPos);
            intersectionPointNotNull &= this.TrendViewControl.YScCalculatePoint(enumYScaleNumber.yScNumber1, hDc, this.TrendViewControl.get_YScActualRangeMax(enumYScaleNumber.yScNumber1), ref insidePos, ref bottomPos);
            if (intersectionPointNotNull)
            {
                using (Graphics graphics = Graphics.FromHdc(new IntPtr(hDc)))
                {
                    graphics.FillPolygon(Brushes.Red, new[] { new Point(xPos - 6, bottomPos - 2), new Point(xPos + 6, bottomPos - 2), new Point(xPos, bottomPos + 10) });
                    graphics.FillPolygon(Brushes.Red, new[] { new Point(xPos, topPos - 10), new Point(xPos - 6, topPos + 2), new Point(xPos + 6, topPos + 2) });
                }
            }

            // Cursor 2 reuses the rows and success flag computed for cursor 1, as the Y range is
            // the same.
            value = this.GetScaledCurveXValue(this.Oscillogram.CursorChannel, this.Oscillogram.Cursor2Index);
            this.TrendViewControl.XScCalculatePoint(enumXScaleNumber.xScNumber1, this.TrendViewControl.hWnd, value, ref xPos, ref yPos);   // Cursor 2
            if (this.activeRuler == 2)                                  // Active Ruler is red
            {
                const enumLineStyle rulerSolid = enumLineStyle.lsSolid;
                const short rulerWidth = 1;
                this.TrendViewControl.RulerLineStyle = rulerSolid;
                this.TrendViewControl.RulerLineWidth = rulerWidth;
                this.TrendViewControl.SetRulerPos(enumRulerStyle.rsVerticalXScale1, xPos, yPos);
                NativeMethods.DrawLabel(hDc, xPos, 0, Color.Red, 1, "II");
            }
            else
            {
                const int lineEnd = 1500;
                const short rulerWidth = 1;
                const short styleSecond = 2;
                NativeMethods.DrawLine(hDc, xPos, 0, xPos, lineEnd, Color.Red, rulerWidth, "II", styleSecond);
            }

            if (intersectionPointNotNull)
            {
                using (Graphics graphics = Graphics.FromHdc(new IntPtr(hDc)))
                {
                    graphics.FillPolygon(Brushes.Red, new[] { new Point(xPos - 6, bottomPos - 2), new Point(xPos + 6, bottomPos - 2), new Point(xPos, bottomPos + 10) });
                    graphics.FillPolygon(Brushes.Red, new[] { new Point(xPos, topPos - 10), new Point(xPos - 6, topPos + 2), new Point(xPos + 6, topPos + 2) });
                }
            }

            // Horizontal level lines need a visible cursor channel with samples.
            if (this.Oscillogram.CursorChannel == null)
            {
                return;
            }

            if (this.Oscillogram.CursorChannel.RecordedValues == null)
            {
                return;
            }

            if (this.Oscillogram.CursorChannel.RecordedValues.Count == 0)
            {
                return;
            }

            if (!this.Oscillogram.CursorChannel.IsVisible)
            {
                return;
            }

            // Same display formula as DrawCurve, with the sign applied after the division, which
            // gives the same result.
            var sign = this.Oscillogram.CursorChannel.IsInverted ? -1 : 1;
            // A negative index leaves that cursor without a level line; the active cursor's line
            // uses style 0, the other style 2.
            if (this.Oscillogram.Cursor1Index >= 0)
            {
                INumber cursorValue = this.Oscillogram.CursorChannel.RecordedValues[this.Oscillogram.Cursor1Index].Value;

                IScaled signalSourceIScaled = this.Oscillogram.CursorChannel.SignalSource as IScaled;
                if (signalSourceIScaled != null)
                {
                    cursorValue = signalSourceIScaled.Scale(cursorValue);
                }
                var yAxisValue = ((cursorValue.ToDouble() + this.Oscillogram.CursorChannel.Offset.ToDouble()) / this.Oscillogram.CursorChannel.Div.ToDouble() * sign) + this.Oscillogram.CursorChannel.Position.ToDouble();
                this.TrendViewControl.YScCalculatePoint(enumYScaleNumber.yScNumber1, this.TrendViewControl.hWnd, yAxisValue, ref xPos, ref yPos);
                NativeMethods.DrawLine(hDc, 0, yPos, 1500, yPos, Color.Red, 1, string.Empty, this.activeRuler == 1 ? (short)0 : (short)2);
            }

            if (this.Oscillogram.Cursor2Index >= 0)
            {
                INumber cursorValue = this.Oscillogram.CursorChannel.RecordedValues[this.Oscillogram.Cursor2Index].Value;

                IScaled signalSourceIScaled = this.Oscillogram.CursorChannel.SignalSource as IScaled;
                if (signalSourceIScaled != null)
                {
                    cursorValue = signalSourceIScaled.Scale(cursorValue);
                }
                var yAxisValue = ((cursorValue.ToDouble() + this.Oscillogram.CursorChannel.Offset.ToDouble()) / this.Oscillogram.CursorChannel.Div.ToDouble() * sign) + this.Oscillogram.CursorChannel.Position.ToDouble();
                this.TrendViewControl.YScCalculatePoint(enumYScaleNumber.yScNumber1, this.TrendViewControl.hWnd, yAxisValue, ref xPos, ref yPos);
                NativeMethods.DrawLine(hDc, 0, yPos, 1500, yPos, Color.Red, 1, string.Empty, this.activeRuler == 2 ? (short)0 : (short)2);
            }
        }

        /// <summary>
        /// Sets the ruler grid scale x position.
        /// </summary>
        /// <param name="value"> The value. </param>
        private void SetRulerGridScaleXPosition(double value)
        {
            // Snaps the active cursor to the sample nearest the given X value and puts the ruler
            // on that sample's column; a value of exactly 0 only re-places the ruler.
            int xPos = 0;
            int yPos = 0;

            if (this.Oscillogram.CursorChannel == null)
            {
                return;
            }

            if (!value.Equals(0.0))
            {
                if (this.activeRuler == 1)
                {
                    this.Oscillogram.Cursor1Index = this.GetNearestDataPointFromXPosition(this.Oscillogram.CursorChannel, value);
                }
                else
                {
                    this.Oscillogram.Cursor2Index = this.GetNearestDataPointFromXPosition(this.Oscillogram.CursorChannel, value);
                }
            }

            var xPosValue = this.GetScaledCurveXValue(this.Oscillogram.CursorChannel, this.activeRuler == 1 ? this.Oscillogram.Cursor1Index : this.Oscillogram.Cursor2Index);
            this.TrendViewControl.XScCalculatePoint(enumXScaleNumber.xScNumber1, this.TrendViewControl.hWnd, xPosValue, ref xPos, ref yPos);

            this.TrendViewControl.SetRulerPos(enumRulerStyle.rsVerticalXScale1, xPos, xPos);
        }

        /// <summary>
        /// Gets the nearest data point from x position.
        /// </summary>
        /// <param name="channel"> The channel. </param>
        /// <param name="xPosScaleToSearch"> The x position scale to search. </param>
        /// <returns> </returns>
        private int GetNearestDataPointFromXPosition(IChannel channel, double xPosScaleToSearch)
        {
            // index remembers the last valid sample before the current one.
            int index = 0;

            // A channel without samples is replaced by the first channel of the oscillogram that
            // has any; if none has samples, 0 is returned.
            if (channel.RecordedValues.Count <= 0)
            {
                foreach (var searchChannel in this.Oscillogram.Channels)
                {
                    if (searchChannel == null || searchChannel.RecordedValues == null || searchChannel.RecordedValues.Count <= 0)
                    {
                        continue;
                    }

                    channel = searchChannel;
                    break;
                }
            }

            if (channel.RecordedValues.Count <= 0)
            {
                return 0;
            }

            // Values past the last sample clamp to the last index and values before the first to
            // 0.
            if (xPosScaleToSearch > this.GetScaledCurveXValue(channel, channel.RecordedValues.Count - 1))
            {
                return channel.RecordedValues.Count - 1;
            }

            if (xPosScaleToSearch < this.GetScaledCurveXValue(channel, 0))
            {
                return 0;
            }

            // Invalid samples are skipped. At the first valid sample at or beyond the target, the
            // closer of it and the previous valid one wins, the later on a tie: X values 0, 0.1,
            // 0.2 and target 0.13 give index 1.
            for (int i = 0; i < channel.RecordedValues.Count; i++)
            {
                if (channel.RecordedValues[i].Quality == 0)
                {
                    continue;
                }

                var xPos = this.GetScaledCurveXValue(channel, i);
                if (xPos == xPosScaleToSearch)
                {
                    return i;
                }

                if (xPos >= xPosScaleToSearch)
                {
                    var left = Math.Abs(this.GetScaledCurveXValue(channel, index) - xPosScaleToSearch);
                    var right = Math.Abs(this.GetScaledCurveXValue(channel, i) - xPosScaleToSearch);

                    return left < right ? index : i;
                }

                index = i;
            }

            // Reached when no valid sample lies at or beyond the target.
            return 0;
        }

        /// <summary>
        /// Gets the scaled curve x value.
        /// </summary>
        /// <param name="channel"> The channel. </param>
        /// <param name="index"> The index. </param>
        /// <returns> </returns>
        private double GetScaledCurveXValue(IChannel channel, int index)
        {
            // Inverse of the X mapping in DrawCurve, so cursors land on drawn samples: index times
            // sample rate over view time base plus position.
            var onlineOscillogram = this.Oscillogram as IOnlineOscillogram;
            var mergedOscillogram = this.Oscillogram as IMergedOscillogram;

            double oscillogramPostion = this.Oscillogram.Position;
            var usedSampleRate = onlineOscillogram?.RecordSetup.SampleRate ?? this.Oscillogram.SampleRate;
            var viewTimeBase = this.Oscillogram.ViewTimeBase;

            if (mergedOscillogram != null && channel != null)
            {
                // A channel of a merged oscillogram with no parent gets X 0.
                if (channel.ParentOscillogram == null)
                {
                    return 0;
                }

                // Merged channels add their child's start offset and use their parent
                // oscillogram's sample rate, as DrawCurve does.
                oscillogramPostion = this.Oscillogram.Position + (mergedOscillogram.GetPosition(channel.ParentOscillogram) / (double)viewTimeBase);

                IMergedChannel mergedChannel = channel as IMergedChannel;
                if (mergedChannel != null)
                {
                    usedSampleRate = mergedChannel.ParentOscillogram.SampleRate;
                }
            }

            return (Convert.ToDouble(index) * usedSampleRate / viewTimeBase) + oscillogramPostion;
        }

        /// <summary>
        /// Gets a value indicating whether this instance scroll bar is visible
        /// </summary>
        /// <value> <c>true</c> if this instance is scroll bar visible; otherwise, <c>false</c>. </value>
        private bool IsScrollBarVisible
        {
            // Shows the vertical bar panel per value; the horizontal panel stays visible if either
            // this value or the separate horizontal flag asks for it.
            set
            {
                if (this.HorizontalScrollBarPanel.Visible == value && this.VerticalScrollBarPanel.Visible == value)
                {
                    return;
                }

                this.HorizontalScrollBarPanel.Visible = value | this.isHorizontalScrollBarVisible;
                this.VerticalScrollBarPanel.Visible = value;
                if (this.HorizontalScrollBarPanel.Visible)
                {
                    this.UpdateHorizontalScrollBar();
                }
            }
        }

        /// <summary>
        /// Backing value of IsHorizontalScrollBarVisible, also read by IsScrollBarVisible.
        /// </summary>
        private bool isHorizontalScrollBarVisible;

        /// <summary>
        /// Gets a value indicating whether this instance horizontal scroll bar is visible
        /// </summary>
        /// <value> <c>true</c> if this instance is horizontal scroll bar visible; otherwise, <c>false</c>. </value>
        private bool IsHorizontalScrollBarVisible
        {
            // Hiding the horizontal bar resets the model's and the chart's X range to 0 to 10, the
            // span UpdateHorizontalScrollBar treats as the unzoomed default.
            set
            {
                if (this.isHorizontalScrollBarVisible == value)
                {
                    return;
                }

                this.isHorizontalScrollBarVisible = value;
                this.HorizontalScrollBarPanel.Visible = value;
                if (this.HorizontalScrollBarPanel.Visible)
                {
                    this.UpdateHorizontalScrollBar();
                }
                else
                {
                    this.Oscillogram.ZoomXMin = 0d;
                    this.Oscillogram.ZoomXMax = 10d;
                    this.XMin = this.Oscillogram.ZoomXMin;
                    this.XMax = this.Oscillogram.ZoomXMax;
                }
            }
        }

        /// <summary>
        /// Resets the scroll bars.
        /// </summary>
        private void ResetScrollBars()
        {
            // Resets the vertical bar to a thumb filling the whole track with no factor, then
            // recomputes the horizontal bar; the flag stops ValueChanged from moving the view
            // meanwhile.
            if (this.isUpdatingScrollBars)
            {
                return;
            }

            this.isUpdatingScrollBars = true;
            try
            {
                this.VerticalScrollBar.Minimum = 0;
                this.VerticalScrollBar.Maximum = 100;
                this.VerticalScrollBar.Value = 0;
                this.VerticalScrollBar.LargeChange = 100;
                this.VerticalScrollBar.SmallChange = 100;
                this.ViewInfo.YFactor = 0;
                this.UpdateHorizontalScrollBar();
            }
            finally
            {
                this.isUpdatingScrollBars = false;
            }
        }

        /// <summary>
        /// Prevents reentry while the horizontal bar is being reset.
        /// </summary>
        private bool isUpdatingHorizontalScrollBar = false;

        /// <summary>
        /// Resets the horizontal scroll bar.
        /// </summary>
        private void ResetHorizontalScrollBar()
        {
            // Resets the horizontal bar like the vertical one; XFactor 0 makes
            // UpdateHorizontalViewPosition ignore scrolling until a new factor is computed.
            if (this.isUpdatingHorizontalScrollBar)
            {
                return;
            }

            this.isUpdatingHorizontalScrollBar = true;
            try
            {
                this.HorizontalScrollBar.Minimum = 0;
                this.HorizontalScrollBar.Maximum = 100;
                this.HorizontalScrollBar.Value = 0;
                this.HorizontalScrollBar.LargeChange = 100;
                this.HorizontalScrollBar.SmallChange = 100;
                this.ViewInfo.XFactor = 0;
            }
            finally
            {
                this.isUpdatingHorizontalScrollBar = false;
            }
        }

        /// <summary>
        /// Set while the horizontal bar is being written from the chart, so
        /// UpdateHorizontalViewPosition ignores the ValueChanged events this causes.
        /// </summary>
        private bool isUpdatingViewToHorizontalScrollBar = false;

        /// <summary>
        /// Updates the horizontal scroll bar to the current view state.
        /// </summary>
        private void UpdateHorizontalScrollBar()
        {
            // Nothing is done for a hidden bar, while already updating, or with an automatic X
            // scale type.
            if (!this.HorizontalScrollBar.Visible)
            {
                return;
            }

            if (this.isUpdatingViewToHorizontalScrollBar)
            {
                return;
            }

            this.isUpdatingViewToHorizontalScrollBar = true;
            try
            {
                if (this.TrendViewControl.get_XScScaleType(enumXScaleNumber.xScNumber1) == enumScaleType.stAuto)
                {
                    return;
                }

                var dataRangeMin = this.TrendViewControl.get_XScDataRangeMin(enumXScaleNumber.xScNumber1);
                var dataRangeMax = this.TrendViewControl.get_XScDataRangeMax(enumXScaleNumber.xScNumber1);
                var actualRangeMin = this.TrendViewControl.get_XScActualRangeMin(enumXScaleNumber.xScNumber1);
                var actualRangeMax = this.TrendViewControl.get_XScActualRangeMax(enumXScaleNumber.xScNumber1);
                var actualData = Math.Abs(actualRangeMax - actualRangeMin);
                // Spans within 1e-8 of 10 are treated as exactly 10 to absorb rounding of the
                // default range.
                if (Math.Abs(actualData - 10d) < 1e-8)
                {
                    actualData = 10;
                }

                var dataData = Math.Abs(dataRangeMax - dataRangeMin);
                if (Math.Abs(dataData - 10d) < 1e-8)
                {
                    dataData = 10;
                }

                // The unzoomed default, with data and visible range both 0 to 10, gets an empty,
                // full-thumb bar.
                if (dataRangeMin.Equals(0) && dataRangeMax.Equals(10) && actualRangeMin.Equals(0.0) && actualRangeMax.Equals(10))
                {
                    this.ResetHorizontalScrollBar();
                }
                else if (Math.Abs(actualData - dataData) >= 1e-7)
                {
                    // Bar values are scaled so the largest magnitude maps to about a quarter of
                    // the int range. With data 0 to 100 and 10 visible: factor ≈ 10737418, Maximum
                    // ≈ 1073741823, LargeChange ≈ 107374182, SmallChange a fifth of that.
                    double factor = int.MaxValue / Math.Max(Math.Max(Math.Abs(dataRangeMax), Math.Abs(dataRangeMin)), Math.Abs(actualData)) / 2.0;

                    this.HorizontalScrollBar.Maximum = Convert.ToInt32(dataRangeMax * factor);
                    this.HorizontalScrollBar.Minimum = Convert.ToInt32(dataRangeMin * factor);
                    this.HorizontalScrollBar.LargeChange = Convert.ToInt32(actualData * factor);
                    this.HorizontalScrollBar.SmallChange = Convert.ToInt32(actualData * factor / 5);
                    // The thumb sits at the visible minimum, clamped to the bar's range.
                    this.HorizontalScrollBar.Value = Convert.ToInt32(Math.Max(Math.Min(actualRangeMin * factor, this.HorizontalScrollBar.Maximum), this.HorizontalScrollBar.Minimum));
                    this.ViewInfo.XFactor = factor;
                }
            }
            catch (OverflowException)
            {
                // An out-of-range conversion leaves the bar as far as it was updated.
                return;
            }
            finally
            {
                this.isUpdatingViewToHorizontalScrollBar = false;
            }
        }

        /// <summary>
        /// Set while the vertical bar is being written from the chart, so
        /// UpdateVerticalViewPosition ignores the resulting events.
        /// </summary>
        private bool isUpdatingViewToVerticalScrollBar = false;

        /// <summary>
        /// Updates the vertical scroll bar to the current view state.
        /// </summary>
        private void UpdateVerticalScrollBar()
        {
            if (!this.VerticalScrollBar.Visible)
            {
                return;
            }

            if (this.isUpdatingViewToVerticalScrollBar)
            {
                return;
            }

            this.isUpdatingViewToVerticalScrollBar = true;
            try
            {
                var actualMin = this.TrendViewControl.get_YScActualRangeMin(enumYScaleNumber.yScNumber1);
                var actualDiff = Math.Abs(this.TrendViewControl.get_YScActualRangeMax(enumYScaleNumber.yScNumber1) - actualMin);
                if (Math.Abs(actualDiff - 10d) < 1e-8)
                {
                    actualDiff = 10;
                }

                // The data height is the fixed 10 units of the -5 to 5 Y range set in the
                // constructor; when the visible height equals it, the bar is left as is.
                var dataDiff = Math.Abs(10.0d);
                if (Math.Abs(dataDiff - 10d) < 1e-8)
                {
                    dataDiff = 10;
                }

                if (Math.Abs(actualDiff - dataDiff) < 1e-7)
                {
                    return;
                }

                // For a visible height of 5: factor = int.MaxValue / 5 / 2 / 100000 ≈ 2147, so the
                // bar spans ±10737 with LargeChange 10737 and SmallChange 2147.
                var factor = int.MaxValue / actualDiff / 2 / 100000;

                this.VerticalScrollBar.Maximum = Convert.ToInt32(5 * factor);
                this.VerticalScrollBar.Minimum = Convert.ToInt32(-5 * factor);
                this.VerticalScrollBar.LargeChange = Convert.ToInt32(actualDiff * factor);
                this.VerticalScrollBar.SmallChange = Convert.ToInt32(actualDiff * factor) / 5;
                // The bar runs top to bottom while Y grows upwards, so the negated visible minimum
                // is the thumb position.
                this.VerticalScrollBar.Value = Convert.ToInt32(Math.Max(Math.Min(-actualMin * factor, this.VerticalScrollBar.Maximum), this.VerticalScrollBar.Minimum));
                this.ViewInfo.YFactor = factor;
            }
            catch (OverflowException)
            {
                return;
            }
            finally
            {
                this.isUpdatingViewToVerticalScrollBar = false;
            }
        }

        /// <summary>
        /// Updates the vertical view position to the scroll bar.
        /// </summary>
        private void UpdateVerticalViewPosition()
        {
            // Inverse of UpdateVerticalScrollBar: min = -Value / factor and max = -(Value -
            // LargeChange) / factor, which is the old minimum plus the visible height.
            if (this.isUpdatingViewToVerticalScrollBar)
            {
                return;
            }

            var factor = this.ViewInfo.YFactor;

            if (factor.Equals(0.0))
            {
                return;
            }

            this.TrendViewControl.set_YScActualRangeMin(enumYScaleNumber.yScNumber1, -this.VerticalScrollBar.Value / factor);
            this.TrendViewControl.set_YScActualRangeMax(enumYScaleNumber.yScNumber1, -(this.VerticalScrollBar.Value - this.VerticalScrollBar.LargeChange) / factor);

            this.ReadVisibleViewRangeFromView();
        }

        /// <summary>
        /// Updates the horizontal view position to the scroll bar.
        /// </summary>
        private void UpdateHorizontalViewPosition()
        {
            // Sets the visible X range to Value / factor through (Value + LargeChange) / factor,
            // then stores it in the model.
            if (this.isUpdatingViewToHorizontalScrollBar)
            {
                return;
            }

            var factor = this.ViewInfo.XFactor;

            if (factor.Equals(0.0))
            {
                return;
            }

            this.TrendViewControl.set_XScActualRangeMin(enumXScaleNumber.xScNumber1, this.HorizontalScrollBar.Value / factor);
            this.TrendViewControl.set_XScActualRangeMax(enumXScaleNumber.xScNumber1, (this.HorizontalScrollBar.Value + this.HorizontalScrollBar.LargeChange) / factor);

            this.ReadVisibleViewRangeFromView();
        }

        /// <summary>
        /// With the writing flag, prevents model and chart from copying the visible range back and
        /// forth.
        /// </summary>
        private bool isReadingVisibleViewRangeFromView = false;

        /// <summary>
        /// Reads the visible view range from the view control and updates the oscillogram model.
        /// </summary>
        private void ReadVisibleViewRangeFromView()
        {
            // Skipped while the range is being written, because the scale-change events caused by
            // writing would otherwise store half-written values.
            if (this.isReadingVisibleViewRangeFromView)
            {
                return;
            }

            if (this.isWritingVisibleViewRangeToView)
            {
                return;
            }

            this.isReadingVisibleViewRangeFromView = true;

            try
            {
                this.Oscillogram.ZoomXMin = this.XMin;
                this.Oscillogram.ZoomXMax = this.XMax;
                this.Oscillogram.ZoomYMin = this.YMin;
                this.Oscillogram.ZoomYMax = this.YMax;
            }
            finally
            {
                this.isReadingVisibleViewRangeFromView = false;
            }
        }

        private bool isWritingVisibleViewRangeToView = false;

        /// <summary>
        /// Write the visible view range to the view control.
        /// </summary>
        private void WriteVisibleViewRangeToView()
        {
            // Copies the model's zoom range into the chart and adapts interactivity and scroll
            // bars; skipped during a read or a nested write.
            if (this.isReadingVisibleViewRangeFromView)
            {
                return;
            }

            if (this.isWritingVisibleViewRangeToView)
            {
                return;
            }

            this.isWritingVisibleViewRangeToView = true;

            try
            {
                if (this.TrendViewControl == null)
                {
                    return;
                }

                this.IsScrollBarVisible = this.IsZoomingActive;

                // The previous lock state is restored afterwards, so this also works inside a
                // caller that has already locked updates.
                bool lockUpdate = this.TrendViewControl.LockUpdate;

                this.TrendViewControl.LockUpdate = true;

                try
                {
                    this.XMin = this.Oscillogram.ZoomXMin;
                    this.XMax = this.Oscillogram.ZoomXMax;
                    this.YMin = this.Oscillogram.ZoomYMin;
                    this.YMax = this.Oscillogram.ZoomYMax;
                }
                finally
                {
                    this.TrendViewControl.LockUpdate = lockUpdate;
                }

                // Lasso zoom and interactive scales are on only while zooming is active.
                this.TrendViewControl.ZoomEnabled = this.IsZoomingActive;
                this.TrendViewControl.LassoZoom = this.IsZoomingActive;

                if (this.TrendViewControl.get_XScInteractive(enumXScaleNumber.xScNumber1) != this.IsZoomingActive)
                {
                    this.TrendViewControl.set_XScInteractive(enumXScaleNumber.xScNumber1, this.IsZoomingActive);
                }

                if (this.TrendViewControl.get_YScInteractive(enumYScaleNumber.yScNumber1) != this.IsZoomingActive)
                {
                    this.TrendViewControl.set_YScInteractive(enumYScaleNumber.yScNumber1, this.IsZoomingActive);
                }

                // The horizontal bar is shown when the view time base is shorter than the
                // recording time base, or while zooming.
                IOnlineOscillogram onlineOscillogram = this.Oscillogram as IOnlineOscillogram;
                if (onlineOscillogram != null)
                {
                    this.IsHorizontalScrollBarVisible = this.Oscillogram.ViewTimeBase < onlineOscillogram.RecordSetup.TimeBase || this.IsZoomingActive;
                }
                else
                {
                    this.IsHorizontalScrollBarVisible = this.Oscillogram.ViewTimeBase < this.Oscillogram.TimeBase || this.IsZoomingActive;
                }
                this.UpdateVerticalScrollBar();
                this.UpdateHorizontalScrollBar();
            }
            finally
            {
                this.isWritingVisibleViewRangeToView = false;
            }
        }

        #region Clean Up

        /// <summary>
        /// Cleanup all activities.
        /// </summary>
        public void CleanUp()
        {
            // Detaches the list and oscillogram handlers, drops the model references and cleans up
            // the presenter; the view is not usable for model work afterwards.
            this.UnregisterEvents();
            this.Oscillogram = null;
            this.oscillograms = null;
            if (this.Presenter != null)
            {
                this.Presenter.Cleanup();
            }

            this.Presenter = null;
            this.ToolBase = null;
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Builds the layout: scroll bars inside their panels, a tab control with one page holding
        /// the chart, the close button, and the wiring of the chart, scroll bar, tab and button
        /// events handled above.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GraphView));
            this.HorizontalScrollBar = new System.Windows.Forms.HScrollBar();
            this.VerticalScrollBar = new System.Windows.Forms.VScrollBar();
            this.HorizontalScrollBarPanel = new System.Windows.Forms.Panel();
            this.PaddingPanel = new System.Windows.Forms.Panel();
            this.VerticalScrollBarPanel = new System.Windows.Forms.Panel();
            this.TabControl = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.TrendViewControl = new AxTrView20Lib.AxTrend();
            this.MainPanel = new System.Windows.Forms.Panel();
            this.TabPageCloseButton = new System.Windows.Forms.Button();
            this.HorizontalScrollBarPanel.SuspendLayout();
            this.VerticalScrollBarPanel.SuspendLayout();
            this.TabControl.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TrendViewControl)).BeginInit();
            this.MainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // HorizontalScrollBar
            // 
            resources.ApplyResources(this.HorizontalScrollBar, "HorizontalScrollBar");
            this.HorizontalScrollBar.Name = "HorizontalScrollBar";
            this.HorizontalScrollBar.ValueChanged += new System.EventHandler(this.HorizontalScrollBar_ValueChanged);
            // 
            // VerticalScrollBar
            // 
            resources.ApplyResources(this.VerticalScrollBar, "VerticalScrollBar");
            this.VerticalScrollBar.Name = "VerticalScrollBar";
            this.VerticalScrollBar.SmallChange = 10;
            this.VerticalScrollBar.ValueChanged += new System.EventHandler(this.VerticalScrollBar_ValueChanged);
            // 
            // HorizontalScrollBarPanel
            // 
            this.HorizontalScrollBarPanel.Controls.Add(this.HorizontalScrollBar);
            resources.ApplyResources(this.HorizontalScrollBarPanel, "HorizontalScrollBarPanel");
            this.HorizontalScrollBarPanel.Name = "HorizontalScrollBarPanel";
            // 
            // PaddingPanel
            // 
            resources.ApplyResources(this.PaddingPanel, "PaddingPanel");
            this.PaddingPanel.Name = "PaddingPanel";
            // 
            // VerticalScrollBarPanel
            // 
            this.VerticalScrollBarPanel.Controls.Add(this.VerticalScrollBar);
            this.VerticalScrollBarPanel.Controls.Add(this.PaddingPanel);
            resources.ApplyResources(this.VerticalScrollBarPanel, "VerticalScrollBarPanel");
            this.VerticalScrollBarPanel.Name = "VerticalScrollBarPanel";
            // 
            // TabControl
            // 
            this.TabControl.Controls.Add(this.tabPage1);
            this.TabControl.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.TabControl, "TabControl");
            this.TabControl.Multiline = true;
            this.TabControl.Name = "TabControl";
            this.TabControl.SelectedIndex = 0;
            this.TabControl.Selected += new System.Windows.Forms.TabControlEventHandler(this.TabControl_Selected);
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.tabPage1.Controls.Add(this.TrendViewControl);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            // 
            // TrendViewControl
            // 
            resources.ApplyResources(this.TrendViewControl, "TrendViewControl");
            this.TrendViewControl.Name = "TrendViewControl";
            this.TrendViewControl.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("TrendViewControl.OcxState")));
            this.TrendViewControl.MouseMoveEvent += new AxTrView20Lib._DTrendEvents_MouseMoveEventHandler(this.TrendViewControl_MouseMoveEvent);
            this.TrendViewControl.XScaleChanged += new AxTrView20Lib._DTrendEvents_XScaleChangedEventHandler(this.TrendViewControl_XScaleChanged);
            this.TrendViewControl.YScaleChanged += new AxTrView20Lib._DTrendEvents_YScaleChangedEventHandler(this.TrendViewControl_YScaleChanged);
            this.TrendViewControl.RulerPosChanged += new AxTrView20Lib._DTrendEvents_RulerPosChangedEventHandler(this.TrendViewControl_RulerPosChanged);
            // 
            // MainPanel
            // 
            this.MainPanel.Controls.Add(this.TabPageCloseButton);
            this.MainPanel.Controls.Add(this.TabControl);
            resources.ApplyResources(this.MainPanel, "MainPanel");
            this.MainPanel.Name = "MainPanel";
            // 
            // TabPageCloseButton
            // 
            resources.ApplyResources(this.TabPageCloseButton, "TabPageCloseButton");
            this.TabPageCloseButton.Image = ViewResources.Close;
            this.TabPageCloseButton.Name = "TabPageCloseButton";
            this.TabPageCloseButton.UseVisualStyleBackColor = true;
            this.TabPageCloseButton.Click += new System.EventHandler(this.TabPageCloseButton_Click);
            // 
            // GraphView
            // 
            this.Controls.Add(this.MainPanel);
            this.Controls.Add(this.HorizontalScrollBarPanel);
            this.Controls.Add(this.VerticalScrollBarPanel);
            this.Name = "GraphView";
            resources.ApplyResources(this, "$this");
            this.HorizontalScrollBarPanel.ResumeLayout(false);
            this.VerticalScrollBarPanel.ResumeLayout(false);
            this.TabControl.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TrendViewControl)).EndInit();
            this.MainPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
