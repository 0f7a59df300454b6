namespace Lanrovel.Oscilloscope2.Implementations.View.Views
{
	partial class GroupedProjectFileSaveView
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
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GroupedProjectFileSaveView));
			this.MainPanel = new System.Windows.Forms.Panel();
			this.SaveExternalFileButton = new System.Windows.Forms.Button();
			this.FilenameTextBox = new System.Windows.Forms.TextBox();
			this.DeleteFileButton = new System.Windows.Forms.Button();
			this.FilesListView = new System.Windows.Forms.ListView();
			this.NameColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.TimeStampColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.label1 = new System.Windows.Forms.Label();
			this.SaveAlwaysAsExternalFileCheckBox = new System.Windows.Forms.CheckBox();
			this.MainPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// MainPanel
			// 
			this.MainPanel.Controls.Add(this.SaveAlwaysAsExternalFileCheckBox);
			this.MainPanel.Controls.Add(this.SaveExternalFileButton);
			this.MainPanel.Controls.Add(this.FilenameTextBox);
			this.MainPanel.Controls.Add(this.DeleteFileButton);
			this.MainPanel.Controls.Add(this.FilesListView);
			this.MainPanel.Controls.Add(this.label1);
			resources.ApplyResources(this.MainPanel, "MainPanel");
			this.MainPanel.Name = "MainPanel";
			// 
			// SaveExternalFileButton
			// 
			resources.ApplyResources(this.SaveExternalFileButton, "SaveExternalFileButton");
			this.SaveExternalFileButton.Name = "SaveExternalFileButton";
			this.SaveExternalFileButton.UseVisualStyleBackColor = true;
			this.SaveExternalFileButton.Click += new System.EventHandler(this.SaveExternalFileButton_Click);
			// 
			// FilenameTextBox
			// 
			resources.ApplyResources(this.FilenameTextBox, "FilenameTextBox");
			this.FilenameTextBox.Name = "FilenameTextBox";
			this.FilenameTextBox.TextChanged += new System.EventHandler(this.FilenameTextBox_TextChanged);
			// 
			// DeleteFileButton
			// 
			resources.ApplyResources(this.DeleteFileButton, "DeleteFileButton");
			this.DeleteFileButton.Name = "DeleteFileButton";
			this.DeleteFileButton.UseVisualStyleBackColor = true;
			this.DeleteFileButton.Click += new System.EventHandler(this.DeleteFileButton_Click);
			// 
			// FilesListView
			// 
			resources.ApplyResources(this.FilesListView, "FilesListView");
			this.FilesListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.NameColumnHeader,
			this.TimeStampColumnHeader});
			this.FilesListView.FullRowSelect = true;
			this.FilesListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.FilesListView.MultiSelect = false;
			this.FilesListView.Name = "FilesListView";
			this.FilesListView.UseCompatibleStateImageBehavior = false;
			this.FilesListView.View = System.Windows.Forms.View.Details;
			this.FilesListView.SelectedIndexChanged += new System.EventHandler(this.FilesListView_SelectedIndexChanged);
			this.FilesListView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.FilesListView_MouseDoubleClick);
			// 
			// NameColumnHeader
			// 
			resources.ApplyResources(this.NameColumnHeader, "NameColumnHeader");
			// 
			// TimeStampColumnHeader
			// 
			resources.ApplyResources(this.TimeStampColumnHeader, "TimeStampColumnHeader");
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// SaveAlwaysAsExternalFileCheckBox
			// 
			resources.ApplyResources(this.SaveAlwaysAsExternalFileCheckBox, "SaveAlwaysAsExternalFileCheckBox");
			this.SaveAlwaysAsExternalFileCheckBox.Name = "SaveAlwaysAsExternalFileCheckBox";
			this.SaveAlwaysAsExternalFileCheckBox.UseVisualStyleBackColor = true;
			// 
			// GroupedProjectFileSaveView
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.MainPanel);
			this.Name = "GroupedProjectFileSaveView";
			resources.ApplyResources(this, "$this");
			this.MainPanel.ResumeLayout(false);
			this.MainPanel.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.Panel MainPanel;
		private System.Windows.Forms.Button DeleteFileButton;
		private System.Windows.Forms.ListView FilesListView;
		private System.Windows.Forms.ColumnHeader NameColumnHeader;
		private System.Windows.Forms.ColumnHeader TimeStampColumnHeader;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox FilenameTextBox;
		private System.Windows.Forms.Button SaveExternalFileButton;
		private System.Windows.Forms.CheckBox SaveAlwaysAsExternalFileCheckBox;
	}
}
