namespace Lanrovel.Gui.ServiceDataUpload
{
    using System.Drawing;
    using System.Windows.Forms;
    using Lanrovel.Engineering;
    using Lanrovel.Model.Device;
    using Lanrovel.Model.ServiceDataUpload;
    using Lanrovel.Services.ServiceDataUpload;

    /// <summary>
    /// Lists a device's logbook as its reader delivers the entries; the form that holds it follows
    /// the reading's state and progress.
    /// </summary>
    public class LogbookEtherCATControl : UserControl, ILogbookReaderObserver
    {
        private readonly ListView listView = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
        private ILogbookReader reader;

        public LogbookEtherCATControl()
        {
            this.listView.Columns.Add(string.Empty, 400);
            this.Controls.Add(this.listView);
        }

        /// <summary>
        /// Gets or sets the device's time as its form shows it.
        /// </summary>
        public string CurrentDeviceTime { get; set; }

        /// <summary>
        /// Gets the entries read so far.
        /// </summary>
        public ListView.ListViewItemCollection Items => this.listView.Items;

        /// <summary>
        /// Reads the device's logbook in the background; the observer hears of the reading's state and progress.
        /// </summary>
        public void StartReading(IDevice device, ILogbookReaderObserver observer)
        {
            this.AbortReading();
            this.listView.Items.Clear();
            this.reader = SystemManager.GetService<IServiceDataUpload>()?.GetLogbookReader(device);
            if (this.reader == null)
            {
                return;
            }

            this.reader.Subscribe(this);
            this.reader.Subscribe(observer);
            this.reader.ReadAsync();
        }

        public void AbortReading()
        {
            this.reader?.Abort();
        }

        /// <summary>
        /// Shows the selected entry's text beside it.
        /// </summary>
        public void CallErrorDetailHelp()
        {
            if (this.listView.SelectedItems.Count > 0)
            {
                var item = this.listView.SelectedItems[0];
                Help.ShowPopup(this, item.Text, this.PointToScreen(new Point(item.Bounds.Left, item.Bounds.Bottom)));
            }
        }

        public void OnStateChanged(LogbookReaderState state, string text, Image stateImage = null)
        {
        }

        public void OnProgressChanged(int maximum, int progressValue)
        {
        }

        public void OnItemRead(ILogbookItem logbookItem)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke((MethodInvoker)(() => this.OnItemRead(logbookItem)));
                return;
            }

            this.listView.Items.Add(new ListViewItem(logbookItem.Text) { Tag = logbookItem });
        }
    }
}
