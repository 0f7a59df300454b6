/*
 * Shows the suppressed-alarm entries in a grid bound to copies, so edits in the Value column never
 * touch the caller's list. Each change to a Value cell looks up the fault text in the error list
 * and repaints that row. After OK, GetUpdatedAlarms pairs each copy with its original by Number
 * and returns the copies whose Value differs.
 */
namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.AlarmSuppression
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Forms;
    using DorsaVo;
    using Lanrovel.Model.Device;

    /// <summary>
    /// Edits the fault numbers of the ten alarm suppression entries on copies: the page writes the entries
    /// whose number was changed, once the dialog is closed with OK.
    /// </summary>
    internal class AlarmSuppressionEditForm : Form
    {
        private readonly List<SuppressedAlarm> originalAlarms;
        private readonly List<SuppressedAlarm> editedAlarms;
        private readonly IEnumerable<LXDError> errorList;
        private DataGridView dataGridViewAlarms;
        private DataGridViewTextBoxColumn columnNumber;
        private DataGridViewTextBoxColumn columnAddress;
        private DataGridViewTextBoxColumn columnValue;
        private DataGridViewTextBoxColumn columnFaultMessage;
        private Button buttonOk;
        private Button buttonCancel;

        public AlarmSuppressionEditForm(IDevice device, List<SuppressedAlarm> suppressedAlarms, IEnumerable<LXDError> errorList)
        {
            // Kept by reference and never modified here; it is the baseline that GetUpdatedAlarms
            // compares against.
            this.originalAlarms = suppressedAlarms;
            // A null error list becomes empty, so every non-zero value then shows the
            // unknown-fault text.
            this.errorList = errorList ?? Enumerable.Empty<LXDError>();
            this.editedAlarms = suppressedAlarms.Select(alarm => new SuppressedAlarm { Number = alarm.Number, Address = alarm.Address, ParameterId = alarm.ParameterId, Value = alarm.Value, HexValue = alarm.HexValue, FaultMessage = alarm.FaultMessage }).ToList();
            this.InitializeComponent();
            // The columns come from InitializeComponent; with automatic generation on, the binding
            // would add a column for every SuppressedAlarm property.
            this.dataGridViewAlarms.AutoGenerateColumns = false;
            this.dataGridViewAlarms.DataSource = new BindingList<SuppressedAlarm>(this.editedAlarms);
        }

        /// <summary>Gets the entries whose fault number differs from the one the page showed.</summary>
        public IEnumerable<SuppressedAlarm> GetUpdatedAlarms()
        {
            // First throws if an edited Number has no original, and duplicate Numbers all compare
            // against the first original. Example: with originals 3 holding 0 and 4 holding 17,
            // editing entry 4 to 25 returns only entry 4.
            return this.editedAlarms.Where(alarm => this.originalAlarms.First(original => original.Number == alarm.Number).Value != alarm.Value).ToList();
        }

        /// <summary>Shows the fault text of a changed number: "-" for an empty entry (0), the device's error text otherwise.</summary>
        private void OnCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Header events, which have a row index of -1, and edits in other columns are ignored.
            if (e.RowIndex < 0 || e.ColumnIndex != this.columnValue.Index)
            {
                return;
            }

            SuppressedAlarm alarm = this.editedAlarms[e.RowIndex];
            LXDError error = this.errorList.FirstOrDefault(lxdError => lxdError.Number == alarm.Value);
            alarm.FaultMessage = alarm.Value == 0 ? "-" : error != null ? error.GetLocalizedCDATA(CultureInfo.CurrentUICulture) : Resource.UnknownFault;
            // FaultMessage is set on the bound object rather than through a cell, so the row is
            // repainted to show it.
            this.dataGridViewAlarms.InvalidateRow(e.RowIndex);
        }

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(AlarmSuppressionEditForm));
            this.dataGridViewAlarms = new DataGridView();
            this.columnNumber = new DataGridViewTextBoxColumn();
            this.columnAddress = new DataGridViewTextBoxColumn();
            this.columnValue = new DataGridViewTextBoxColumn();
            this.columnFaultMessage = new DataGridViewTextBoxColumn();
            this.buttonOk = new Button();
            this.buttonCancel = new Button();
            ((ISupportInitialize)this.dataGridViewAlarms).BeginInit();
            this.SuspendLayout();
            this.columnNumber.DataPropertyName = "Number";
            this.columnNumber.ReadOnly = true;
            resources.ApplyResources(this.columnNumber, "columnNumber");
            this.columnAddress.DataPropertyName = "Address";
            this.columnAddress.ReadOnly = true;
            resources.ApplyResources(this.columnAddress, "columnAddress");
            this.columnValue.DataPropertyName = "Value";
            resources.ApplyResources(this.columnValue, "columnValue");
            this.columnFaultMessage.DataPropertyName = "FaultMessage";
            this.columnFaultMessage.ReadOnly = true;
            this.columnFaultMessage.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.columnFaultMessage, "columnFaultMessage");
            this.dataGridViewAlarms.AllowUserToAddRows = false;
            this.dataGridViewAlarms.AllowUserToDeleteRows = false;
            this.dataGridViewAlarms.RowHeadersVisible = false;
            this.dataGridViewAlarms.Columns.AddRange(this.columnNumber, this.columnAddress, this.columnValue, this.columnFaultMessage);
            this.dataGridViewAlarms.CellValueChanged += this.OnCellValueChanged;
            resources.ApplyResources(this.dataGridViewAlarms, "dataGridViewAlarms");
            this.dataGridViewAlarms.Name = "dataGridViewAlarms";
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.DialogResult = DialogResult.OK;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this, "$this");
            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonCancel;
            this.MinimizeBox = false;
            this.Name = "AlarmSuppressionEditForm";
            this.Controls.Add(this.dataGridViewAlarms);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            ((ISupportInitialize)this.dataGridViewAlarms).EndInit();
            this.ResumeLayout(false);
        }
    }
}
