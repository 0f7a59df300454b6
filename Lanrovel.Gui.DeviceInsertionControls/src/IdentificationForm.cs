/*
 * Shows a modal list that identifies the devices on a given set of connections and lets the caller
 * collect the results. Initialize stores the connections and binds the list to this form as its
 * host. OnShown then starts the work, and the list reads the connections back through
 * GetConnections. OK stays disabled until NotifyWorkFinished, which also sets IsFinished. Cancel
 * asks the list to stop before the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Lanrovel.Model.Communication;

namespace Lanrovel.Gui.DeviceInsertionControls.Online
{
    /// <summary>
    /// The dialog that identifies the devices on the given connections, each in a row of its list, as soon as
    /// it is shown; OK takes the results once the work is done, Cancel aborts it.
    /// </summary>
    public class IdentificationForm : Form, IIdentificationListHost
    {
        private readonly IdentificationListControl identificationList = new IdentificationListControl { Dock = DockStyle.Fill };
        private readonly Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Enabled = false };
        private readonly Label info = new Label { Dock = DockStyle.Bottom, Height = 20 };
        /// <summary>
        /// Empty until Initialize, so a form shown without that call has no connections to
        /// identify.
        /// </summary>
        private List<IConnection> connections = new List<IConnection>();

        public IdentificationForm()
        {
            Text = "Identification";
            Width = 700;
            Height = 300;
            StartPosition = FormStartPosition.CenterParent;
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            // Runs before the dialog closes on Cancel; Escape triggers it too, because this button
            // is the form's CancelButton.
            cancel.Click += (sender, e) => identificationList.StopWork();
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            buttons.Controls.AddRange(new Control[] { cancel, ok });
            // The order of adding controls sets the docking: the buttons, added last, take the
            // bottom edge first, the info label sits above them, and the list fills the rest.
            Controls.Add(identificationList);
            Controls.Add(info);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>
        /// True once every connection has been identified (or aborted).
        /// </summary>
        public bool IsFinished { get; private set; }

        public ICollection<IdentificationItem> IdentificationItems => identificationList.IdentificationItems;

        public void Initialize(IEnumerable<IConnection> connectionsToIdentify)
        {
            connections = connectionsToIdentify.ToList();
            identificationList.Initialize(this);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Starting the work here rather than in Initialize means it begins only once the
            // window is visible.
            identificationList.StartWork(true, true);
        }

        public IEnumerable<IConnection> GetConnections() => connections;

        public void NotifySelectionChanged()
        {
        }

        public void NotifyInfo(string message)
        {
            info.Text = message;
        }

        public void NotifyStartScan()
        {
        }

        public void NotifyStartIdentification()
        {
        }

        public void NotifyIdentificationFinished(IdentificationItem identificationItem)
        {
        }

        public void NotifyWorkFinished(int connectionsCount)
        {
            IsFinished = true;
            // Until this point OK is disabled, so the results can be taken only after the work has
            // finished.
            ok.Enabled = true;
        }
    }
}
