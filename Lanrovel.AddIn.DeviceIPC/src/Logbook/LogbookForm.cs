/*
 * Shows an IPC's logbook in a window. Initialize creates a LogReader for the device and wires its
 * two events, OnShown starts the reader, and closing the form asks a busy reader to cancel. Each
 * batch of entries from LogbookEntriesReady replaces the list's contents, while the reader's
 * messages overwrite the status label. If Initialize is not called before the form is shown, no
 * read starts.
 */
namespace Lanrovel.AddIn.DeviceIPC.Logbook
{
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Forms;
    using Lanrovel.FunctionExtensions.ServiceDataUpload;
    using Lanrovel.Model.Device;

    /// <summary>
    /// The logbook of an IPC: reads the device's log file with a <see cref="LogReader"/> when shown
    /// and lists its entries; the reader's messages go to the status line.
    /// </summary>
    public class LogbookForm : Form
    {
        private readonly ListView listView = new ListView { Name = "listView", View = View.Details, FullRowSelect = true, Dock = DockStyle.Fill };
        private readonly StatusStrip statusStrip = new StatusStrip();
        private readonly ToolStripStatusLabel statusLabel = new ToolStripStatusLabel();
        private LogReader logReader;

        public LogbookForm()
        {
            Size = new System.Drawing.Size(900, 500);
            // There are seven columns, each 120 pixels wide, and their order must match the order
            // of the cell values built in ShowEntries.
            foreach (var column in new[] { StringResources.Number, StringResources.Time, StringResources.Event, StringResources.Application, StringResources.ProcessID, StringResources.Facility, StringResources.Severity })
            {
                listView.Columns.Add(column, 120);
            }

            statusStrip.Items.Add(statusLabel);
            // The filled list is added before the status strip so that the strip docks to its edge
            // first and the list takes the remaining space.
            Controls.Add(listView);
            Controls.Add(statusStrip);
        }

        public void Initialize(IDevice device)
        {
            logReader = new LogReader(device);
            // A null entry collection becomes an empty sequence, so the list is cleared instead of
            // throwing.
            logReader.LogbookEntriesReady += (sender, e) => ShowEntries(e.LogEntries?.Cast<LogEntry>() ?? Enumerable.Empty<LogEntry>());
            logReader.ShowMessage += (sender, e) => statusLabel.Text = e.MessageText;
        }

        protected override void OnShown(System.EventArgs e)
        {
            base.OnShown(e);
            logReader?.RunWorkerAsync();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (logReader != null && logReader.IsBusy)
            {
                // The form does not wait for the reader to stop before it closes.
                logReader.CancelAsync();
            }

            base.OnFormClosing(e);
        }

        private void ShowEntries(IEnumerable<LogEntry> entries)
        {
            // Suspending redraw avoids a repaint for each added row, and Clear drops the rows of
            // any earlier result.
            listView.BeginUpdate();
            listView.Items.Clear();
            foreach (var entry in entries)
            {
                listView.Items.Add(new ListViewItem(new[] { entry.Number.ToString(CultureInfo.CurrentCulture), entry.Time.ToString(StringResources.DateTimeFormat, CultureInfo.CurrentCulture), entry.Message, entry.ApplicationText, entry.Process, entry.Facility, entry.Severity }));
            }

            listView.EndUpdate();
        }
    }
}
