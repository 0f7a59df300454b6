/*
 * A modal form that names the active data set of a DataSets collection and either saves it into
 * the engineering project or exports it to a file the user picks. The constructor asks the
 * engineer service once whether projects are supported. If they are not, it hides and shrinks the
 * project part of the form; if they are, it lists the data logger files already in the project.
 * Picking a list entry copies its name into the name box, and the context menu deletes the picked
 * file and reloads the list. Both save paths set DialogResult to OK on success and show the
 * exception message on failure.
 */
namespace Lanrovel.Datalogger.Core.Dialogs
{
	using System;
	using System.ComponentModel;
	
	using System.Windows.Forms;
	using Lanrovel.Datalogger.Contracts.Model.DomainModel;
	using Lanrovel.Datalogger.Contracts.Session;
	using Lanrovel.Datalogger.Contracts.Services;
	
	public class SaveDataSetDialog : System.Windows.Forms.Form
	{
		
		private Lanrovel.Datalogger.Contracts.Session.ISession session;
		private DataSets dataSetCollection;
		/// <summary>
		/// Cached once in the constructor; the OK handler checks this value and does not ask the
		/// service again.
		/// </summary>
		private bool projectSupported;
		
		#region constructor
		
		
		public SaveDataSetDialog(Lanrovel.Datalogger.Contracts.Session.ISession session, DataSets dataSetCollection)
		{
			// set session
			this.session = session;
			// This call is required by the Windows Form Designer.
			InitializeComponent();
			
		    // Must run after InitializeComponent, because UpdateProjectOption touches designer
		    // controls that do not exist before it.
		    projectSupported = session.GetSystemService<IEngineerService>().IsProjectFeatureSupported;
		    this.UpdateProjectOption(projectSupported);
			
			if ((dataSetCollection == null))
				return ;
			
			// set current dataset list
			this.dataSetCollection = dataSetCollection;
			
			// The context menu is attached only here, so deleting from the list is possible only
			// when projects are supported and a collection was given.
			if (this.projectSupported)
			{
				// fill listview
				this.UpdateListView();
				
				// register contextmenu
				lvProjectFiles.ContextMenu = ContextMenuProjectFiles;
			}
			
		}
		
		#endregion
		
		#region methods
		/// <summary>
		/// Returns the raw, untrimmed text of the name box, which can be empty.
		/// </summary>
		public string ConfigName
		{
			get
			{
				return this.txtName.Text;
			}
		}
		
		/// <summary>
		/// Clearing first keeps rows from doubling when the list is reloaded after a delete; each
		/// row shows the file name, then the file date as formatted by ToString.
		/// </summary>
		private void UpdateListView()
		{
			
			lvProjectFiles.Items.Clear();
			
			
			foreach (DataloggerFileInfo info in session.GetSystemService<IEngineerService>().GetDataloggerFileNamesFromProject)
			{
				// Create list view item
				ListViewItem item = new ListViewItem(info.FileName);
				
				// Insert description 
				item.SubItems.Add(info.FileDate.ToString());
				
				// Add item to list
				lvProjectFiles.Items.Add(item);
			}
		}
		
		private void OnExportClick(object sender, System.EventArgs e)
		{
			try 
			{
				// obtain file extension
				var extension = this.session.GetSystemService<IDeviceOperations>().DataloggerFileExtension;
				
				// prepare saveFile dialog properties
				SaveFileDialog saveFileDialog = new System.Windows.Forms.SaveFileDialog();
				
				// For an extension of abc the filter offers "*.abc" first and "all files" second.
				saveFileDialog.Filter = "datalogger configuration (*." + extension + ")|*." + extension + "|all files (*.*)|*.*";
				
				saveFileDialog.DefaultExt = extension;
				// The name box text is proposed as the file name; AddExtension appends DefaultExt
				// when the user types a name without one.
				saveFileDialog.FileName = txtName.Text;
				saveFileDialog.AddExtension = true;
				
				// open save dialog
				var result = saveFileDialog.ShowDialog(this.session.GetSystemService<IEngineerService>().ParentForm);
				
				// dialog cancelled?
				if (result != DialogResult.OK)
				{
					// On cancel the form stays open and the data set is left untouched, so the
					// check below is always true when reached.
					return ;
				}
				// store the project
				if ((result == DialogResult.OK))
				{
					// setup name of the configuration
					dataSetCollection.ActiveDataSet.DataSetProperties.SlotKey = txtName.Text;
					
					// retrieve the file name
					string fileName = saveFileDialog.FileName;
					
					if (string.IsNullOrEmpty(fileName))
						return;

                    dataSetCollection.SaveDataSetToFile(session, dataSetCollection.ActiveDataSet, fileName, true);
                    // Setting DialogResult on a modal form closes it.
                    this.DialogResult = DialogResult.OK;
				}
			}
			catch (Exception exception)
			{
				MessageBox.Show(session.GetSystemService<IEngineerService>().ParentForm, Strings.UnableToSaveDataSet + Environment.NewLine + exception.Message, 
				                Strings.Datalogger, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			
		}
		
		private void OnButtonOKClick(object sender, System.EventArgs e)
		{
			
			try 
			{
				// Trim is used only for the emptiness test; the untrimmed text is what gets
				// compared and saved, so a name with surrounding spaces keeps them.
				if (string.IsNullOrEmpty(txtName.Text.Trim()))
				{
					MessageBox.Show(session.GetSystemService<IEngineerService>().ParentForm, 
					                Strings.EnterDataSetName, 
					                Strings.Datalogger, 
					                MessageBoxButtons.OK, 
					                MessageBoxIcon.Warning);
					
					txtName.Select();
					txtName.Focus();
					
					return;
				}
				
				if (this.projectSupported)
				{
					// test whether dataset already exist
					foreach (DataloggerFileInfo info in session.GetSystemService<IEngineerService>().GetDataloggerFileNamesFromProject)
					{
						string fileName = info.FileName;
						// An exact, case-sensitive match. Answering Yes deletes the existing
						// project file before the save below; No returns and leaves the dialog
						// open for a new name.
						if ((fileName == txtName.Text))
						{
							// Info
							if ((MessageBox.Show(session.GetSystemService<IEngineerService>().ParentForm
							                     ,Strings.DataSetNameAlreadyUsed, Strings.Datalogger, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes))
							{
								session.GetSystemService<IEngineerService>().DeleteDataloggerFileFromProject(fileName);
							}
							else
							{
								return;
							}
						}
					}
				}
				
				// save the dataset
				DataSets.SaveDataSetToProject(session, dataSetCollection.ActiveDataSet, txtName.Text, true);
				this.DialogResult = DialogResult.OK;
			}
			catch (Exception exception)
			{
				MessageBox.Show(session.GetSystemService<IEngineerService>().ParentForm, Strings.UnableToSaveDataSet + Environment.NewLine + exception.Message, 
				                Strings.Datalogger, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		
		private void OnListViewSelectedIndexChanged(object sender, System.EventArgs e)
		{
			try 
			{
				
				// Deselecting disables the delete item but leaves the name box text as it was. Any
				// exception in this handler is silently ignored.
				if (lvProjectFiles.SelectedItems == null)
					return;
				
				if ((lvProjectFiles.SelectedItems.Count > 0))
				{
					
					this.menuItemdeleteDataSet.Enabled = true;
					// MultiSelect is off, so index 0 is the only selected item.
					this.txtName.Text = lvProjectFiles.SelectedItems[0].Text;
				}
				else
				{
					this.menuItemdeleteDataSet.Enabled = false;
				}
			}
			catch
			{
				
			}
			
			
		}
		private void OnDeleteDataSetClick(object sender, System.EventArgs e)
		{
			try 
			{
				
				if (lvProjectFiles.SelectedItems == null || lvProjectFiles.SelectedItems.Count == 0)
					return;
				
				
				// The item text is the file name set by UpdateListView, so it identifies the
				// project file to delete; the list is then reloaded.
				session.GetSystemService<IEngineerService>().DeleteDataloggerFileFromProject(lvProjectFiles.SelectedItems[0].Text);
				UpdateListView();
				
			}
			catch (Exception exception)
			{
				MessageBox.Show(session.GetSystemService<IEngineerService>().ParentForm, Strings.UnableToDeleteFileFromProject + Environment.NewLine + exception.Message, 
				                Strings.Datalogger, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			
			
			
		}
		
		private void UpdateProjectOption(bool isProjectSupported)
		{
			if (isProjectSupported)
			{
				this.panelProject.Visible = true;
				    this.splitContainerProject.Panel2Collapsed = false;
			}
			else
			{
				this.panelProject.Visible = false;
				// The height is read before collapsing so the form can shrink by the same amount,
				// for example a 400 pixel form with a 120 pixel Panel2 becomes 280.
				var height = this.splitContainerProject.Panel2.Height;
				this.splitContainerProject.Panel2Collapsed = true;
				this.Height -= height;
			}
		}
		#endregion
		
		#region dispose
		/// <summary>
		/// Frees the designer's components container; the child controls are disposed by the base
		/// Form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if ((components != null))
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion
		
		#region designer code
		
		//Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;
		
		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		internal System.Windows.Forms.Label Label2;
		internal System.Windows.Forms.TextBox txtName;
		internal System.Windows.Forms.Label Label1;
		internal System.Windows.Forms.ListView lvProjectFiles;
		internal System.Windows.Forms.ColumnHeader ColumnHeader1;
		internal System.Windows.Forms.ColumnHeader ColumnHeader2;
		internal System.Windows.Forms.ContextMenu ContextMenuProjectFiles;
		internal System.Windows.Forms.MenuItem menuItemdeleteDataSet;
		private System.Windows.Forms.SplitContainer splitContainerProject;
		private System.Windows.Forms.Panel panelBottom;
		private System.Windows.Forms.Panel panelFile;
		internal System.Windows.Forms.Button btnExport;
		private System.Windows.Forms.Panel panelProject;
		internal System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Panel panelCancel;
		internal System.Windows.Forms.Button btnCancel;
		/// <summary>
		/// Texts, sizes and positions come from the form's resources through ApplyResources. The
		/// list, the menu item, Export and OK get their handlers wired here, while Cancel closes
		/// the form through its DialogResult alone.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SaveDataSetDialog));
			this.splitContainerProject = new System.Windows.Forms.SplitContainer();
			this.Label2 = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.lvProjectFiles = new System.Windows.Forms.ListView();
			this.ColumnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.ColumnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.Label1 = new System.Windows.Forms.Label();
			this.ContextMenuProjectFiles = new System.Windows.Forms.ContextMenu();
			this.menuItemdeleteDataSet = new System.Windows.Forms.MenuItem();
			this.panelBottom = new System.Windows.Forms.Panel();
			this.panelFile = new System.Windows.Forms.Panel();
			this.btnExport = new System.Windows.Forms.Button();
			this.panelProject = new System.Windows.Forms.Panel();
			this.btnOK = new System.Windows.Forms.Button();
			this.panelCancel = new System.Windows.Forms.Panel();
			this.btnCancel = new System.Windows.Forms.Button();
			this.splitContainerProject.Panel1.SuspendLayout();
			this.splitContainerProject.Panel2.SuspendLayout();
			this.splitContainerProject.SuspendLayout();
			this.panelBottom.SuspendLayout();
			this.panelFile.SuspendLayout();
			this.panelProject.SuspendLayout();
			this.panelCancel.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitContainerProject
			// 
			resources.ApplyResources(this.splitContainerProject, "splitContainerProject");
			this.splitContainerProject.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainerProject.Name = "splitContainerProject";
			// 
			// splitContainerProject.Panel1
			// 
			this.splitContainerProject.Panel1.Controls.Add(this.Label2);
			this.splitContainerProject.Panel1.Controls.Add(this.txtName);
			resources.ApplyResources(this.splitContainerProject.Panel1, "splitContainerProject.Panel1");
			// 
			// splitContainerProject.Panel2
			// 
			this.splitContainerProject.Panel2.Controls.Add(this.lvProjectFiles);
			this.splitContainerProject.Panel2.Controls.Add(this.Label1);
			resources.ApplyResources(this.splitContainerProject.Panel2, "splitContainerProject.Panel2");
			// 
			// Label2
			// 
			resources.ApplyResources(this.Label2, "Label2");
			this.Label2.Name = "Label2";
			// 
			// txtName
			// 
			resources.ApplyResources(this.txtName, "txtName");
			this.txtName.Name = "txtName";
			// 
			// lvProjectFiles
			// 
			this.lvProjectFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
									this.ColumnHeader1,
									this.ColumnHeader2});
			this.lvProjectFiles.FullRowSelect = true;
			this.lvProjectFiles.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lvProjectFiles.HideSelection = false;
			resources.ApplyResources(this.lvProjectFiles, "lvProjectFiles");
			this.lvProjectFiles.MultiSelect = false;
			this.lvProjectFiles.Name = "lvProjectFiles";
			this.lvProjectFiles.TabStop = false;
			this.lvProjectFiles.UseCompatibleStateImageBehavior = false;
			this.lvProjectFiles.View = System.Windows.Forms.View.Details;
			this.lvProjectFiles.SelectedIndexChanged += new System.EventHandler(this.OnListViewSelectedIndexChanged);
			// 
			// ColumnHeader1
			// 
			resources.ApplyResources(this.ColumnHeader1, "ColumnHeader1");
			// 
			// ColumnHeader2
			// 
			resources.ApplyResources(this.ColumnHeader2, "ColumnHeader2");
			// 
			// Label1
			// 
			resources.ApplyResources(this.Label1, "Label1");
			this.Label1.Name = "Label1";
			// 
			// ContextMenuProjectFiles
			// 
			this.ContextMenuProjectFiles.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
									this.menuItemdeleteDataSet});
			// 
			// menuItemdeleteDataSet
			// 
			resources.ApplyResources(this.menuItemdeleteDataSet, "menuItemdeleteDataSet");
			this.menuItemdeleteDataSet.Index = 0;
			this.menuItemdeleteDataSet.Click += new System.EventHandler(this.OnDeleteDataSetClick);
			// 
			// panelBottom
			// 
			this.panelBottom.Controls.Add(this.panelFile);
			this.panelBottom.Controls.Add(this.panelProject);
			this.panelBottom.Controls.Add(this.panelCancel);
			resources.ApplyResources(this.panelBottom, "panelBottom");
			this.panelBottom.Name = "panelBottom";
			// 
			// panelFile
			// 
			this.panelFile.Controls.Add(this.btnExport);
			resources.ApplyResources(this.panelFile, "panelFile");
			this.panelFile.Name = "panelFile";
			// 
			// btnExport
			// 
			resources.ApplyResources(this.btnExport, "btnExport");
			this.btnExport.Name = "btnExport";
			this.btnExport.Click += new System.EventHandler(this.OnExportClick);
			// 
			// panelProject
			// 
			this.panelProject.Controls.Add(this.btnOK);
			resources.ApplyResources(this.panelProject, "panelProject");
			this.panelProject.Name = "panelProject";
			// 
			// btnOK
			// 
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.Name = "btnOK";
			this.btnOK.Click += new System.EventHandler(this.OnButtonOKClick);
			// 
			// panelCancel
			// 
			this.panelCancel.Controls.Add(this.btnCancel);
			resources.ApplyResources(this.panelCancel, "panelCancel");
			this.panelCancel.Name = "panelCancel";
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			// 
			// SaveDataSetDialog
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.panelBottom);
			this.Controls.Add(this.splitContainerProject);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SaveDataSetDialog";
			this.ShowInTaskbar = false;
			this.splitContainerProject.Panel1.ResumeLayout(false);
			this.splitContainerProject.Panel1.PerformLayout();
			this.splitContainerProject.Panel2.ResumeLayout(false);
			this.splitContainerProject.ResumeLayout(false);
			this.panelBottom.ResumeLayout(false);
			this.panelFile.ResumeLayout(false);
			this.panelProject.ResumeLayout(false);
			this.panelCancel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
