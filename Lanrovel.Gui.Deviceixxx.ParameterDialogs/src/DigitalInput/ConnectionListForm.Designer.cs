namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.DigitalInput
{
    partial class ConnectionListForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose() ;
            }

            base.Dispose(disposing) ;
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConnectionListForm)) ;
            this.buttonClose = new System.Windows.Forms.Button() ;
            this.grid = new System.Windows.Forms.DataGridView() ;
            this.ColumnFunction = new System.Windows.Forms.DataGridViewTextBoxColumn() ;
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn() ;
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit() ;
            this.SuspendLayout() ;
            // 
            // buttonClose
            // 
            resources.ApplyResources(this.buttonClose, "buttonClose") ;
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel ;
            this.buttonClose.Name = "buttonClose" ;
            this.buttonClose.UseVisualStyleBackColor = true;
            // 
            // grid
            // 
            this.grid.AllowUserToAddRows = false ;
            this.grid.AllowUserToDeleteRows = false ;
            this.grid.AllowUserToResizeColumns = false ;
            this.grid.AllowUserToResizeRows = false ;
            resources.ApplyResources(this.grid, "grid") ;
            this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize ;
            this.grid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnFunction}) ;
            this.grid.MultiSelect = false ;
            this.grid.Name = "grid" ;
            this.grid.ReadOnly = true ;
            this.grid.RowHeadersVisible = false ;
            // 
            // ColumnFunction
            // 
            this.ColumnFunction.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill ;
            resources.ApplyResources(this.ColumnFunction, "ColumnFunction") ;
            this.ColumnFunction.Name = "ColumnFunction" ;
            this.ColumnFunction.ReadOnly = true ;
            this.ColumnFunction.Resizable = System.Windows.Forms.DataGridViewTriState.False ;
            this.ColumnFunction.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable ;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill ;
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1") ;
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1" ;
            this.dataGridViewTextBoxColumn1.ReadOnly = true ;
            this.dataGridViewTextBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False ;
            // 
            // ConnectionListForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi ;
            this.CancelButton = this.buttonClose ;
            this.Controls.Add(this.grid) ;
            this.Controls.Add(this.buttonClose) ;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog ;
            this.MaximizeBox = false ;
            this.MinimizeBox = false ;
            this.Name = "ConnectionListForm" ;
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit() ;
            this.ResumeLayout(false) ;

        }

        #endregion

        private System.Windows.Forms.Button buttonClose ;
        private System.Windows.Forms.DataGridView grid ;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnFunction ;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1 ;
    }
}
