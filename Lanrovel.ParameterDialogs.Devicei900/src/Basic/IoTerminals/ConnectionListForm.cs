/*
 * Shows a list of connection names in a fixed-size dialog with a read-only, single-column grid and
 * a close button that is also the cancel button, so Escape closes it. The caller passes the names,
 * for example ConnectionResult.Connections, and may mark the list as analog, which changes only
 * the window title.
 */
using System.Collections.Generic;

namespace Lanrovel.ParameterDialogs.Devicei900.Basic.IoTerminals
{
    #region Public Classes

    public class ConnectionListForm : System.Windows.Forms.Form
    {
        #region Public Enums

        public enum InputType
        {
            DigitalInput,
            AnalogInput,
        }

        #endregion Public Enums

        #region Public Constructors

        /// <summary>
        /// Uses the digital-input title.
        /// </summary>
        public ConnectionListForm(IList<string> rows)
            : this(rows, InputType.DigitalInput)
        {
        }

        public ConnectionListForm(IList<string> rows, InputType inputType)
        {
            InitializeComponent();

            if (inputType == InputType.AnalogInput)
            {
                Text = Resource.AIx;
            }

            if (rows != null)
            {
                // add columns ans rows
                for (int row = 0; row < rows.Count; row++)
                {
                    System.Windows.Forms.DataGridViewRow gridRow = new System.Windows.Forms.DataGridViewRow();
                    this.grid.Rows.Add(gridRow);
                }

                // fill
                for (int row = 0; row < this.grid.RowCount; row++)
                {
                    var value = rows[row];
                    this.grid.Rows[row].Cells[0].Value = value;
                }
            }
        }

        #endregion Public Constructors

        #region Protected Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Protected Methods

        #region Private Methods

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConnectionListForm));
            this.buttonClose = new System.Windows.Forms.Button();
            this.grid = new System.Windows.Forms.DataGridView();
            this.ColumnFunction = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonClose
            // 
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.UseVisualStyleBackColor = true;
            // 
            // grid
            // 
            this.grid.AllowUserToAddRows = false;
            this.grid.AllowUserToDeleteRows = false;
            this.grid.AllowUserToResizeColumns = false;
            this.grid.AllowUserToResizeRows = false;
            resources.ApplyResources(this.grid, "grid");
            this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnFunction});
            this.grid.MultiSelect = false;
            this.grid.Name = "grid";
            this.grid.ReadOnly = true;
            this.grid.RowHeadersVisible = false;
            // 
            // ColumnFunction
            // 
            this.ColumnFunction.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.ColumnFunction, "ColumnFunction");
            this.ColumnFunction.Name = "ColumnFunction";
            this.ColumnFunction.ReadOnly = true;
            this.ColumnFunction.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColumnFunction.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // ConnectionListForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.buttonClose;
            this.Controls.Add(this.grid);
            this.Controls.Add(this.buttonClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConnectionListForm";
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion Private Methods

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.DataGridView grid;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnFunction;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
    }

    #endregion Public Classes
}
