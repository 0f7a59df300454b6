namespace Lanrovel.Oscilloscope2.Implementations.View.Views
{
	partial class GroupedProjectFilesSelectionView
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GroupedProjectFilesSelectionView));
			this.MainPanel = new System.Windows.Forms.Panel();
			this.LoadFromFileButton = new System.Windows.Forms.Button();
			this.DeleteFileButton = new System.Windows.Forms.Button();
			this.FilesListView = new System.Windows.Forms.ListView();
			this.NameColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.TimeStampColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.MainPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// MainPanel
			// 
			this.MainPanel.Controls.Add(this.LoadFromFileButton);
			this.MainPanel.Controls.Add(this.DeleteFileButton);
			this.MainPanel.Controls.Add(this.FilesListView);
			resources.ApplyResources(this.MainPanel, "MainPanel");
			this.MainPanel.Name = "MainPanel";
			// 
			// LoadFromFileButton
			// 
			resources.ApplyResources(this.LoadFromFileButton, "LoadFromFileButton");
			this.LoadFromFileButton.Name = "LoadFromFileButton";
			this.LoadFromFileButton.UseVisualStyleBackColor = true;
			this.LoadFromFileButton.Click += new System.EventHandler(this.LoadFromFileButton_Click);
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
			// GroupedProjectFilesSelectionView
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.MainPanel);
			this.Name = "GroupedProjectFilesSelectionView";
			resources.ApplyResources(this, "$this");
			this.MainPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.Panel MainPanel;
		private System.Windows.Forms.Button DeleteFileButton;
		private System.Windows.Forms.ListView FilesListView;
		private System.Windows.Forms.ColumnHeader NameColumnHeader;
		private System.Windows.Forms.ColumnHeader TimeStampColumnHeader;
		private System.Windows.Forms.Button LoadFromFileButton;
	}
}
