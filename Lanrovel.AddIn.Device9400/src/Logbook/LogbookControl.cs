/*
 * Shows a device's logbook in a list while a LogReader reads it in the background. Init creates
 * the reader, attaches its three events, then starts the read and the timer. Post moves each event
 * onto the UI thread. Added entries become rows, updated entries refresh their operating time and
 * date cells, and state changes set the bottom label. Closing the form stops the timer and
 * requests cancellation of the read.
 */
namespace Lanrovel.AddIn.Device9400.Logbook
{
    using System.Windows.Forms;
    using Lanrovel.Engineering;
    using Lanrovel.Model.Device;
    using Lanrovel.Services.Parameter;

    /// <summary>
    /// The logbook dialog: lists the device's logbook entries while a <see cref="LogReader"/> reads
    /// them, and the entries the device adds while the dialog is open.
    /// </summary>
    internal class LogbookControl : Form
    {
        /// <summary>
        /// Column order is error code, text, reaction, module, operating time, date. AddEntries
        /// fills the sub-items in this order, and UpdateEntries writes to indices 4 and 5, so
        /// moving a column breaks both.
        /// </summary>
        private readonly ListView listView = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, Name = "listView" };
        private readonly Label labelState = new Label { Dock = DockStyle.Bottom, Name = "labelState" };
        private LogReader logReader;

        public LogbookControl()
        {
            Text = LogbookStrings.TitleLogbook;
            Width = 800;
            Height = 400;
            // Only the first column gets a header text from the resources; the other five headers
            // stay empty.
            listView.Columns.Add(LogbookStrings.ErrorNumber, 100);
            listView.Columns.Add(string.Empty, 300);
            listView.Columns.Add(string.Empty, 100);
            listView.Columns.Add(string.Empty, 100);
            listView.Columns.Add(string.Empty, 100);
            listView.Columns.Add(string.Empty, 150);
            Controls.Add(listView);
            Controls.Add(labelState);
        }

        /// <summary>Starts reading the device's logbook.</summary>
        public void Init(IDevice device)
        {
            // WorkerSupportsCancellation is set before RunWorkerAsync so that the CancelAsync call
            // in OnFormClosing can request cancellation.
            logReader = new LogReader(device, SystemManager.GetService<IParameterManager>()) { WorkerSupportsCancellation = true };
            // The handlers are attached before RunWorkerAsync, so events raised as soon as the
            // read starts are not lost.
            logReader.LogLinesAdded += (sender, e) => Post(() => AddEntries(e));
            logReader.LogLinesUpdated += (sender, e) => Post(() => UpdateEntries(e));
            logReader.StateChanged += (sender, e) => Post(() => ShowState(e.State));
            logReader.RunWorkerAsync();
            logReader.StartTimer();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Both calls are null-conditional because the form can close without Init having run,
            // and then logReader is null.
            logReader?.Stop();
            logReader?.CancelAsync();
            base.OnFormClosing(e);
        }

        /// <summary>
        /// BeginInvoke queues the action on the UI thread without blocking the thread that raised
        /// the event. Before the window handle exists, BeginInvoke cannot be used, so the action
        /// runs at once on the calling thread.
        /// </summary>
        private void Post(MethodInvoker action)
        {
            if (IsHandleCreated)
            {
                BeginInvoke(action);
            }
            else
            {
                action();
            }
        }

        private void AddEntries(LogbookEventArgs e)
        {
            foreach (var entry in e.LogbookEntries)
            {
                // "X8" gives eight upper-case hex digits, so error code 0x1A2B shows as 00001A2B.
                // Tag keeps the entry so that UpdateEntries can find this row again.
                listView.Items.Add(new ListViewItem(new[] { entry.ErrorCode.ToString("X8"), entry.Text, entry.Reaction, entry.ModuleName, entry.OperatingTime, entry.DateTime }) { Tag = entry });
            }
        }

        private void UpdateEntries(LogbookEventArgs e)
        {
            foreach (var entry in e.LogbookEntries)
            {
                foreach (ListViewItem item in listView.Items)
                {
                    // Each updated entry is compared with every row using the entry's Equals, and
                    // every matching row is refreshed. The work grows with rows times updated
                    // entries.
                    if (item.Tag.Equals(entry))
                    {
                        item.SubItems[4].Text = entry.OperatingTime;
                        item.SubItems[5].Text = entry.DateTime;
                    }
                }
            }
        }

        private void ShowState(LogbookReadState state)
        {
            // Ready has no case, so the label keeps its previous text.
            switch (state)
            {
                case LogbookReadState.Reading:
                    labelState.Text = LogbookStrings.Reading;
                    break;
                case LogbookReadState.Canceled:
                    labelState.Text = LogbookStrings.ReadingCanceled;
                    break;
                case LogbookReadState.Error:
                    labelState.Text = LogbookStrings.ReadingFailed;
                    break;
                case LogbookReadState.Done:
                    labelState.Text = LogbookStrings.WaitForNewEntries;
                    break;
            }
        }
    }
}
