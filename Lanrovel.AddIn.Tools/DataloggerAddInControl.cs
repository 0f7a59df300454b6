using System;
using System.Windows.Forms;
using AxTrView20Lib;
using Lanrovel.Datalogger.Contracts.Model;
using Lanrovel.Datalogger.Core;
using Lanrovel.Datalogger.Core.Controls;
using Lanrovel.Datalogger.Implementation.Services;
using Lanrovel.Datalogger.Implementations.Adapters;
using Lanrovel.Engineering;
using Lanrovel.Model.AddInManagement;
using Lanrovel.Model.Device;
using Lanrovel.Model.ProjectManager;

namespace Lanrovel.AddIn.Tools
{
    /// <summary>
    /// The datalogger tab: a datalogger session for the device, with the program's adapters and its host adapter; the
    /// channels of its online data set (chosen in the channel grid), drawn on the trend chart while it records.
    /// </summary>
    public sealed class DataloggerAddInControl : UserControl, IAddInControl
    {
        private readonly AxTrend trend = new AxTrend { Dock = DockStyle.Fill };

        private readonly ChannelControl channelControl = new ChannelControl { Dock = DockStyle.Bottom };

        private readonly ToolStripButton startButton = new ToolStripButton(Strings.Start) { Name = "startButton" };

        private readonly ToolStripButton stopButton = new ToolStripButton(Strings.Stop) { Name = "stopButton", Enabled = false };

        public DataloggerAddInControl(IAddInControlDescription controlDescription, IDevice device)
        {
            this.AddInControlDescription = controlDescription;
            this.Session = new DataloggerSession(new AutomationEntityImage(new ReadOnlyCollection<IProjectElement>(device)), new HostToolAdapter());
            this.DataSets = new DataSets(this.trend);
            this.OnlineDataSet = this.DataSets.CreateOnlineDataSet(this.Session);
            this.DataSets.ActiveDataSet = this.OnlineDataSet;
            this.channelControl.SetSession(this.Session);
            this.channelControl.InitializeControl(this.OnlineDataSet, true);
            this.startButton.Click += (sender, e) => this.Start();
            this.stopButton.Click += (sender, e) => this.OnlineDataSet.StopDatalogger();
            this.OnlineDataSet.MeasurementFinished += (sender, e) => this.ShowMeasuring(false);
            // As the datalogger window does, the curves are drawn again whenever their data change.
            this.OnlineDataSet.CurvesDataChanged += (sender, e) => this.OnlineDataSet.DrawCurves(CurveDraw.All);
            this.Controls.Add(this.trend);
            this.Controls.Add(this.channelControl);
            // The buttons are added to the tool bar's items: Mono's tool bar does not draw the items its constructor is given.
            var toolBar = new ToolStrip { Dock = DockStyle.Top };
            toolBar.Items.AddRange(new ToolStripItem[] { this.startButton, this.stopButton });
            this.Controls.Add(toolBar);
        }

        public DataloggerSession Session { get; }

        public DataSets DataSets { get; }

        public OnlineDataSet OnlineDataSet { get; }

        public Control AddInControl => this;

        public IAddInControlDescription AddInControlDescription { get; }

        public void OnShowAddInControl()
        {
        }

        public void OnHideAddInControl()
        {
            this.OnlineDataSet.StopDatalogger();
        }

        /// <summary>
        /// Records the channels chosen, from their first samples again.
        /// </summary>
        private void Start()
        {
            if (this.OnlineDataSet.Channels.Count == 0 || this.OnlineDataSet.IsMeasuring)
            {
                return;
            }

            foreach (var channel in this.OnlineDataSet.Channels.ToList())
            {
                channel.CurvePointCollection.Clear();
            }

            this.ShowMeasuring(true);
            this.OnlineDataSet.StartDatalogger();
        }

        private void ShowMeasuring(bool measuring)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(() => this.ShowMeasuring(measuring)));
                return;
            }

            this.startButton.Enabled = !measuring;
            this.stopButton.Enabled = measuring;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.OnlineDataSet.StopDatalogger();
                this.DataSets.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
